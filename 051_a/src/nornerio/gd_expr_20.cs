/*
 * Installs FlopLevelDecider as the root of nornerio.gd/flop-cards-decide-level and replaces that
 * var's metadata with its arglists, doc string and location keys.
 */
using System.Collections;
using clojure.lang;

namespace nornerio
{
	public static class gd_expr_20
	{
		public static void eval()
		{
			Var flopCardsDecideLevel;
			flopCardsDecideLevel = RT.var("nornerio.gd", "flop-cards-decide-level");
			// The decider resolves find-second-flop-card, partner-pos and next-level only when
			// invoked, so this binding may happen before or after gd_expr_19.eval, but all those
			// vars must be bound before the first call.
			flopCardsDecideLevel.bindRoot(new FlopLevelDecider());
			// The arglists record the three-argument form: a rules map destructured by :start-pos,
			// :player-count and :camps, then player-cards and shuffle-fn, the order invokeTyped
			// takes them in.
			flopCardsDecideLevel.setMeta((IPersistentMap)RT.mapUniqueKeys(
				Keyword.intern(null, "arglists"), PersistentList.create((IList)new object[] {
					RT.vector(
						RT.mapUniqueKeys(
							Keyword.intern(null, "keys"), RT.vector(Symbol.intern(null, "start-pos"), Symbol.intern(null, "player-count"), Symbol.intern(null, "camps")),
							Keyword.intern(null, "as"), Symbol.intern(null, "_rules")),
						Symbol.intern(null, "player-cards"),
						Symbol.intern(null, "shuffle-fn"))
				}),
				Keyword.intern(null, "doc"), "翻出一张牌，定出级牌相关规则项\n  规则：\n    发牌前随机翻出一张牌，翻出的牌和同点数同花色另一张牌都为明牌。\n    明牌的下一个级别是本局的级牌。例如，翻出 7 则级牌是 8，翻出 A 则级牌是 2。如果翻出王，则取消，重新翻一次。\n    发到第一张明牌的玩家为庄家，拿到第二张明牌的玩家为庄家搭档，会换位到他的对家。如果两张明牌都在庄家（必须明示），则位置不变。\n  设计实现为：\n    不换座，最多只换第二张明牌。\n    庄家是一开始就定了，座位号为 rules 中的 start-pos ，先给各座位发好牌。\n    在庄家手牌里随机选一张非王的牌做第一张明牌。\n    第二张明牌如果在庄家或其搭档手里，就不用调整。否则，将庄家搭档和拿到第二张明牌的座位互换一张牌（庄家搭档随机出一张、另一个座位出明牌）。\n    用第一张明牌定出级牌。\n  参数 player-cards 是 gen-deck 获得的各用户手牌map,k是座位号，v是牌列表",
				Keyword.intern(null, "source-span"), RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 314, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 340, Keyword.intern(null, "end-column"), 117),
				Keyword.intern(null, "column"), 2,
				Keyword.intern(null, "line"), 314,
				Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd.cljc"));
		}
	}
}
