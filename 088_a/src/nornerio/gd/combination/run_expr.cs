/*
 * Defines and registers functions of the nornerio.gd.combination.type namespace that group cards
 * by point and count how many cards each point lacks. Each Register method either binds an
 * AFunction instance as a var root and sets its arglists, doc and source metadata, or adds
 * FullHouseFinder as the :full-house method of find-type-cards. gen-point-num-cards turns the
 * point->num map into [point num cards] triples sorted by point. connect-lacks turns such triples
 * into [point num lack] triples plus their total. The smaller mappers, predicates and padding
 * functions take these triples or nums apart. Every var is read through getRawRoot when called, so
 * rebinding one takes effect on the next call.
 */
using clojure.lang;
using Magic;

namespace nornerio.gd.combination
{
  public static class type_expr_46
  {
    /// <summary>
    /// Casts the current root of find-type-cards to MultiFn, so that var must already hold a
    /// multimethod when this runs or the cast throws; addMethod replaces any earlier method for the
    /// :full-house dispatch value.
    /// </summary>
    public static void Register()
    {
      ((MultiFn)RT.var("nornerio.gd.combination.type", "find-type-cards").getRawRoot()).addMethod(Keyword.intern(null, "full-house"), new FullHouseFinder());
    }
  }
}
namespace nornerio.gd.combination {
  public static class type_expr_47 {
    public static void Register() {
      {
        // RT.var interns the var if it is absent; bindRoot then replaces its root, and setMeta
        // installs the arglists, doc and source-span map shown here.
        Var v = RT.var("nornerio.gd.combination.type", "find-types-cards");
        v.bindRoot(new FindTypesCardsFunction());
        v.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] { (APersistentVector)RT.vector(Symbol.intern(null, "cards"), Symbol.intern(null, "combi-types"), Symbol.intern(null, "universal-cards")) }), Keyword.intern(null, "doc"), "从一组牌中找出指定一组牌型的所有组合牌", Keyword.intern(null, "source-span"), (APersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 474, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 480, Keyword.intern(null, "end-column"), 33), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 474, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/combination/type.cljc"));
      }
    }
  }
}
public class UniversalMatcher:AFunction
{
  internal static Keyword SuitKey;

  internal static Keyword NumKey;

  internal static Var SelectKeysVar;

  internal static Var FirstVar;

  public UniversalMatcher()
  {
	}
  static UniversalMatcher()
  {
    SuitKey = Keyword.intern(null, "suit");
    NumKey = Keyword.intern(null, "num");
    SelectKeysVar = RT.var("clojure.core", "select-keys");
    FirstVar = RT.var("clojure.core", "first");
  }

  /// <summary>
  /// Takes the first element of its argument and keeps only its :num and :suit entries, so other
  /// keys of that card are dropped; a key the card lacks is left out, and an empty argument gives
  /// an empty map.
  /// </summary>
  public override object invoke(object card)
  {
	return ((IFn)SelectKeysVar.getRawRoot()).invoke(((IFn)FirstVar.getRawRoot()).invoke(card), (APersistentVector)RT.vector(NumKey, SuitKey));
  }

  public override bool HasArity(int arity)
  {
    switch (arity)
    {
      case 1:
        return true;
      default:
        return false;
    }
  }
}

namespace nornerio.gd.combination {
  public static class type_expr_48 {
    public static void Register() {
      {
        Var v = RT.var("nornerio.gd.combination.type", "universal-match");
        v.bindRoot(new UniversalMatcher());
        v.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] { (APersistentVector)RT.vector(Symbol.intern(null, "universal-cards")) }), Keyword.intern(null, "doc"), "一张万能牌的匹配", Keyword.intern(null, "source-span"), (APersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 484, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 487, Keyword.intern(null, "end-column"), 54), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 484, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/combination/type.cljc"));
      }
    }
  }
}
public class NumEqualsPredicate:AFunction
{
  internal static Keyword NumKey;

  internal static Var EqualsVar;

  internal object num;

  public NumEqualsPredicate()
  {
	}
  static NumEqualsPredicate()
  {
    NumKey = Keyword.intern(null, "num");
    EqualsVar = RT.var("clojure.core", "=");
  }

