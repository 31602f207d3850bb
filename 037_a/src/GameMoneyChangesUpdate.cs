using System;
using clojure.lang;

public class GameMoneyChangesUpdate : AFunction
{
  internal static Var ReduceVar;
  internal static Var NewMoneyChangesVar;

  static GameMoneyChangesUpdate()
  {
    GameMoneyChangesUpdate.ReduceVar = RT.var("clojure.core", "reduce");
    GameMoneyChangesUpdate.NewMoneyChangesVar = RT.var("nornerio.card-game", "new-money-changes");
  }

  public GameMoneyChangesUpdate()
  {
  }

  /// <summary>
  /// Changes are folded in sequence, so they follow the held ones in order. An empty batch returns
  /// old.
  /// </summary>
  public override Object invoke(Object f, Object old, Object changes)
  {
    return ((IFn) GameMoneyChangesUpdate.ReduceVar.getRawRoot()).invoke((Object) GameMoneyChangesUpdate.NewMoneyChangesVar.getRawRoot(), old, changes);
  }

  public override bool HasArity(int n)
  {
    return n == 3;
  }
}
