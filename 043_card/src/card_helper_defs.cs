/*
 * Defines the straight-flush and invalid-card helpers of card-helper. The first vars are data: two
 * outline colour strings, the long 100 used in :possible-straight-flush-rank, a map from
 * same-suit? to four colours, and a map from assistant feature to a suit count. The rest bind
 * function objects: card functions that take one card, and area updaters that take ctx, event and
 * card-area. Each eval binds one var and replaces its metadata with an arglist where there is one,
 * a doc string and the source file name.
 */
using clojure.lang;
namespace nornerio.integrated_client.design.game.card.card_area {
	public static class card_helper_expr_0 {
		public static void eval() {
			Var v = RT.var("nornerio.integrated-client.design.game.card.card-area.card-helper", "sf-color-0");
			// Bound as a plain string, not parsed here.
			v.bindRoot("#FF5A5AFF");
			v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "doc"), "Outline colour of a straight flush the player grouped or played", Keyword.intern(null, "file"), "nornerio/integrated_client/design/game/card/card_area/card_helper.clj"));
		}
	}
	public static class card_helper_expr_1 {
		public static void eval() {
			Var v = RT.var("nornerio.integrated-client.design.game.card.card-area.card-helper", "sf-color-1");
			v.bindRoot("#5AB4FFFF");
			v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "doc"), "Outline colour of the straight flushes found in the hand", Keyword.intern(null, "file"), "nornerio/integrated_client/design/game/card/card_area/card_helper.clj"));
		}
	}
	public static class card_helper_expr_2 {
		public static void eval() {
			Var v = RT.var("nornerio.integrated-client.design.game.card.card-area.card-helper", "sf-suit-rank-mul");
			// Bound as a long, so arithmetic with it stays in Clojure's long math.
			v.bindRoot(100L);
			v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "doc"), "Weight of a suit's rank in :possible-straight-flush-rank", Keyword.intern(null, "file"), "nornerio/integrated_client/design/game/card/card_area/card_helper.clj"));
		}
	}
	public static class card_helper_expr_3 {
		public static void eval() {
			Var v = RT.var("nornerio.integrated-client.design.game.card.card-area.card-helper", "same-suit?->colors");
			// The colours are read from sf-color-1's root at this moment, so card_helper_expr_1
			// must run first, and a later rebinding of sf-color-1 leaves this map unchanged. Both
			// vectors hold four entries, indexed 0 to 3: true gives sf-color-1 four times, and
			// false gives sf-color-1 at index 0 and a different colour at each of 1, 2 and 3.
			v.bindRoot(RT.map(true, RT.vector(RT.var("nornerio.integrated-client.design.game.card.card-area.card-helper", "sf-color-1").getRawRoot(), RT.var("nornerio.integrated-client.design.game.card.card-area.card-helper", "sf-color-1").getRawRoot(), RT.var("nornerio.integrated-client.design.game.card.card-area.card-helper", "sf-color-1").getRawRoot(), RT.var("nornerio.integrated-client.design.game.card.card-area.card-helper", "sf-color-1").getRawRoot()), false, RT.vector(RT.var("nornerio.integrated-client.design.game.card.card-area.card-helper", "sf-color-1").getRawRoot(), "#FFB45AFF", "#B45AFFFF", "#5AFFB4FF")));
			v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "doc"), "Outline colours of the suits' straight flushes: one colour when one suit has them, else one per suit", Keyword.intern(null, "file"), "nornerio/integrated_client/design/game/card/card_area/card_helper.clj"));
		}
	}
	public static class card_helper_expr_4 {
		public static void eval() {
			Var v = RT.var("nornerio.integrated-client.design.game.card.card-area.card-helper", "reset-sf-suit");
			v.bindRoot(new ClearStraightFlushMark());
			// The arglists entry only documents the call; which arities actually work depends on
			// the bound class.
			v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] { RT.vector(Symbol.intern(null, "card")) }), Keyword.intern(null, "doc"), "Card without straight-flush outline", Keyword.intern(null, "file"), "nornerio/integrated_client/design/game/card/card_area/card_helper.clj"));
		}
	}
	public static class card_helper_expr_5 {
		public static void eval() {
			Var v = RT.var("nornerio.integrated-client.design.game.card.card-area.card-helper", "straight-flush-hand-updater");
			v.bindRoot(new StraightFlushCardGrouper());
			v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] { RT.vector(Symbol.intern(null, "ctx"), Symbol.intern(null, "event"), Symbol.intern(null, "card-area")) }), Keyword.intern(null, "doc"), "Card updater of a gd hand for the straight-flush assistant", Keyword.intern(null, "file"), "nornerio/integrated_client/design/game/card/card_area/card_helper.clj"));
		}
	}
	public static class card_helper_expr_6 {
		public static void eval() {
			Var v = RT.var("nornerio.integrated-client.design.game.card.card-area.card-helper", "straight-flush-out-updater");
			v.bindRoot(new StraightFlushComboMatcher());
			// Unlike the hand and area updaters, this one is documented with the card-area as its
			// only argument.
			v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] { RT.vector(Symbol.intern(null, "card-area")) }), Keyword.intern(null, "doc"), "Card updater of an out area: outlines a straight flush played there", Keyword.intern(null, "file"), "nornerio/integrated_client/design/game/card/card_area/card_helper.clj"));
		}
	}
	public static class card_helper_expr_7 {
		public static void eval() {
			Var v = RT.var("nornerio.integrated-client.design.game.card.card-area.card-helper", "area-with-straight-flush");
			v.bindRoot(new StraightFlushAreaUpdater());
			// Shares the three-argument shape [ctx event card-area] with
			// straight-flush-hand-updater, so either can stand where an area updater is expected.
			v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] { RT.vector(Symbol.intern(null, "ctx"), Symbol.intern(null, "event"), Symbol.intern(null, "card-area")) }), Keyword.intern(null, "doc"), "Card area with its straight flushes outlined", Keyword.intern(null, "file"), "nornerio/integrated_client/design/game/card/card_area/card_helper.clj"));
		}
	}
	public static class card_helper_expr_8 {
		public static void eval() {
			Var v = RT.var("nornerio.integrated-client.design.game.card.card-area.card-helper", "reset-invalid");
			v.bindRoot(new ClearInvalidFlag());
			// One card in and one card out, so it can be mapped over the cards of an area.
			v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] { RT.vector(Symbol.intern(null, "card")) }), Keyword.intern(null, "doc"), "Card without :invalid-for-out", Keyword.intern(null, "file"), "nornerio/integrated_client/design/game/card/card_area/card_helper.clj"));
		}
	}
	public static class card_helper_expr_9 {
		public static void eval() {
			Var v = RT.var("nornerio.integrated-client.design.game.card.card-area.card-helper", "set-invalid-from-other");
			v.bindRoot(new MarkInvalidFromOther());
			v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] { RT.vector(Symbol.intern(null, "card")) }), Keyword.intern(null, "doc"), "Card marked invalid as another player's", Keyword.intern(null, "file"), "nornerio/integrated_client/design/game/card/card_area/card_helper.clj"));
		}
	}
	public static class card_helper_expr_10 {
		public static void eval() {
			Var v = RT.var("nornerio.integrated-client.design.game.card.card-area.card-helper", "mk-set-invalid-impossible-out");
			v.bindRoot(new PossibleMovesCalculator());
			// Documented with the same three-argument updater arglist, [ctx event card-area], as
			// the other area updaters.
			v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] { RT.vector(Symbol.intern(null, "ctx"), Symbol.intern(null, "event"), Symbol.intern(null, "card-area")) }), Keyword.intern(null, "doc"), "Card updater marking the hand cards no possible move can take", Keyword.intern(null, "file"), "nornerio/integrated_client/design/game/card/card_area/card_helper.clj"));
		}
	}
	public static class card_helper_expr_11 {
		public static void eval() {
			Var v = RT.var("nornerio.integrated-client.design.game.card.card-area.card-helper", "area-with-invalid");
			v.bindRoot(new UpdateAreaInvalidCards());
			// Shares the [ctx event card-area] shape with area-with-straight-flush; both return
			// the card area.
			v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] { RT.vector(Symbol.intern(null, "ctx"), Symbol.intern(null, "event"), Symbol.intern(null, "card-area")) }), Keyword.intern(null, "doc"), "Card area whose unplayable cards are marked :invalid-for-out", Keyword.intern(null, "file"), "nornerio/integrated_client/design/game/card/card_area/card_helper.clj"));
		}
	}
	public static class card_helper_expr_12 {
		public static void eval() {
			Var v = RT.var("nornerio.integrated-client.design.game.card.card-area.card-helper", "sf-assistant-level");
			// Keys are the four :game-assistant.feature/straight-flush-N keywords, each mapped to
			// N as a long; for example straight-flush-2 gives 2, and a feature not in the map
			// looks up as nil.
			v.bindRoot(RT.map(Keyword.intern("game-assistant.feature", "straight-flush-1"), 1L, Keyword.intern("game-assistant.feature", "straight-flush-2"), 2L, Keyword.intern("game-assistant.feature", "straight-flush-3"), 3L, Keyword.intern("game-assistant.feature", "straight-flush-4"), 4L));
			v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "doc"), "Straight-flush assistant feature -> number of suits it outlines", Keyword.intern(null, "file"), "nornerio/integrated_client/design/game/card/card_area/card_helper.clj"));
		}
	}
}
