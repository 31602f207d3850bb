/*
 * Binds the card-area interact Vars in
 * nornerio.integrated-client.design.game.card.card-area.interact, one per interact_expr class,
 * each to a fresh handler instance or a config map, and then sets its arglists, doc and file
 * metadata. Most evals are independent. interact_expr_7 reads the roots of new-group-rank and
 * cards-can-combine?, and interact_expr_8 reads the root of gd-drag-cfg, so each must run after
 * the evals it reads. The maps hold the root objects found at that moment, so rebinding one of
 * those Vars later does not reach them.
 */
namespace nornerio.integrated_client.design.game.card.card_area {
	/// <summary>
	/// One arity, [ctx]. The single ShowingUserPosition object created here serves every caller
	/// until the Var is bound again.
	/// </summary>
	public static class interact_expr_1 {
		public static void eval() {
			global::clojure.lang.Var v = global::clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-area.interact", "self-is-dealer?");
			v.bindRoot(new global::ShowingUserPosition());
			v.setMeta(global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern(null, "arglists"), global::clojure.lang.PersistentList.create(new object[] { global::clojure.lang.RT.vector(global::clojure.lang.Symbol.intern(null, "ctx")) }), global::clojure.lang.Keyword.intern(null, "doc"), "Whether the seat on screen is the dealer's", global::clojure.lang.Keyword.intern(null, "file"), "nornerio/integrated_client/design/game/card/card_area/interact.clj"));
		}
	}
	/// <summary>
	/// card-without-click-and-drag takes only the card, with no ctx or event, so it can be applied
	/// to each card on its own.
	/// </summary>
	public static class interact_expr_2 {
		public static void eval() {
			global::clojure.lang.Var v = global::clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-area.interact", "card-without-click-and-drag");
			v.bindRoot(new global::CardDragStateRemover());
			v.setMeta(global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern(null, "arglists"), global::clojure.lang.PersistentList.create(new object[] { global::clojure.lang.RT.vector(global::clojure.lang.Symbol.intern(null, "card")) }), global::clojure.lang.Keyword.intern(null, "doc"), "Card without its click and drag handlers and interaction state", global::clojure.lang.Keyword.intern(null, "file"), "nornerio/integrated_client/design/game/card/card_area/interact.clj"));
		}
	}
	/// <summary>
	/// cards-with-area-toggle-click takes cfg and expanded? ahead of cards and gets no ctx, so the
	/// caller must pass the current expanded state in.
	/// </summary>
	public static class interact_expr_3 {
		public static void eval() {
			global::clojure.lang.Var v = global::clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-area.interact", "cards-with-area-toggle-click");
			v.bindRoot(new global::CardCollapseMapper());
			v.setMeta(global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern(null, "arglists"), global::clojure.lang.PersistentList.create(new object[] { global::clojure.lang.RT.vector(global::clojure.lang.Symbol.intern(null, "cfg"), global::clojure.lang.Symbol.intern(null, "expanded?"), global::clojure.lang.Symbol.intern(null, "cards")) }), global::clojure.lang.Keyword.intern(null, "doc"), "Cards that expand or collapse their area on click", global::clojure.lang.Keyword.intern(null, "file"), "nornerio/integrated_client/design/game/card/card_area/interact.clj"));
		}
	}
	/// <summary>
	/// cards-with-click-and-swipe takes ctx and cards but no event, unlike
	/// cards-with-click-and-drag further down.
	/// </summary>
	public static class interact_expr_4 {
		public static void eval() {
			global::clojure.lang.Var v = global::clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-area.interact", "cards-with-click-and-swipe");
			v.bindRoot(new global::CardSelectionUpdater());
			v.setMeta(global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern(null, "arglists"), global::clojure.lang.PersistentList.create(new object[] { global::clojure.lang.RT.vector(global::clojure.lang.Symbol.intern(null, "ctx"), global::clojure.lang.Symbol.intern(null, "cards")) }), global::clojure.lang.Keyword.intern(null, "doc"), "Hand cards selected by click and swipe", global::clojure.lang.Keyword.intern(null, "file"), "nornerio/integrated_client/design/game/card/card_area/interact.clj"));
		}
	}
	/// <summary>
	/// Must be bound before interact_expr_7 runs, because that eval stores this CardCombiValidator
	/// instance under :f-can-reuse? in gd-drag-cfg. Whatever reads that key gets a function of [ctx
	/// event card drag-cards group-cards].
	/// </summary>
	public static class interact_expr_5 {
		public static void eval() {
			global::clojure.lang.Var v = global::clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-area.interact", "cards-can-combine?");
			v.bindRoot(new global::CardCombiValidator());
			v.setMeta(global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern(null, "arglists"), global::clojure.lang.PersistentList.create(new object[] { global::clojure.lang.RT.vector(global::clojure.lang.Symbol.intern(null, "ctx"), global::clojure.lang.Symbol.intern(null, "event"), global::clojure.lang.Symbol.intern(null, "card"), global::clojure.lang.Symbol.intern(null, "drag-cards"), global::clojure.lang.Symbol.intern(null, "group-cards")) }), global::clojure.lang.Keyword.intern(null, "doc"), "Whether dragged cards may join a group: eight cards at most, not unplayable together", global::clojure.lang.Keyword.intern(null, "file"), "nornerio/integrated_client/design/game/card/card_area/interact.clj"));
		}
	}
	/// <summary>
	/// interact_expr_7 also reads this root and stores it under :f-new-group-rank. Binding
	/// new-group-rank again afterwards does not change that map entry.
	/// </summary>
	public static class interact_expr_6 {
		public static void eval() {
			global::clojure.lang.Var v = global::clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-area.interact", "new-group-rank");
			v.bindRoot(new global::GroupRankAssigner());
			v.setMeta(global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern(null, "arglists"), global::clojure.lang.PersistentList.create(new object[] { global::clojure.lang.RT.vector(global::clojure.lang.Symbol.intern(null, "opts"), global::clojure.lang.Symbol.intern(null, "cards"), global::clojure.lang.Symbol.intern(null, "dragged"), global::clojure.lang.Symbol.intern(null, "x")) }), global::clojure.lang.Keyword.intern(null, "doc"), "Group rank of cards dropped at x", global::clojure.lang.Keyword.intern(null, "file"), "nornerio/integrated_client/design/game/card/card_area/interact.clj"));
		}
	}
	/// <summary>
	/// gd-drag-cfg is a plain map: :can-multi-drag? true, :dragging-basic-offset [0 0.05 0.2] with
	/// a long first element and doubles after it, :max-x-to-reuse-group 0.5,
	/// :step-to-create-group-rank 1, plus the two function roots read from new-group-rank and
	/// cards-can-combine? at this moment.
	/// </summary>
	public static class interact_expr_7 {
		public static void eval() {
			global::clojure.lang.Var v = global::clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-area.interact", "gd-drag-cfg");
			v.bindRoot(global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern(null, "can-multi-drag?"), true, global::clojure.lang.Keyword.intern(null, "dragging-basic-offset"), global::clojure.lang.RT.vector(0L, 0.05, 0.2), global::clojure.lang.Keyword.intern(null, "max-x-to-reuse-group"), 0.5, global::clojure.lang.Keyword.intern(null, "step-to-create-group-rank"), 1L, global::clojure.lang.Keyword.intern(null, "f-new-group-rank"), global::clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-area.interact", "new-group-rank").getRawRoot(), global::clojure.lang.Keyword.intern(null, "f-can-reuse?"), global::clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-area.interact", "cards-can-combine?").getRawRoot()));
			v.setMeta(global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern(null, "doc"), "Drag of gd hand cards: regroups them", global::clojure.lang.Keyword.intern(null, "file"), "nornerio/integrated_client/design/game/card/card_area/interact.clj"));
		}
	}
	/// <summary>
	/// game-type-&gt;drag-cfg has a single :gd key, holding the gd-drag-cfg root as it stands now.
	/// Looking up any other game type in it gives nil.
	/// </summary>
	public static class interact_expr_8 {
		public static void eval() {
			global::clojure.lang.Var v = global::clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-area.interact", "game-type->drag-cfg");
			v.bindRoot(global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern(null, "gd"), global::clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-area.interact", "gd-drag-cfg").getRawRoot()));
			v.setMeta(global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern(null, "doc"), "Drag config of the games whose hand cards are dragged", global::clojure.lang.Keyword.intern(null, "file"), "nornerio/integrated_client/design/game/card/card_area/interact.clj"));
		}
	}
	/// <summary>
	/// The drag config comes first as its own argument, ahead of ctx, event and cards, so the
	/// caller chooses the config and the same DragInteractionBuilder serves every config.
	/// </summary>
	public static class interact_expr_9 {
		public static void eval() {
			global::clojure.lang.Var v = global::clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-area.interact", "cards-with-click-and-drag");
			v.bindRoot(new global::DragInteractionBuilder());
			v.setMeta(global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern(null, "arglists"), global::clojure.lang.PersistentList.create(new object[] { global::clojure.lang.RT.vector(global::clojure.lang.Symbol.intern(null, "drag-cfg"), global::clojure.lang.Symbol.intern(null, "ctx"), global::clojure.lang.Symbol.intern(null, "event"), global::clojure.lang.Symbol.intern(null, "cards")) }), global::clojure.lang.Keyword.intern(null, "doc"), "Hand cards selected by click and regrouped by drag", global::clojure.lang.Keyword.intern(null, "file"), "nornerio/integrated_client/design/game/card/card_area/interact.clj"));
		}
	}
	/// <summary>
	/// area-with-interact works on a whole card-area, given ctx and event.
	/// area-with-dragging-offset below uses the same three-argument shape.
	/// </summary>
	public static class interact_expr_10 {
		public static void eval() {
			global::clojure.lang.Var v = global::clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-area.interact", "area-with-interact");
			v.bindRoot(new global::CardAreaClickHandler());
			v.setMeta(global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern(null, "arglists"), global::clojure.lang.PersistentList.create(new object[] { global::clojure.lang.RT.vector(global::clojure.lang.Symbol.intern(null, "ctx"), global::clojure.lang.Symbol.intern(null, "event"), global::clojure.lang.Symbol.intern(null, "card-area")) }), global::clojure.lang.Keyword.intern(null, "doc"), "Card area whose cards answer clicks, drags and swipes", global::clojure.lang.Keyword.intern(null, "file"), "nornerio/integrated_client/design/game/card/card_area/interact.clj"));
		}
	}
	/// <summary>
	/// card-with-dragging-offset takes only the card, with no ctx or event.
	/// </summary>
	public static class interact_expr_12 {
		public static void eval() {
			global::clojure.lang.Var v = global::clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-area.interact", "card-with-dragging-offset");
			v.bindRoot(new global::CardDragOffsetApplier());
			v.setMeta(global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern(null, "arglists"), global::clojure.lang.PersistentList.create(new object[] { global::clojure.lang.RT.vector(global::clojure.lang.Symbol.intern(null, "card")) }), global::clojure.lang.Keyword.intern(null, "doc"), "Card moved by its :dragging-offset", global::clojure.lang.Keyword.intern(null, "file"), "nornerio/integrated_client/design/game/card/card_area/interact.clj"));
		}
	}
	/// <summary>
	/// Same [ctx event card-area] arity as area-with-interact, so both can be called with the same
	/// event and area.
	/// </summary>
	public static class interact_expr_13 {
		public static void eval() {
			global::clojure.lang.Var v = global::clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-area.interact", "area-with-dragging-offset");
			v.bindRoot(new global::HandCardDragUpdater());
			v.setMeta(global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern(null, "arglists"), global::clojure.lang.PersistentList.create(new object[] { global::clojure.lang.RT.vector(global::clojure.lang.Symbol.intern(null, "ctx"), global::clojure.lang.Symbol.intern(null, "event"), global::clojure.lang.Symbol.intern(null, "card-area")) }), global::clojure.lang.Keyword.intern(null, "doc"), "Hand area whose dragged cards follow the drag", global::clojure.lang.Keyword.intern(null, "file"), "nornerio/integrated_client/design/game/card/card_area/interact.clj"));
		}
	}
}
