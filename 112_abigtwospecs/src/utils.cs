using System;
using clojure.lang;
namespace norsavel.big_two.specs
{
  /// <summary>
  /// Switches the current namespace to norsavel.big-two.specs.utils, loads its dependencies through
  /// NamespaceSetup, then records the namespace in the loaded-library set inside a transaction.
  /// </summary>
  public static class registry_expr_0
  {
    public static void Evaluate()
    {
      ((IFn)(object)clojure.lang.RT.var("clojure.core", "in-ns").getRawRoot()).invoke((object)clojure.lang.Symbol.intern((string)null, "norsavel.big-two.specs.utils"));
      ((IFn)(object)new NamespaceSetup()).invoke();
      // Both symbols are constants here, so this test only guards against registering clojure.core
      // itself as a loaded library.
      if (!clojure.lang.Symbol.intern((string)null, "norsavel.big-two.specs.utils").Equals((object)clojure.lang.Symbol.intern((string)null, "clojure.core")))
      {
        // Commute on a ref only works inside a running transaction, so the registration function
        // is handed to runInTransaction rather than called directly.
        LockingTransaction.runInTransaction((IFn)new RegisterSpecsLib());
      }
    }
  }
}
public static class SpecLoader
{
  /// <summary>
  /// Runs the namespace switch and requires first, so that the numbered utils evaluations that
  /// follow run after both have happened, in the order listed.
  /// </summary>
  public static void Initialize()
  {
    norsavel.big_two.specs.registry_expr_0.Evaluate();
    norsavel.big_two.specs.utils_expr_0.eval();
    norsavel.big_two.specs.utils_expr_1.eval();
    norsavel.big_two.specs.utils_expr_2.eval();
    norsavel.big_two.specs.utils_expr_3.eval();
    norsavel.big_two.specs.utils_expr_4.eval();
    norsavel.big_two.specs.utils_expr_5.eval();
    norsavel.big_two.specs.utils_expr_6.eval();
  }
}
public class NamespaceSetup : AFunction
{
  internal static Var ReferVar;
  internal static Var RequireVar;
  static NamespaceSetup()
  {
    ReferVar = clojure.lang.RT.var("clojure.core", "refer");
    RequireVar = clojure.lang.RT.var("clojure.core", "require");
  }

  public NamespaceSetup()
  {
  }
  public override object invoke()
  {
    // Pushes an empty binding frame so that refer and require run with a thread binding frame of
    // their own; the finally block pops it even if require throws.
    Var.pushThreadBindings(PersistentArrayMap.EMPTY);
    try
    {
      ((IFn)ReferVar.getRawRoot()).invoke((object)clojure.lang.Symbol.intern((string)null, "clojure.core"));
      // Loads clojure.set under the alias set, and returns whatever require returns.
      return ((IFn)RequireVar.getRawRoot()).invoke((object)clojure.lang.RT.vector(clojure.lang.Symbol.intern((string)null, "clojure.set"), clojure.lang.Keyword.intern((string)null, "as"), clojure.lang.Symbol.intern((string)null, "set")));
    }
    finally
    {
      Var.popThreadBindings();
    }
  }
  public override bool HasArity(int arity)
  {
    if (arity != 0)
    {
      return false;
    }
    return true;
  }
}
public class RegisterSpecsLib : AFunction
{
  internal static Var CommuteVar;
  internal static Var ConjVar;
  internal static Var DerefVar;
  static RegisterSpecsLib()
  {
    CommuteVar = clojure.lang.RT.var("clojure.core", "commute");
    ConjVar = clojure.lang.RT.var("clojure.core", "conj");
    DerefVar = clojure.lang.RT.var("clojure.core", "deref");
  }

  public RegisterSpecsLib()
  {
  }
  public override object invoke()
  {
    // Deref of the *loaded-libs* var yields the ref it holds, which is what commute needs as its
    // first argument.
    object loadedLibs = ((IFn)DerefVar.getRawRoot()).invoke((object)clojure.lang.RT.var("clojure.core", "*loaded-libs*"));
    // Conj onto the library set means a repeated registration leaves the set unchanged.
    return ((IFn)CommuteVar.getRawRoot()).invoke(loadedLibs, ConjVar.getRawRoot(), (object)clojure.lang.Symbol.intern((string)null, "norsavel.big-two.specs.utils"));
  }
  public override bool HasArity(int arity)
  {
    if (arity != 0)
    {
      return false;
    }
    return true;
  }
}
public class HandDealer : AFunction
{
  internal static Var MaxPlayerVar;
  internal static Var TakeVar;
  internal static Var CountVar;
  internal static Var IncVar;
  internal static Var RangeVar;
  internal static Var VecVar;
  internal static Var PartitionAllVar;
  internal static Var RandNthVar;
  internal static Var ConjVar;
  internal static Var GreaterVar;
  internal static Var MinPlayerVar;
  static HandDealer()
  {
    MaxPlayerVar = clojure.lang.RT.var("norsavel.big-two.specs.utils", "max-player");
    TakeVar = clojure.lang.RT.var("clojure.core", "take");
    CountVar = clojure.lang.RT.var("clojure.core", "count");
    IncVar = clojure.lang.RT.var("clojure.core", "inc");
    RangeVar = clojure.lang.RT.var("clojure.core", "range");
    VecVar = clojure.lang.RT.var("clojure.core", "vec");
    PartitionAllVar = clojure.lang.RT.var("clojure.core", "partition-all");
    RandNthVar = clojure.lang.RT.var("clojure.core", "rand-nth");
    ConjVar = clojure.lang.RT.var("clojure.core", "conj");
    GreaterVar = clojure.lang.RT.var("clojure.core", ">");
    MinPlayerVar = clojure.lang.RT.var("norsavel.big-two.specs.utils", "min-player");
  }

