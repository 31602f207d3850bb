using System;
using clojure.lang;

/// <summary>
/// Reducing step that adds a money change to the game's changes.
/// </summary>
public class NewMoneyChangesFn : AFunction
{
  internal static Keyword ScoreTypeKey;
  internal static Var IsSeqVar;
  internal static Var UpdateVar;
  internal static Var ConjVar;
  internal static Var SeqVar;

  static NewMoneyChangesFn()
  {
    NewMoneyChangesFn.ScoreTypeKey = Keyword.intern((string) null, "score-type");
    NewMoneyChangesFn.IsSeqVar = RT.var("clojure.core", "seq?");
    NewMoneyChangesFn.UpdateVar = RT.var("clojure.core", "update");
    NewMoneyChangesFn.ConjVar = RT.var("clojure.core", "conj");
    NewMoneyChangesFn.SeqVar = RT.var("clojure.core", "seq");
  }

  public NewMoneyChangesFn()
  {
  }

  /// <summary>
  /// A seq of alternating keys and values is turned into a map before its score-type is read.
  /// </summary>
  public override Object invoke(Object changes, Object changeArg)
  {
    Object isSeq = (Object) ((IFn) NewMoneyChangesFn.IsSeqVar.getRawRoot()).invoke(changeArg);
    Object change = (isSeq is bool ? (bool) isSeq : isSeq != null) ? PersistentHashMap.create((ISeq) ((IFn) NewMoneyChangesFn.SeqVar.getRawRoot()).invoke((Object) (ISeq) changeArg)) : changeArg;
    // The changes are kept in arrival order, one vector, as the game's readers take them: each sn's money timelines
    // (filtered by :sn) and the finish board (the last of score-type :game-finish).
    return ((IFn) NewMoneyChangesFn.ConjVar.getRawRoot()).invoke(changes ?? PersistentVector.EMPTY, change);
  }

  public override bool HasArity(int n)
  {
    return n == 2;
  }
}
