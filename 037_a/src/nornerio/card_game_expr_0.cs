/*
 * Defines update-type->store-key as a fixed map from update types to the keyword naming where each
 * update is kept. The update types are plain keywords or ones namespaced under op-id, invalid-op
 * or nornerio.card-game. Several types share one store key, and two types map to nil. A caller
 * using get therefore cannot tell those two from a type missing from the map, but contains? can.
 * Each run of eval replaces the var's root with a new map.
 */
namespace nornerio
{
    public static class card_game_expr_0
    {
        public static void eval()
        {
            // RT.var interns the var in nornerio.card-game if it does not exist yet, so the bind
            // below works on first load.
            global::clojure.lang.Var f = global::clojure.lang.RT.var("nornerio.card-game", "update-type->store-key");
            // Traced examples: :op-id/game-ops maps to :game-operation, and
            // :op-id/game-money-changes maps to :game-money-change. Both :op-id/in-games and
            // :invalid-op/invalid-queue map to :in-game, the key the invalid-queue method writes.
            // :nornerio.card-game/game-latest-managed and game-latest-ready map to :managed and
            // :ready, the same store keys as the plain :managed and :ready types.
            // :op-id/game-latest and :op-id/advance-game map to nil. mapUniqueKeys expects
            // distinct keys, so a new entry must not repeat an existing key.
            f.bindRoot((global::clojure.lang.APersistentMap)global::clojure.lang.RT.mapUniqueKeys(
                global::clojure.lang.Keyword.intern((global::System.String)null,"ready"), global::clojure.lang.Keyword.intern((global::System.String)null,"ready"),
                global::clojure.lang.Keyword.intern((global::System.String)null,"game-money-change"), global::clojure.lang.Keyword.intern((global::System.String)null,"game-money-change"),
                global::clojure.lang.Keyword.intern("invalid-op","game-latest"), global::clojure.lang.Keyword.intern((global::System.String)null,"invalid-game-latest"),
                global::clojure.lang.Keyword.intern("op-id","in-games"), global::clojure.lang.Keyword.intern((global::System.String)null,"in-game"),
                global::clojure.lang.Keyword.intern("op-id","advance-game"), null,
                global::clojure.lang.Keyword.intern("nornerio.card-game","game-latest-managed"), global::clojure.lang.Keyword.intern((global::System.String)null,"managed"),
                global::clojure.lang.Keyword.intern("nornerio.card-game","game-latest-ready"), global::clojure.lang.Keyword.intern((global::System.String)null,"ready"),
                global::clojure.lang.Keyword.intern("op-id","game-ops"), global::clojure.lang.Keyword.intern((global::System.String)null,"game-operation"),
                global::clojure.lang.Keyword.intern("op-id","game-money-changes"), global::clojure.lang.Keyword.intern((global::System.String)null,"game-money-change"),
                global::clojure.lang.Keyword.intern((global::System.String)null,"queue-succ"), global::clojure.lang.Keyword.intern((global::System.String)null,"queue-succ"),
                global::clojure.lang.Keyword.intern((global::System.String)null,"countdown"), global::clojure.lang.Keyword.intern((global::System.String)null,"countdown"),
                global::clojure.lang.Keyword.intern("op-id","game-latest"), null,
                global::clojure.lang.Keyword.intern((global::System.String)null,"game-operation"), global::clojure.lang.Keyword.intern((global::System.String)null,"game-operation"),
                global::clojure.lang.Keyword.intern("invalid-op","ready"), global::clojure.lang.Keyword.intern((global::System.String)null,"invalid-ready"),
                global::clojure.lang.Keyword.intern((global::System.String)null,"managed"), global::clojure.lang.Keyword.intern((global::System.String)null,"managed"),
                global::clojure.lang.Keyword.intern((global::System.String)null,"game-start"), global::clojure.lang.Keyword.intern((global::System.String)null,"game-start"),
                global::clojure.lang.Keyword.intern("invalid-op","invalid-queue"), global::clojure.lang.Keyword.intern((global::System.String)null,"in-game"),
                global::clojure.lang.Keyword.intern("invalid-op","game-ops"), global::clojure.lang.Keyword.intern((global::System.String)null,"invalid-game-ops"),
                global::clojure.lang.Keyword.intern((global::System.String)null,"game-no-start"), global::clojure.lang.Keyword.intern((global::System.String)null,"game-no-start")));
            // Attaches line and column metadata to the var; lookups in the map are not affected.
            f.setMeta((global::clojure.lang.IPersistentMap)(global::clojure.lang.APersistentMap)global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern((global::System.String)null,"source-span"),global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern((global::System.String)null,"start-line"),(global::System.Object)38,global::clojure.lang.Keyword.intern((global::System.String)null,"start-column"),(global::System.Object)2,global::clojure.lang.Keyword.intern((global::System.String)null,"end-line"),(global::System.Object)60,global::clojure.lang.Keyword.intern((global::System.String)null,"end-column"),(global::System.Object)46),global::clojure.lang.Keyword.intern((global::System.String)null,"column"),(global::System.Object)2,global::clojure.lang.Keyword.intern((global::System.String)null,"line"),(global::System.Object)38,global::clojure.lang.Keyword.intern((global::System.String)null,"file"),@"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/card-game-master/src/nornerio/card_game.clj"));
        }
    }
}
