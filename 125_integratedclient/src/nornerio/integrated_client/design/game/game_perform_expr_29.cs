/*
 * Binds clear-status-view-on-sub-game-end to a vector of 25 hyperlink maps that together reset the
 * table's status display when a sub-game ends. Every map is keyed by :hyperlink/type. The first
 * empties the card selection, and the second is a db entry whose transaction sets four state keys
 * to nil. The rest target views by id, with :active false, with :clear true, or with no further
 * key. The value is plain data and nothing runs until a consumer walks the vector.
 * game_perform_expr_30 reads this root and places it after clear-status-view-on-sub-game-result to
 * build clear-all-status-view, so Define must run before that.
 */
namespace nornerio.integrated_client.design.game
{
	
	
	
	/// <summary>
	/// Holds no state of its own; its only effect is on the shared var named below, which any code
	/// resolving that var sees after Define. One entry turns off :bridge-view-id/fast-next-game
	/// with :active false. That is the same view id that fast-next-game-view in
	/// game_perform_expr_25 describes, so the end-of-sub-game reset hides the button that view
	/// defines.
	/// </summary>
	public static class game_perform_expr_29
	{
		
		
		
		/// <summary>
		/// Interns the var, creating it in the game-perform namespace if absent, replaces its root
		/// with the vector and then sets its metadata. Calling it again rebinds the root to an
		/// equal new vector and replaces the metadata again, so repeating the call leaves an equal
		/// value. Values already read from the old root, such as the concatenation built by
		/// game_perform_expr_30, keep the earlier vector rather than following the rebinding.
		/// </summary>
		public static void Define()
		{
			// Entries in order: first card-selection with an empty vector, then db, whose db-tx is
			// four [:db/assoc key nil] steps for :game-influence-move, :game-view, :pre-out-cards
			// and :card-history-rounds. After those, 16 maps set :active false, 5 set :clear true,
			// and game-stage-tips and card-state carry only their type. Bridge views use
			// :bridge-view-id with keywords in the bridge-view-id namespace. Bid-act, raise-act,
			// raise-result, raise-choice, base-score and final-score use the game-object-view type
			// with :game-object-id keywords in the game-object-view namespace. A new entry must
			// copy the shape of its kind, and each map's keys stay distinct, as mapUniqueKeys
			// expects.
			System.Object temp1 = clojure.lang.RT.var("nornerio.integrated-client.design.game.game-perform", "clear-status-view-on-sub-game-end");
			((clojure.lang.Var)temp1).bindRoot((clojure.lang.APersistentVector)clojure.lang.RT.vector(
				((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern("hyperlink", "type"), clojure.lang.Keyword.intern("hyperlink.type", "card-selection"), clojure.lang.Keyword.intern(null, "card-selection"), clojure.lang.PersistentVector.EMPTY)),
				((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern("hyperlink", "type"), clojure.lang.Keyword.intern("hyperlink.type", "db"), clojure.lang.Keyword.intern(null, "db-tx"), ((clojure.lang.APersistentVector)clojure.lang.RT.vector(((clojure.lang.APersistentVector)clojure.lang.RT.vector(clojure.lang.Keyword.intern("db", "assoc"), clojure.lang.Keyword.intern(null, "game-influence-move"), null)), ((clojure.lang.APersistentVector)clojure.lang.RT.vector(clojure.lang.Keyword.intern("db", "assoc"), clojure.lang.Keyword.intern(null, "game-view"), null)), ((clojure.lang.APersistentVector)clojure.lang.RT.vector(clojure.lang.Keyword.intern("db", "assoc"), clojure.lang.Keyword.intern(null, "pre-out-cards"), null)), ((clojure.lang.APersistentVector)clojure.lang.RT.vector(clojure.lang.Keyword.intern("db", "assoc"), clojure.lang.Keyword.intern(null, "card-history-rounds"), null)))))),
				((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern("hyperlink", "type"), clojure.lang.Keyword.intern("hyperlink.type", "bridge-view"), clojure.lang.Keyword.intern(null, "bridge-view-id"), clojure.lang.Keyword.intern("bridge-view-id", "game-3d-text-result"), clojure.lang.Keyword.intern(null, "active"), Magic.Constants.False)),
				((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern("hyperlink", "type"), clojure.lang.Keyword.intern("hyperlink.type", "bridge-view"), clojure.lang.Keyword.intern(null, "bridge-view-id"), clojure.lang.Keyword.intern("bridge-view-id", "declare-level-view"), clojure.lang.Keyword.intern(null, "active"), Magic.Constants.False)),
				((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern("hyperlink", "type"), clojure.lang.Keyword.intern("hyperlink.type", "bridge-view"), clojure.lang.Keyword.intern(null, "bridge-view-id"), clojure.lang.Keyword.intern("bridge-view-id", "hint-player-order-view"), clojure.lang.Keyword.intern(null, "clear"), Magic.Constants.True)),
				((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern("hyperlink", "type"), clojure.lang.Keyword.intern("hyperlink.type", "bridge-view"), clojure.lang.Keyword.intern(null, "bridge-view-id"), clojure.lang.Keyword.intern("bridge-view-id", "hint-cards-count-view"), clojure.lang.Keyword.intern(null, "clear"), Magic.Constants.True)),
				((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern("hyperlink", "type"), clojure.lang.Keyword.intern("hyperlink.type", "bridge-view"), clojure.lang.Keyword.intern(null, "bridge-view-id"), clojure.lang.Keyword.intern("bridge-view-id", "asked-score-view"), clojure.lang.Keyword.intern(null, "clear"), Magic.Constants.True)),
				((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern("hyperlink", "type"), clojure.lang.Keyword.intern("hyperlink.type", "bridge-view"), clojure.lang.Keyword.intern(null, "bridge-view-id"), clojure.lang.Keyword.intern("bridge-view-id", "ask-score-view"), clojure.lang.Keyword.intern(null, "active"), Magic.Constants.False)),
				((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern("hyperlink", "type"), clojure.lang.Keyword.intern("hyperlink.type", "bridge-view"), clojure.lang.Keyword.intern(null, "bridge-view-id"), clojure.lang.Keyword.intern("bridge-view-id", "get-score-view"), clojure.lang.Keyword.intern(null, "active"), Magic.Constants.False)),
				((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern("hyperlink", "type"), clojure.lang.Keyword.intern("hyperlink.type", "game-object-view"), clojure.lang.Keyword.intern(null, "game-object-id"), clojure.lang.Keyword.intern("game-object-view", "bid-act-view"), clojure.lang.Keyword.intern(null, "active"), Magic.Constants.False)),
				((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern("hyperlink", "type"), clojure.lang.Keyword.intern("hyperlink.type", "bridge-view"), clojure.lang.Keyword.intern(null, "bridge-view-id"), clojure.lang.Keyword.intern("bridge-view-id", "trump-act-view"), clojure.lang.Keyword.intern(null, "active"), Magic.Constants.False)),
				((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern("hyperlink", "type"), clojure.lang.Keyword.intern("hyperlink.type", "bridge-view"), clojure.lang.Keyword.intern(null, "bridge-view-id"), clojure.lang.Keyword.intern("bridge-view-id", "trump-view"), clojure.lang.Keyword.intern(null, "active"), Magic.Constants.False)),
				((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern("hyperlink", "type"), clojure.lang.Keyword.intern("hyperlink.type", "bridge-view"), clojure.lang.Keyword.intern(null, "bridge-view-id"), clojure.lang.Keyword.intern("bridge-view-id", "give-up-act-view"), clojure.lang.Keyword.intern(null, "active"), Magic.Constants.False)),
				((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern("hyperlink", "type"), clojure.lang.Keyword.intern("hyperlink.type", "bridge-view"), clojure.lang.Keyword.intern(null, "bridge-view-id"), clojure.lang.Keyword.intern("bridge-view-id", "throw-failed-view"), clojure.lang.Keyword.intern(null, "active"), Magic.Constants.False)),
				((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern("hyperlink", "type"), clojure.lang.Keyword.intern("hyperlink.type", "bridge-view"), clojure.lang.Keyword.intern(null, "bridge-view-id"), clojure.lang.Keyword.intern("bridge-view-id", "early-end-view"), clojure.lang.Keyword.intern(null, "active"), Magic.Constants.False)),
				((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern("hyperlink", "type"), clojure.lang.Keyword.intern("hyperlink.type", "game-object-view"), clojure.lang.Keyword.intern(null, "game-object-id"), clojure.lang.Keyword.intern("game-object-view", "raise-act-view"), clojure.lang.Keyword.intern(null, "active"), Magic.Constants.False)),
				((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern("hyperlink", "type"), clojure.lang.Keyword.intern("hyperlink.type", "game-object-view"), clojure.lang.Keyword.intern(null, "game-object-id"), clojure.lang.Keyword.intern("game-object-view", "raise-result-view"), clojure.lang.Keyword.intern(null, "active"), Magic.Constants.False)),
				((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern("hyperlink", "type"), clojure.lang.Keyword.intern("hyperlink.type", "game-object-view"), clojure.lang.Keyword.intern(null, "game-object-id"), clojure.lang.Keyword.intern("game-object-view", "raise-choice-view"), clojure.lang.Keyword.intern(null, "clear"), Magic.Constants.True)),
				((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern("hyperlink", "type"), clojure.lang.Keyword.intern("hyperlink.type", "bridge-view"), clojure.lang.Keyword.intern(null, "bridge-view-id"), clojure.lang.Keyword.intern("bridge-view-id", "dealer-flag"), clojure.lang.Keyword.intern(null, "clear"), Magic.Constants.True)),
				((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern("hyperlink", "type"), clojure.lang.Keyword.intern("hyperlink.type", "bridge-view"), clojure.lang.Keyword.intern(null, "bridge-view-id"), clojure.lang.Keyword.intern("bridge-view-id", "card-history-view"), clojure.lang.Keyword.intern(null, "active"), Magic.Constants.False)),
				((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern("hyperlink", "type"), clojure.lang.Keyword.intern("hyperlink.type", "bridge-view"), clojure.lang.Keyword.intern(null, "bridge-view-id"), clojure.lang.Keyword.intern("bridge-view-id", "fast-next-game"), clojure.lang.Keyword.intern(null, "active"), Magic.Constants.False)),
				((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern("hyperlink", "type"), clojure.lang.Keyword.intern("hyperlink.type", "bridge-view"), clojure.lang.Keyword.intern(null, "bridge-view-id"), clojure.lang.Keyword.intern("bridge-view-id", "game-stage-tips"))),
				((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern("hyperlink", "type"), clojure.lang.Keyword.intern("hyperlink.type", "card-state"))),
				((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern("hyperlink", "type"), clojure.lang.Keyword.intern("hyperlink.type", "game-object-view"), clojure.lang.Keyword.intern(null, "game-object-id"), clojure.lang.Keyword.intern("game-object-view", "base-score-view"), clojure.lang.Keyword.intern(null, "active"), Magic.Constants.False)),
				((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern("hyperlink", "type"), clojure.lang.Keyword.intern("hyperlink.type", "game-object-view"), clojure.lang.Keyword.intern(null, "game-object-id"), clojure.lang.Keyword.intern("game-object-view", "final-score-view"), clojure.lang.Keyword.intern(null, "active"), Magic.Constants.False))));
			((clojure.lang.Var)temp1).setMeta((clojure.lang.IPersistentMap)((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern(null, "source-span"), ((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern(null, "start-line"), 315, clojure.lang.Keyword.intern(null, "start-column"), 2, clojure.lang.Keyword.intern(null, "end-line"), 391, clojure.lang.Keyword.intern(null, "end-column"), 29)), clojure.lang.Keyword.intern(null, "column"), 2, clojure.lang.Keyword.intern(null, "line"), 315, clojure.lang.Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_perform.clj")));
		}
	}
}
