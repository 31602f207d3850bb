/*
 * Installs SecondFlopCardFinder as the root of the var nornerio.gd/find-second-flop-card and
 * replaces that var's metadata with its arglists, doc string and location keys.
 */
using System.Collections;
using clojure.lang;

namespace nornerio
{
	public static class gd_expr_19
	{
		public static void eval()
		{
			Var findSecondFlopCard;
			findSecondFlopCard = RT.var("nornerio.gd", "find-second-flop-card");
			// FlopLevelDecider reads this var through getRawRoot when it runs, so eval must have
			// run before flop-cards-decide-level is invoked; each run binds a new instance.
			findSecondFlopCard.bindRoot(new SecondFlopCardFinder());
			// setMeta replaces the whole metadata map; the arglists show player-cards plus a first
			// card destructured into :id, :suit and :num, which are the values
			// SecondFlopCardFinder reads.
			findSecondFlopCard.setMeta((IPersistentMap)RT.mapUniqueKeys(
				Keyword.intern(null, "arglists"), PersistentList.create((IList)new object[] {
					RT.vector(
						Symbol.intern(null, "player-cards"),
						RT.mapUniqueKeys(
							Symbol.intern(null, "first-id"), Keyword.intern(null, "id"),
							Symbol.intern(null, "first-suit"), Keyword.intern(null, "suit"),
							Symbol.intern(null, "first-num"), Keyword.intern(null, "num"),
							Keyword.intern(null, "as"), Symbol.intern(null, "_first-flop-card")))
				}),
				Keyword.intern(null, "doc"), "找出第二张明牌以及它在发牌时发到哪个座位上\n  参数 player-cards 是 gen-deck 获得的各用户手牌map,k是座位号，v是牌列表\n  返回座位号和第二张明牌的二元组 [pos second-card]",
				Keyword.intern(null, "source-span"), RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 299, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 312, Keyword.intern(null, "end-column"), 23),
				Keyword.intern(null, "column"), 2,
				Keyword.intern(null, "line"), 299,
				Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd.cljc"));
		}
	}
}