  public HandDealer()
  {
  }
  /// <summary>
  /// Picks a random player count from min-player up to but not including max-player, then splits
  /// the cards into hands of count/playerCount cards each, using integer division; any cards left
  /// over form one shorter final hand.
  /// </summary>
  public override object invoke(object cards)
  {
    object playerRange = ((IFn)RangeVar.getRawRoot()).invoke(MinPlayerVar.getRawRoot(), MaxPlayerVar.getRawRoot());
    object playerCount = ((IFn)RandNthVar.getRawRoot()).invoke(playerRange);
    object handSize = Numbers.quotient((long)clojure.lang.RT.count(cards), playerCount);
    // For example, 52 cards and 3 players give a hand size of 17 and the hands 17, 17, 17 and 1.
    object hands = ((IFn)PartitionAllVar.getRawRoot()).invoke(handSize, cards);
    object hasLeftover = ((IFn)GreaterVar.getRawRoot()).invoke((object)clojure.lang.RT.count(hands), playerCount);
    // A leftover hand exists when the split gives more hands than players; the first playerCount+1
    // hands are kept, so 52 cards and 3 players return the three hands of 17 and the single-card
    // hand.
    if (hasLeftover is bool ? (bool)hasLeftover : hasLeftover != null)
    {
      object handCount = ((IFn)IncVar.getRawRoot()).invoke(playerCount);
      return ((IFn)TakeVar.getRawRoot()).invoke(handCount, hands);
    }
    object handVector = ((IFn)VecVar.getRawRoot()).invoke(hands);
    // When the cards divide evenly, for example 52 cards and 4 players giving four hands of 13,
    // nil is appended. The result then has the same playerCount+1 length as the leftover case,
    // with nil in the last slot.
    return ((IFn)ConjVar.getRawRoot()).invoke(handVector, (object)null);
  }
  public override bool HasArity(int arity)
  {
    if (arity != 1)
    {
      return false;
    }
    return true;
  }
}
public class LastPlayerIndex : AFunction, Magic.Function<int, object>
{
  internal static Var CountVar;
  internal static Var DecVar;
  static LastPlayerIndex()
  {
    CountVar = clojure.lang.RT.var("clojure.core", "count");
    DecVar = clojure.lang.RT.var("clojure.core", "dec");
  }

  public LastPlayerIndex()
  {
  }
  public int invokeTyped(object players)
  {
    // Returns count-1, so an empty collection gives -1 and three players give 2.
    return checked(clojure.lang.RT.count(players) - 1);
  }
  public override object invoke(object players)
  {
    return (object)invokeTyped(players);
  }
  public override bool HasArity(int arity)
  {
    if (arity != 1)
    {
      return false;
    }
    return true;
  }
}
public class SubsetChecker : AFunction, Magic.Function<bool, object, object>
{
  internal static Var SubsetVar;
  internal static Var SetVar;
  static SubsetChecker()
  {
    SubsetVar = clojure.lang.RT.var("clojure.set", "subset?");
    SetVar = clojure.lang.RT.var("clojure.core", "set");
  }

  public SubsetChecker()
  {
  }
  public bool invokeTyped(object c1, object c2)
  {
    // Converts both arguments to sets before comparing, so order and duplicates are ignored: [1 1
    // 2] against [2 1 3] is true.
    object result = ((IFn)SubsetVar.getRawRoot()).invoke((object)((IFn)SetVar.getRawRoot()).invoke(c1), (object)((IFn)SetVar.getRawRoot()).invoke(c2));
    // Uses truthiness as the language defines it: only false and nil count as false.
    return result is bool ? (bool)result : result != null;
  }
  public override object invoke(object c1, object c2)
  {
    return invokeTyped(c1, c2) ? (object)Magic.Constants.True : (object)Magic.Constants.False;
  }
  public override bool HasArity(int arity)
  {
    if (arity != 2)
    {
      return false;
    }
    return true;
  }
}
