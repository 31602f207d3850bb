/*
 * Installs the playing functions into vars of nornerio.eqw.playing. Each static class has an eval
 * that looks up a var and binds its root to a new instance of the matching function class. The
 * same eval then replaces the var's metadata with an argument list, a doc string, source position
 * and source file. The classes share no state, but each eval must run before a caller reads its
 * var with getRawRoot, since FirstSmallerCardsFinder and SmallerThrowCardsFinder reach
 * smaller-pair, smaller-single and first-smaller-cards that way. Two of the eval methods are
 * empty.
 */
namespace nornerio.eqw
{
/// <summary>
/// Binds smaller-pair, which FirstSmallerCardsFinder calls with smallerCardsOf, cardRankOf, pairs
/// and othersHandCards.
/// </summary>
public static class playing_expr_21
{
    public static void eval()
    {
	// RT.var interns the var, so the lookup succeeds even before any value is bound.
	clojure.lang.Var __cs_var0=(clojure.lang.RT.@var("nornerio.eqw.playing", "smaller-pair"));
	// bindRoot replaces any earlier root, so running eval again installs a fresh instance.
	__cs_var0.bindRoot((object)new SmallerPairFinder());
	// The metadata map is set rather than merged, so keys such as :private appear only when
	// listed. The arglist is a list holding one vector, declaring a single four-argument arity.
	__cs_var0.setMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)(object)new object[]{(clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]{clojure.lang.Symbol.intern((string)null, "f-smaller-cards?"), clojure.lang.Symbol.intern((string)null, "f-card-rank"), clojure.lang.Symbol.intern((string)null, "pairs"), clojure.lang.Symbol.intern((string)null, "others-hand-cards")})}), clojure.lang.Keyword.intern((string)null, "doc"), "找到对子列表 `pairs` 中第一个无法大过所有人的对子，\n   返回 nil 表示对子列表中的每一个对子都是所有人中最大的", clojure.lang.Keyword.intern((string)null, "source-span"), (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "start-line"), 212, clojure.lang.Keyword.intern((string)null, "start-column"), 2, clojure.lang.Keyword.intern((string)null, "end-line"), 218, clojure.lang.Keyword.intern((string)null, "end-column"), 36}), clojure.lang.Keyword.intern((string)null, "column"), 2, clojure.lang.Keyword.intern((string)null, "line"), 212, clojure.lang.Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/playing.cljc"}));
    }
}
}
namespace nornerio.eqw
{
/// <summary>
/// Binds smaller-single to SmallerSingleFinder.
/// </summary>
public static class playing_expr_22
{
    public static void eval()
    {
	clojure.lang.Var __cs_var0=(clojure.lang.RT.@var("nornerio.eqw.playing", "smaller-single"));
	__cs_var0.bindRoot((object)new SmallerSingleFinder());
	// The arglist names f-card-rank, singles and others-hand-cards, the order in which
	// SmallerSingleFinder.invoke takes its arguments and in which FirstSmallerCardsFinder passes
	// them.
	__cs_var0.setMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)(object)new object[]{(clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]{clojure.lang.Symbol.intern((string)null, "f-card-rank"), clojure.lang.Symbol.intern((string)null, "singles"), clojure.lang.Symbol.intern((string)null, "others-hand-cards")})}), clojure.lang.Keyword.intern((string)null, "doc"), "找到单张列表 `singles` 中第一个无法大过所有人的单张，\n   返回 nil 表示单张列表中的每一张牌都是所有人中最大的", clojure.lang.Keyword.intern((string)null, "source-span"), (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "start-line"), 220, clojure.lang.Keyword.intern((string)null, "start-column"), 2, clojure.lang.Keyword.intern((string)null, "end-line"), 232, clojure.lang.Keyword.intern((string)null, "end-column"), 32}), clojure.lang.Keyword.intern((string)null, "column"), 2, clojure.lang.Keyword.intern((string)null, "line"), 220, clojure.lang.Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/playing.cljc"}));
    }
}
}
namespace nornerio.eqw
{
/// <summary>
/// Binds first-smaller-cards to FirstSmallerCardsFinder, which SmallerThrowCardsFinder calls with
/// state, cards and the other hands.
/// </summary>
public static class playing_expr_23
{
    public static void eval()
    {
	clojure.lang.Var __cs_var0=(clojure.lang.RT.@var("nornerio.eqw.playing", "first-smaller-cards"));
	__cs_var0.bindRoot((object)new FirstSmallerCardsFinder());
	__cs_var0.setMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)(object)new object[]{(clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]{clojure.lang.Symbol.intern((string)null, "state"), clojure.lang.Symbol.intern((string)null, "cards"), clojure.lang.Symbol.intern((string)null, "others-hand-cards")})}), clojure.lang.Keyword.intern((string)null, "doc"), "分析 `cards` 中所有可能的出牌组合，返回其中第一组小于其他人手中同类牌的牌组,\n   返回 nil 表明 `cards` 中的所有组合都比其他人手中的牌大", clojure.lang.Keyword.intern((string)null, "source-span"), (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "start-line"), 234, clojure.lang.Keyword.intern((string)null, "start-column"), 2, clojure.lang.Keyword.intern((string)null, "end-line"), 246, clojure.lang.Keyword.intern((string)null, "end-column"), 66}), clojure.lang.Keyword.intern((string)null, "column"), 2, clojure.lang.Keyword.intern((string)null, "line"), 234, clojure.lang.Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/playing.cljc"}));
    }
}
}
namespace nornerio.eqw
{
/// <summary>
/// Its eval has an empty body and binds no var.
/// </summary>
public static class playing_expr_24
{
    public static void eval()
    {}
}
}
namespace nornerio.eqw
{
/// <summary>
/// Binds smaller-cards-in-throw to SmallerThrowCardsFinder.
/// </summary>
public static class playing_expr_25
{
    public static void eval()
    {
	clojure.lang.Var __cs_var0=(clojure.lang.RT.@var("nornerio.eqw.playing", "smaller-cards-in-throw"));
	__cs_var0.bindRoot((object)new SmallerThrowCardsFinder());
	// This entry alone is marked :private. Its arglist holds two destructuring maps, the first
	// with :keys main-suit and player-cards and :as state and the second with :keys pos and cards,
	// matching the keys the class reads.
	__cs_var0.setMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "private"), Magic.Constants.True, clojure.lang.Keyword.intern((string)null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)(object)new object[]{(clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]{(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "keys"), (clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]{clojure.lang.Symbol.intern((string)null, "main-suit"), clojure.lang.Symbol.intern((string)null, "player-cards")}), clojure.lang.Keyword.intern((string)null, "as"), clojure.lang.Symbol.intern((string)null, "state")}), (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "keys"), (clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]{clojure.lang.Symbol.intern((string)null, "pos"), clojure.lang.Symbol.intern((string)null, "cards")})})})}), clojure.lang.Keyword.intern((string)null, "doc"), "从甩牌中找出无法大过其他人的牌返回", clojure.lang.Keyword.intern((string)null, "source-span"), (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "start-line"), 272, clojure.lang.Keyword.intern((string)null, "start-column"), 2, clojure.lang.Keyword.intern((string)null, "end-line"), 280, clojure.lang.Keyword.intern((string)null, "end-column"), 59}), clojure.lang.Keyword.intern((string)null, "column"), 2, clojure.lang.Keyword.intern((string)null, "line"), 272, clojure.lang.Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/playing.cljc"}));
    }
}
}
namespace nornerio.eqw
{
/// <summary>
/// Its eval has an empty body and binds no var.
/// </summary>
public static class playing_expr_26
{
    public static void eval()
    {}
}
}
namespace nornerio.eqw
{
/// <summary>
/// Binds throw-cards? to ThrowCardsCheck, with an arglist of state and cards.
/// </summary>
public static class playing_expr_27
{
    public static void eval()
    {
	clojure.lang.Var __cs_var0=(clojure.lang.RT.@var("nornerio.eqw.playing", "throw-cards?"));
	__cs_var0.bindRoot((object)new ThrowCardsCheck());
	__cs_var0.setMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)(object)new object[]{(clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]{clojure.lang.Symbol.intern((string)null, "state"), clojure.lang.Symbol.intern((string)null, "cards")})}), clojure.lang.Keyword.intern((string)null, "doc"), "检查 `cards` 是否是甩牌", clojure.lang.Keyword.intern((string)null, "source-span"), (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "start-line"), 314, clojure.lang.Keyword.intern((string)null, "start-column"), 2, clojure.lang.Keyword.intern((string)null, "end-line"), 317, clojure.lang.Keyword.intern((string)null, "end-column"), 44}), clojure.lang.Keyword.intern((string)null, "column"), 2, clojure.lang.Keyword.intern((string)null, "line"), 314, clojure.lang.Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/playing.cljc"}));
    }
}
}
