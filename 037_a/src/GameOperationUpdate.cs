/*
 * Multimethod handler that takes the :operation entry from a delta and records it through the
 * current root of new-operations. expr_11 binds that root to NewOperationsFn.
 */
using System;
using clojure.lang;

public class GameOperationUpdate : AFunction
{
  internal static Keyword OperationKey;
  internal static Var IsSeqVar;
  internal static Var NewOperationsVar;
  internal static Var SeqVar;

  static GameOperationUpdate()
  {
    GameOperationUpdate.OperationKey = Keyword.intern((string) null, "operation");
    GameOperationUpdate.IsSeqVar = RT.var("clojure.core", "seq?");
    GameOperationUpdate.NewOperationsVar = RT.var("nornerio.card-game", "new-operations");
    GameOperationUpdate.SeqVar = RT.var("clojure.core", "seq");
  }

  public GameOperationUpdate()
  {
  }

  public override Object invoke(Object f, Object old, Object delta)
  {
    Object isSeq = (Object) ((IFn) GameOperationUpdate.IsSeqVar.getRawRoot()).invoke(delta);
    // A delta given as a seq of alternating keys and values is turned into a hash map so that
    // :operation can be looked up. A missing :operation passes nil on.
    Object deltaMap = (isSeq is bool ? (bool) isSeq : isSeq != null) ? PersistentHashMap.create((ISeq) ((IFn) GameOperationUpdate.SeqVar.getRawRoot()).invoke((Object) (ISeq) delta)) : delta;
    Object operation = RT.get(deltaMap, (Object) GameOperationUpdate.OperationKey);
    return ((IFn) GameOperationUpdate.NewOperationsVar.getRawRoot()).invoke(old, operation);
  }

  public override bool HasArity(int n)
  {
    return n == 3;
  }
}