  /// <summary>
  /// True when the card's :num equals the captured num by Clojure =; a card without :num yields
  /// nil, which matches only a nil num.
  /// </summary>
  public override object invoke(object card)
  {
	return ((IFn)EqualsVar.getRawRoot()).invoke(num, ((IFn)NumKey).invoke(card));
  }

  public override bool HasArity(int arity)
  {
    switch (arity)
    {
      case 1:
        return true;
      default:
        return false;
    }
  }
}

public class PointGroupBuilder:AFunction
{
  internal static Keyword NumKey;

  internal static Var EqualsVar;

  internal static Var NthVar;

  internal static Var FilterVar;

  internal object cards;

  public PointGroupBuilder()
  {
	}
  static PointGroupBuilder()
  {
    NumKey = Keyword.intern(null, "num");
    EqualsVar = RT.var("clojure.core", "=");
    NthVar = RT.var("clojure.core", "nth");
    FilterVar = RT.var("clojure.core", "filter");
  }

  /// <summary>
  /// Takes a [point num] pair, such as a map entry, and adds the cards whose :num equals num. nth
  /// with a nil default makes a missing element nil instead of throwing. The group is a lazy filter
  /// over the whole card list, so a point with no matching card gets an empty group and each group
  /// rescans all cards.
  /// </summary>
  public APersistentVector invokeTyped(object pair)
  {
	object point = ((IFn)NthVar.getRawRoot()).invoke(pair, 0L, null);
	object num = ((IFn)NthVar.getRawRoot()).invoke(pair, 1L, null);
	object groups = RT.vector(point, num, ((IFn)FilterVar.getRawRoot()).invoke(new NumEqualsPredicate
    {
	  num = num}
	, cards));
	return (APersistentVector)groups;
  }

  public override object invoke(object pair)
  {
    return invokeTyped(pair);
  }

  public override bool HasArity(int arity)
  {
    switch (arity)
    {
      case 1:
        return true;
      default:
        return false;
    }
  }
}

public class GenPointNumCardsFunction:AFunction
{
  internal static Keyword NumKey;

  internal static Keyword StartLineKey;

  internal static Keyword SourceSpanKey;

  internal static Keyword EndColumnKey;

  internal static Keyword ColumnKey;

  internal static Keyword LineKey;

  internal static Keyword EndLineKey;

  internal static Keyword StartColumnKey;

  internal static Var EqualsVar;

  internal static Var SortByVar;

  internal static Var PointToNumVar;

  internal static Var NthVar;

  internal static Var FilterVar;

  internal static Var DissocVar;

  internal static Var MapVar;

  internal static Var FirstVar;

  public GenPointNumCardsFunction()
  {
	}
  static GenPointNumCardsFunction()
  {
    NumKey = Keyword.intern(null, "num");
    StartLineKey = Keyword.intern(null, "start-line");
    SourceSpanKey = Keyword.intern(null, "source-span");
    EndColumnKey = Keyword.intern(null, "end-column");
    ColumnKey = Keyword.intern(null, "column");
    LineKey = Keyword.intern(null, "line");
    EndLineKey = Keyword.intern(null, "end-line");
    StartColumnKey = Keyword.intern(null, "start-column");
    EqualsVar = RT.var("clojure.core", "=");
    SortByVar = RT.var("clojure.core", "sort-by");
    PointToNumVar = RT.var("nornerio.gd.combination.type", "point->num");
    NthVar = RT.var("clojure.core", "nth");
    FilterVar = RT.var("clojure.core", "filter");
    DissocVar = RT.var("clojure.core", "dissoc");
    MapVar = RT.var("clojure.core", "map");
    FirstVar = RT.var("clojure.core", "first");
  }

  /// <summary>
  /// dissoc treats point-&gt;num's root as a map and removes the keys -1, 16 and 17; each remaining
  /// entry reaches the builder as a [point num] pair. sort-by first then orders the triples by
  /// point, whatever the map's own order. For example an entry [5 n] with two cards of num n
  /// becomes [5 n (c1 c2)].
  /// </summary>
  public override object invoke(object cards)
  {
	// Built per call so its cards field belongs to this call only; the withMeta below attaches
	// source-location metadata and does not change what the builder returns.
	PointGroupBuilder builder = new PointGroupBuilder
	    {
	  cards = cards};
	return ((IFn)SortByVar.getRawRoot()).invoke(FirstVar.getRawRoot(), ((IFn)MapVar.getRawRoot()).invoke(((IObj)builder).withMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(LineKey, 498, ColumnKey, 14, SourceSpanKey, (APersistentMap)RT.mapUniqueKeys(StartLineKey, 498, StartColumnKey, 14, EndLineKey, 498, EndColumnKey, 76))), ((IFn)DissocVar.getRawRoot()).invoke(PointToNumVar.getRawRoot(), -1L, 16L, 17L)));
  }

  public override bool HasArity(int arity)
  {
    switch (arity)
    {
      case 1:
        return true;
      default:
        return false;
    }
  }
}

