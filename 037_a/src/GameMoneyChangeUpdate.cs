/*
 * Multimethod handler that adds one money change by passing the old value and the change to the
 * current root of new-money-changes.
 */
using System;
using clojure.lang;

public class GameMoneyChangeUpdate : AFunction
{
  internal static Var NewMoneyChangesVar;

  static GameMoneyChangeUpdate()
  {
    GameMoneyChangeUpdate.NewMoneyChangesVar = RT.var("nornerio.card-game", "new-money-changes");
  }

  public GameMoneyChangeUpdate()
  {
  }

  public override Object invoke(Object f, Object old, Object change)
  {
    return ((IFn) GameMoneyChangeUpdate.NewMoneyChangesVar.getRawRoot()).invoke(old, change);
  }

  public override bool HasArity(int n)
  {
    return n == 3;
  }
}
