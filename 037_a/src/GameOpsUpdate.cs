/*
 * Multimethod handler that folds a batch of operations into the old value with new-operations. An
 * empty batch returns old unchanged, and a later operation with the same :sn overwrites an earlier
 * one.
 */
using System;
using clojure.lang;

public class GameOpsUpdate : AFunction
{
  internal static Var ReduceVar;
  internal static Var NewOperationsVar;

  static GameOpsUpdate()
  {
    GameOpsUpdate.ReduceVar = RT.var("clojure.core", "reduce");
    GameOpsUpdate.NewOperationsVar = RT.var("nornerio.card-game", "new-operations");
  }

  public GameOpsUpdate()
  {
  }

  public override Object invoke(Object f, Object old, Object ops)
  {
    return ((IFn) GameOpsUpdate.ReduceVar.getRawRoot()).invoke((Object) GameOpsUpdate.NewOperationsVar.getRawRoot(), old, ops);
  }

  public override bool HasArity(int n)
  {
    return n == 3;
  }
}
