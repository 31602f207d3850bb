/*
 * Defines the vars of the card-area namespace. Each eval interns one var, binds a function object
 * or a constant as its root, and sets arglists, doc and file metadata. area-fns->area-fn folds a
 * list of area functions into one. area-updater is that fold over rule, hand type, interaction,
 * mark, group, layout, effect, move and buff steps taken from other namespaces. mk-render,
 * area->render-tree and card-areas->card-render turn areas into render trees. card_expr_0.eval
 * runs the namespace form, which must happen before area-updater is built, because building it
 * reads the roots of vars in the required namespaces.
 */
using clojure.lang;
namespace nornerio.integrated_client.design.game.card {
	public static class card_area_expr_9 {
		public static void eval() {
			// The namespace string must match card_expr_0's in-ns target, or the var is interned
			// in a different namespace.
			Var v = RT.var("nornerio.integrated-client.design.game.card.card-area", "replace-cards-in-cards-entity");
			v.bindRoot(new SpanCardZipper());
			v.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] { RT.vector(Symbol.intern(null, "cards-entity"), Symbol.intern(null, "cards")) }), Keyword.intern(null, "doc"), "Card entities with the cards of the same ids", Keyword.intern(null, "file"), "nornerio/integrated_client/design/game/card/card_area.clj"));
		}
	}
	public static class card_area_expr_10 {
		public static void eval() {
			Var v = RT.var("nornerio.integrated-client.design.game.card.card-area", "area-with-hand-type");
			// Takes ctx, event and area, the [ctx event area] shape that area-fns->area-fn
			// composes. That is why it can appear as a step in area-updater.
			v.bindRoot(new HandCardAreaUpdater());
			v.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] { RT.vector(Symbol.intern(null, "ctx"), Symbol.intern(null, "event"), Symbol.intern(null, "card-area")) }), Keyword.intern(null, "doc"), "A seat's hand area as shown, shared or opened to the viewer", Keyword.intern(null, "file"), "nornerio/integrated_client/design/game/card/card_area.clj"));
		}
	}
	public static class card_area_expr_11 {
		public static void eval() {
			Var v = RT.var("nornerio.integrated-client.design.game.card.card-area", "highlight-area-types");
			// A set of namespaced keywords, which can be called as a predicate.
			// (highlight-area-types :card-area-type/out) returns that keyword, and any other type
			// returns nil.
			v.bindRoot(PersistentHashSet.create(Keyword.intern("card-area-type", "out"), Keyword.intern("card-area-type", "score")));
			v.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "doc"), "Area types that highlight the round's score cards", Keyword.intern(null, "file"), "nornerio/integrated_client/design/game/card/card_area.clj"));
		}
	}
	public static class card_area_expr_12 {
		public static void eval() {
			Var v = RT.var("nornerio.integrated-client.design.game.card.card-area", "highlight-score-cards");
			// Takes card-anim and area, not ctx and event, so it is not one of the [ctx event
			// area] steps. It shares the shape of card-anim->area, move-area and update-card-area.
			v.bindRoot(new RoundScoreHighlighter());
			v.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] { RT.vector(Symbol.intern(null, "card-anim"), Symbol.intern(null, "card-area")) }), Keyword.intern(null, "doc"), "Area with the round's score cards highlighted", Keyword.intern(null, "file"), "nornerio/integrated_client/design/game/card/card_area.clj"));
		}
	}
	public static class card_area_expr_13 {
		public static void eval() {
			Var v = RT.var("nornerio.integrated-client.design.game.card.card-area", "clear-highlight");
			v.bindRoot(new HighlightSpanStripper());
			v.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] { RT.vector(Symbol.intern(null, "card-area")) }), Keyword.intern(null, "doc"), "Area without highlights", Keyword.intern(null, "file"), "nornerio/integrated_client/design/game/card/card_area.clj"));
		}
	}
	public static class card_area_expr_14 {
		public static void eval() {
			Var v = RT.var("nornerio.integrated-client.design.game.card.card-area", "as-init-area");
			v.bindRoot(new InitDeckCardsMapper());
			v.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] { RT.vector(Symbol.intern(null, "card-area")) }), Keyword.intern(null, "doc"), "The area as the init deck", Keyword.intern(null, "file"), "nornerio/integrated_client/design/game/card/card_area.clj"));
		}
	}
	public static class card_area_expr_15 {
		public static void eval() {
			Var v = RT.var("nornerio.integrated-client.design.game.card.card-area", "deck-with-flip");
			v.bindRoot(new FlipDeckGrouper());
			v.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] { RT.vector(Symbol.intern(null, "card-anim"), Symbol.intern(null, "card-area")) }), Keyword.intern(null, "doc"), "Init deck with the turned-over card on top", Keyword.intern(null, "file"), "nornerio/integrated_client/design/game/card/card_area.clj"));
		}
	}
	public static class card_area_expr_16 {
		public static void eval() {
			Var v = RT.var("nornerio.integrated-client.design.game.card.card-area", "move-area");
			v.bindRoot(new CardMoveSpanMapper());
			v.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] { RT.vector(Symbol.intern(null, "card-anim"), Symbol.intern(null, "card-area")) }), Keyword.intern(null, "doc"), "Area with a seat's cards moved from one area type to another", Keyword.intern(null, "file"), "nornerio/integrated_client/design/game/card/card_area.clj"));
		}
	}
	public static class card_area_expr_17 {
		public static void eval() {
			Var v = RT.var("nornerio.integrated-client.design.game.card.card-area", "update-card-area");
			v.bindRoot(new SourceSpanNormalizer());
			v.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] { RT.vector(Symbol.intern(null, "card-anim"), Symbol.intern(null, "card-area")) }), Keyword.intern(null, "doc"), "Area merged with the anim's entry for it", Keyword.intern(null, "file"), "nornerio/integrated_client/design/game/card/card_area.clj"));
		}
	}
	public static class card_area_expr_18 {
		public static void eval() {
			Var v = RT.var("nornerio.integrated-client.design.game.card.card-area", "card-anim->area");
			// Works on one area and one animation. card-anim->temp-areas instead takes ctx, event
			// and all areas.
			v.bindRoot(new CardAnimDispatcher());
			v.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] { RT.vector(Symbol.intern(null, "card-anim"), Symbol.intern(null, "card-area")) }), Keyword.intern(null, "doc"), "Area after one card animation", Keyword.intern(null, "file"), "nornerio/integrated_client/design/game/card/card_area.clj"));
		}
	}
	public static class card_area_expr_19 {
		public static void eval() {
			Var v = RT.var("nornerio.integrated-client.design.game.card.card-area", "card-anim->temp-areas");
			// Takes ctx, event and the whole areas collection, the same arguments as
			// card-areas->card-render, not the arguments of a single-area step.
			v.bindRoot(new CardAnimsApplier());
			v.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] { RT.vector(Symbol.intern(null, "ctx"), Symbol.intern(null, "event"), Symbol.intern(null, "card-areas")) }), Keyword.intern(null, "doc"), "Areas after the event's card animations", Keyword.intern(null, "file"), "nornerio/integrated_client/design/game/card/card_area.clj"));
		}
	}
	public static class card_area_expr_20 {
		public static void eval() {
			Var v = RT.var("nornerio.integrated-client.design.game.card.card-area", "area-fns->area-fn");
			v.bindRoot(new SpanRestReducer());
			// & fs collects any number of area functions. By the doc they run in turn, so in
			// area-updater the first listed step sees the input area and the last step's output is
			// the result.
			v.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] { RT.vector(Symbol.intern(null, "&"), Symbol.intern(null, "fs")) }), Keyword.intern(null, "doc"), "One area function [ctx event area] made of the given ones, applied in turn", Keyword.intern(null, "file"), "nornerio/integrated_client/design/game/card/card_area.clj"));
		}
	}
	public static class card_area_expr_21 {
		public static void eval() {
			Var v = RT.var("nornerio.integrated-client.design.game.card.card-area", "area-updater");
			// Built at load time by calling area-fns->area-fn, so that var and every step's var
			// must already be bound. getRawRoot on an unbound var returns an Unbound object, and
			// the failure would then show only when the pipeline runs. The list order is the run
			// order. area-with-group-frame appears both before and after the layout steps, and
			// CardsFromGroups follows its second use. Because root values are captured here,
			// rebinding a step var later does not change area-updater.
			v.bindRoot(((IFn)RT.var("nornerio.integrated-client.design.game.card.card-area", "area-fns->area-fn").getRawRoot()).invoke(RT.var("nornerio.integrated-client.design.game.card.card-area.card-rule", "area-with-card-rule").getRawRoot(), RT.var("nornerio.integrated-client.design.game.card.card-area", "area-with-hand-type").getRawRoot(), RT.var("nornerio.integrated-client.design.game.card.card-area.interact", "area-with-interact").getRawRoot(), RT.var("nornerio.integrated-client.design.game.card.card-area.card-helper", "area-with-invalid").getRawRoot(), RT.var("nornerio.integrated-client.design.game.card.card-area.card-helper", "area-with-straight-flush").getRawRoot(), RT.var("nornerio.integrated-client.design.game.card.card-area.group", "area-with-group-rank").getRawRoot(), RT.var("nornerio.integrated-client.design.game.card.card-area.group", "area-with-group-frame").getRawRoot(), RT.var("nornerio.integrated-client.design.game.card.card-area.group", "area-with-combi-regroup").getRawRoot(), RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "area-with-root").getRawRoot(), RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "area-with-layout-transform").getRawRoot(), RT.var("nornerio.integrated-client.design.game.card.card-area.group", "area-with-group-frame").getRawRoot(), new CardsFromGroups(), RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "area-with-default-rotation").getRawRoot(), RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "area-with-post-layout-offset").getRawRoot(), RT.var("nornerio.integrated-client.design.game.card.card-area.interact", "area-with-dragging-offset").getRawRoot(), RT.var("nornerio.integrated-client.design.game.card.card-area.card-effect", "area-with-card-effect").getRawRoot(), RT.var("nornerio.integrated-client.design.game.card.card-area.move-anim", "area-with-move-anim").getRawRoot(), RT.var("nornerio.integrated-client.design.game.card.card-area.card-buff", "area-with-buff").getRawRoot()));
			v.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "doc"), "The card-area pipeline: rule, hand type, interaction, marks, groups, layout (the laid-out group cards back into :cards-entity), effects, moves and buffs", Keyword.intern(null, "file"), "nornerio/integrated_client/design/game/card/card_area.clj"));
		}
	}
	public static class card_area_expr_22 {
		public static void eval() {
			Var v = RT.var("nornerio.integrated-client.design.game.card.card-area", "mk-render");
			// Per the doc it returns a two-element vector, and it takes the same [ctx event area]
			// arguments as the area-updater steps.
			v.bindRoot(new MkRender());
			v.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] { RT.vector(Symbol.intern(null, "ctx"), Symbol.intern(null, "event"), Symbol.intern(null, "card-area")) }), Keyword.intern(null, "doc"), "[area render-tree] of one card area", Keyword.intern(null, "file"), "nornerio/integrated_client/design/game/card/card_area.clj"));
		}
	}
	public static class card_area_expr_23 {
		public static void eval() {
			Var v = RT.var("nornerio.integrated-client.design.game.card.card-area", "root-tree");
			// A plain map {:entity-id :card-root}, bound as a value rather than a function, so it
			// is read, not called.
			v.bindRoot(RT.mapUniqueKeys(Keyword.intern(null, "entity-id"), Keyword.intern(null, "card-root")));
			v.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "doc"), "Root node of the card render tree", Keyword.intern(null, "file"), "nornerio/integrated_client/design/game/card/card_area.clj"));
		}
	}
	public static class card_area_expr_24 {
		public static void eval() {
			Var v = RT.var("nornerio.integrated-client.design.game.card.card-area", "area->render-tree");
			v.bindRoot(new AreaRenderTree());
			v.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] { RT.vector(Symbol.intern(null, "card-area")) }), Keyword.intern(null, "doc"), "Render tree of a card area: its node and one node per card", Keyword.intern(null, "file"), "nornerio/integrated_client/design/game/card/card_area.clj"));
		}
	}
	public static class card_area_expr_25 {
		public static void eval() {
			Var v = RT.var("nornerio.integrated-client.design.game.card.card-area", "area->render-tree-in-dragging");
			// Same class as area->render-tree, with InDragging set to true in the object
			// initializer. The initializer runs before bindRoot, so the bound instance never has
			// InDragging false.
			v.bindRoot(new AreaRenderTree() { InDragging = true });
			v.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] { RT.vector(Symbol.intern(null, "card-area")) }), Keyword.intern(null, "doc"), "Render tree of a card area while dragging: dragged cards drawn last", Keyword.intern(null, "file"), "nornerio/integrated_client/design/game/card/card_area.clj"));
		}
	}
	public static class card_area_expr_26 {
		public static void eval() {
			Var v = RT.var("nornerio.integrated-client.design.game.card.card-area", "card-areas->card-render");
			// Returns [render-tree card-entities] for the whole table, while area->render-tree
			// covers one area.
			v.bindRoot(new CardAnimTreeBuilder());
			v.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] { RT.vector(Symbol.intern(null, "ctx"), Symbol.intern(null, "event"), Symbol.intern(null, "card-areas")) }), Keyword.intern(null, "doc"), "[render-tree card-entities] of the card table", Keyword.intern(null, "file"), "nornerio/integrated_client/design/game/card/card_area.clj"));
		}
	}
}
namespace nornerio.integrated_client.design.game {
	/// <summary>
	/// The ns form of card-area: in-ns, its requires (buff, effect, helper, rule, group, interact,
	/// layout, move-anim, pre-out) and the *loaded-libs* entry.
	/// </summary>
	public static class card_expr_0 {
		/// <summary>
		/// in-ns must run before CardAreaRequirer so that its requires and refers act on card-area
		/// as the current namespace.
		/// </summary>
		public static void eval() {
			((IFn)RT.var("clojure.core", "in-ns").getRawRoot()).invoke(Symbol.intern(null, "nornerio.integrated-client.design.game.card.card-area"));
			((IFn)new CardAreaRequirer()).invoke();
			// For this fixed name the test is always true, so StateVarRefs always runs inside an
			// STM transaction, which updating a ref such as *loaded-libs* requires.
			if (!Symbol.intern(null, "nornerio.integrated-client.design.game.card.card-area").Equals(Symbol.intern(null, "clojure.core")))
				LockingTransaction.runInTransaction(new StateVarRefs());
		}
	}
}