namespace nornerio.gd.combination {
  public static class type_expr_49 {
    public static void Register() {
      {
        Var v = RT.var("nornerio.gd.combination.type", "gen-point-num-cards");
        v.bindRoot(new GenPointNumCardsFunction());
        v.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] { (APersistentVector)RT.vector(Symbol.intern(null, "cards")) }), Keyword.intern(null, "doc"), "给定一组牌，构造所有牌点数值、牌点num、牌点下的牌组的三元组列表，并按牌点数值排序\n    不包括不能与其他牌连接的王牌和未知牌\n    如果有 A ，则 A 同时作为牌点为1的牌和其本义的牌去参与分组\n    每个牌点都加入分组，没有该牌点的牌相应的牌列表为[]\n    级牌（包括万能牌）以其牌面点数去算，不按级牌点数算\n   返回值为 [point num cards] 三元组列表，并以 point 值升序排列", Keyword.intern(null, "source-span"), (APersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 489, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 499, Keyword.intern(null, "end-column"), 25), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 489, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/combination/type.cljc"));
      }
    }
  }
}
public class LackCountCalculator:AFunction
{
  internal static Var SubtractVar;

  internal static Var CountVar;

  internal static Var NthVar;

  internal object EachPointCnt;

  public LackCountCalculator()
  {
	}
  static LackCountCalculator()
  {
    SubtractVar = RT.var("clojure.core", "-");
    CountVar = RT.var("clojure.core", "count");
    NthVar = RT.var("clojure.core", "nth");
  }

  /// <summary>
  /// Maps [point num cards] to [point num lack], where lack is EachPointCnt minus the card count,
  /// floored at 0. With EachPointCnt 2, one card gives 1, no cards give 2, and three cards give -1,
  /// which is clamped to 0. EachPointCnt must be a number for the subtraction.
  /// </summary>
  public APersistentVector invokeTyped(object triple)
  {
	object point = ((IFn)NthVar.getRawRoot()).invoke(triple, 0L, null);
	object num = ((IFn)NthVar.getRawRoot()).invoke(triple, 1L, null);
	object groups = ((IFn)NthVar.getRawRoot()).invoke(triple, 2L, null);
	return (APersistentVector)RT.vector(point, num, Numbers.max(0L, ((IFn)SubtractVar.getRawRoot()).invoke(EachPointCnt, RT.count(groups))));
  }

  public override object invoke(object triple)
  {
    return invokeTyped(triple);
  }

  public override bool HasArity(int arity)
  {
    switch (arity)
    {
      case 1:
        return true;
      default:
        return false;
    }
  }
}

public class ConnectLacksFunction:AFunction
{
  internal static Keyword StartLineKey;

  internal static Keyword SourceSpanKey;

  internal static Keyword EndColumnKey;

  internal static Keyword ColumnKey;

  internal static Keyword LineKey;

  internal static Keyword EndLineKey;

  internal static Keyword StartColumnKey;

  internal static Keyword LacksTripleKey;

  internal static Keyword TotalLackKey;

  internal static Keyword EachPointCntKey;

  internal static Var LastVar;

  internal static Var SubtractVar;

  internal static Var CountVar;

  internal static Var NthVar;

  internal static Var MapVar;

  internal static Var ApplyVar;

  internal static Var AddVar;

  public ConnectLacksFunction()
  {
	}
  static ConnectLacksFunction()
  {
    StartLineKey = Keyword.intern(null, "start-line");
    SourceSpanKey = Keyword.intern(null, "source-span");
    EndColumnKey = Keyword.intern(null, "end-column");
    ColumnKey = Keyword.intern(null, "column");
    LineKey = Keyword.intern(null, "line");
    EndLineKey = Keyword.intern(null, "end-line");
    StartColumnKey = Keyword.intern(null, "start-column");
    LacksTripleKey = Keyword.intern(null, "lacks-triple");
    TotalLackKey = Keyword.intern(null, "total-lack");
    EachPointCntKey = Keyword.intern(null, "each-point-cnt");
    LastVar = RT.var("clojure.core", "last");
    SubtractVar = RT.var("clojure.core", "-");
    CountVar = RT.var("clojure.core", "count");
    NthVar = RT.var("clojure.core", "nth");
    MapVar = RT.var("clojure.core", "map");
    ApplyVar = RT.var("clojure.core", "apply");
    AddVar = RT.var("clojure.core", "+");
  }

  /// <summary>
  /// Returns the [point num lack] triples under :lacks-triple, the count under :each-point-cnt and
  /// the sum of every lack under :total-lack, which realizes the lazy triples. With each-point-cnt
  /// 2 and groups of 1, 2 and 0 cards, the lacks are 1, 0 and 2 and the total is 3. An empty list
  /// gives no triples and a total of 0, since + with no arguments returns 0.
  /// </summary>
  public APersistentMap invokeTyped(object pointNumCardsList, object eachPointCnt)
  {
	LackCountCalculator calculator = new LackCountCalculator
    {
	  EachPointCnt = eachPointCnt};
	object triples = ((IFn)MapVar.getRawRoot()).invoke(((IObj)calculator).withMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(LineKey, 507, ColumnKey, 33, SourceSpanKey, (APersistentMap)RT.mapUniqueKeys(StartLineKey, 507, StartColumnKey, 33, EndLineKey, 508, EndColumnKey, 87))), pointNumCardsList);
	return (APersistentMap)RT.mapUniqueKeys(LacksTripleKey, triples, EachPointCntKey, eachPointCnt, TotalLackKey, ((IFn)ApplyVar.getRawRoot()).invoke(AddVar.getRawRoot(), ((IFn)MapVar.getRawRoot()).invoke(LastVar.getRawRoot(), triples)));
  }

  public override object invoke(object pointNumCardsList, object eachPointCnt)
  {
    return invokeTyped(pointNumCardsList, eachPointCnt);
  }

  public override bool HasArity(int arity)
  {
    switch (arity)
    {
      case 2:
        return true;
      default:
        return false;
    }
  }
}

namespace nornerio.gd.combination {
  public static class type_expr_50 {
    public static void Register() {
      {
        Var v = RT.var("nornerio.gd.combination.type", "connect-lacks");
        v.bindRoot(new ConnectLacksFunction());
        v.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] { (APersistentVector)RT.vector(Symbol.intern(null, "point-num-cards-list"), Symbol.intern(null, "each-point-cnt")) }), Keyword.intern(null, "doc"), "查找要凑点数相连的牌时个牌点num缺牌的数量\n   参数 point-num-cards 为[point num cards] 三元组列表，约定点数是有序连续逐一递增的，列表元素的个数不限，比如：\n      用来查找3连对时传3个元素的列表，查找顺子时传5个元素的列表", Keyword.intern(null, "source-span"), (APersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 501, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 511, Keyword.intern(null, "end-column"), 58), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 501, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/combination/type.cljc"));
      }
    }
  }
}
public class RepeatTripleMapper:AFunction
{
  internal static Var RepeatVar;

  internal static Var NthVar;

  public RepeatTripleMapper()
  {
	}
  static RepeatTripleMapper()
  {
    RepeatVar = RT.var("clojure.core", "repeat");
    NthVar = RT.var("clojure.core", "nth");
  }

  /// <summary>
  /// Turns a [point num lack] triple into lack copies of num; a lack of 0 or less yields an empty
  /// sequence, so concatenated results list each num once per missing card.
  /// </summary>
  public override object invoke(object triple)
  {
	object point = ((IFn)NthVar.getRawRoot()).invoke(triple, 0L, null);
	object num = ((IFn)NthVar.getRawRoot()).invoke(triple, 1L, null);
	object lack = ((IFn)NthVar.getRawRoot()).invoke(triple, 2L, null);
	return ((IFn)RepeatVar.getRawRoot()).invoke(lack, num);
  }

  public override bool HasArity(int arity)
  {
    switch (arity)
    {
      case 1:
        return true;
      default:
        return false;
    }
  }
}

public class NonZeroLastPredicate:AFunction, Function<bool, object>
{
  internal static Var LastVar;

  internal static Var NotEqualsVar;

  public NonZeroLastPredicate()
  {
	}
  static NonZeroLastPredicate()
  {
    LastVar = RT.var("clojure.core", "last");
    NotEqualsVar = RT.var("clojure.core", "not=");
  }

  /// <summary>
  /// True when the triple's last element is not 0 by Clojure equality, i.e. that point still lacks
  /// cards. A non-boolean result is read by Clojure truthiness, where anything but nil counts as
  /// true.
  /// </summary>
  public bool invokeTyped(object triple)
  {
	object result = ((IFn)NotEqualsVar.getRawRoot()).invoke(0L, ((IFn)LastVar.getRawRoot()).invoke(triple));
	return result is bool ? (bool)result : result != null;
  }

  public override object invoke(object triple)
  {
    // Boxes to the shared Constants.True and Constants.False objects for callers that use the
    // untyped interface.
    return invokeTyped(triple) ? (object)Constants.True : (object)Constants.False;
  }

  public override bool HasArity(int arity)
  {
    switch (arity)
    {
      case 1:
        return true;
      default:
        return false;
    }
  }
}

public class LackPaddingFunction:AFunction
{
  internal static Keyword NumKey;

  internal static Var SubtractVar;

  internal static Var RepeatVar;

  internal static Var NthVar;

  internal static Var ConcatVar;

  internal static Var NotEqualsVar;

  internal object Size;

  internal object Element;

  public LackPaddingFunction()
  {
	}
  static LackPaddingFunction()
  {
    NumKey = Keyword.intern(null, "num");
    SubtractVar = RT.var("clojure.core", "-");
    RepeatVar = RT.var("clojure.core", "repeat");
    NthVar = RT.var("clojure.core", "nth");
    ConcatVar = RT.var("clojure.core", "concat");
    NotEqualsVar = RT.var("clojure.core", "not=");
  }

  /// <summary>
  /// Builds entries for one [point num lack] triple. With lack 0 it repeats {:num num} Size times;
  /// otherwise it gives Size minus lack such maps followed by lack copies of Element. With Size 3
  /// and lack 1 this is {:num n}, {:num n}, Element. If lack exceeds Size, repeat with a negative
  /// count yields nothing, so only the lack copies of Element remain. Size and Element must be set
  /// before invoke.
  /// </summary>
  public override object invoke(object triple)
  {
	object point = ((IFn)NthVar.getRawRoot()).invoke(triple, 0L, null);
	object num = ((IFn)NthVar.getRawRoot()).invoke(triple, 1L, null);
	object lack = ((IFn)NthVar.getRawRoot()).invoke(triple, 2L, null);
	object hasLack = ((IFn)NotEqualsVar.getRawRoot()).invoke(0L, lack);
	return (hasLack is bool ? (bool)hasLack : hasLack != null) ? ((IFn)ConcatVar.getRawRoot()).invoke(((IFn)RepeatVar.getRawRoot()).invoke(((IFn)SubtractVar.getRawRoot()).invoke(Size, lack), RT.mapUniqueKeys(NumKey, num)), ((IFn)RepeatVar.getRawRoot()).invoke(lack, Element)) : ((IFn)RepeatVar.getRawRoot()).invoke(Size, RT.mapUniqueKeys(NumKey, num));
  }

  public override bool HasArity(int arity)
  {
    switch (arity)
    {
      case 1:
        return true;
      default:
        return false;
    }
  }
}

public class NumEntryMaker:AFunction
{
  internal static Keyword NumKey;

  internal object Prefix;

  public NumEntryMaker()
  {
	}
  static NumEntryMaker()
  {
    NumKey = Keyword.intern(null, "num");
  }

  /// <summary>
  /// Pairs the captured Prefix with a fresh {:num num} map, giving [Prefix {:num num}]; Prefix is
  /// nil unless it was set on the instance.
  /// </summary>
  public APersistentVector invokeTyped(object num)
  {
	return (APersistentVector)RT.vector(Prefix, (APersistentMap)RT.mapUniqueKeys(NumKey, num));
  }

  public override object invoke(object num)
  {
    return invokeTyped(num);
  }

  public override bool HasArity(int arity)
  {
    switch (arity)
    {
      case 1:
        return true;
      default:
        return false;
    }
  }
}
