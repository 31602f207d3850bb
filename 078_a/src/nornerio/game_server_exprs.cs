/*
 * Publishes three vars in nornerio.data-sync.sync-source.game-server: a table of game ops, a
 * server lookup, and a sync-source map that bundles the two. The three eval methods must run in
 * order, because the last one reads the roots the first two bind.
 */
using clojure.lang;

namespace nornerio.data_sync.sync_source {
    /// <summary>
    /// (def support-op ..): the ops a game's own server answers. Each names the game by :game-id; a
    /// move and the game's operations may hold records, so they travel record-compressed.
    /// </summary>
    public static class game_server_expr_0 {
        public static void eval() {
            // Keywords are interned, so these locals are the same instances any other code gets
            // for the same names. The :pullable/with vector of each op lists the parameter keys
            // that op takes.
            Keyword opName = Keyword.intern("pullable", "op-name"), with = Keyword.intern("pullable", "with"),
                encoder = Keyword.intern(null, "body-encoder"), decoder = Keyword.intern(null, "result-decoder"),
                compressed = Keyword.intern(null, "record-compressed-clojure"), gameId = Keyword.intern(null, "game-id"), sn = Keyword.intern(null, "sn");
            // The map is keyed by :op-id/<name>. advance-game is the only op with a :body-encoder,
            // and game-money-changes, ready and managed carry no :result-decoder. mapUniqueKeys
            // builds the map without merging repeats, so no op-id may appear twice here.
            object ops = RT.mapUniqueKeys(new object[]{
                Keyword.intern("op-id", "game-ops"), RT.mapUniqueKeys(opName, Keyword.intern(null, "game-ops"), with, RT.vector(gameId, sn), decoder, compressed),
                Keyword.intern("op-id", "game-latest"), RT.mapUniqueKeys(opName, Keyword.intern(null, "game-latest"), with, RT.vector(gameId), decoder, compressed),
                Keyword.intern("op-id", "game-money-changes"), RT.mapUniqueKeys(opName, Keyword.intern(null, "game-money-changes"), with, RT.vector(gameId)),
                Keyword.intern("op-id", "advance-game"), RT.mapUniqueKeys(opName, Keyword.intern(null, "advance-game"), with, RT.vector(gameId, sn, Keyword.intern(null, "move")), encoder, compressed, decoder, compressed),
                Keyword.intern("op-id", "ready"), RT.mapUniqueKeys(opName, Keyword.intern(null, "ready"), with, RT.vector(gameId, sn)),
                Keyword.intern("op-id", "managed"), RT.mapUniqueKeys(opName, Keyword.intern(null, "managed"), with, RT.vector(gameId, Keyword.intern(null, "managed?")))});
            Var v = RT.var("nornerio.data-sync.sync-source.game-server", "support-op");
            // bindRoot replaces any earlier root, so running eval again swaps in the new table for
            // every later reader of the var.
            v.bindRoot(ops);
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "doc"), "The ops of a game's own server"));
        }
    }

    public static class game_server_expr_1 {
        public static void eval() {
            Var v = RT.var("nornerio.data-sync.sync-source.game-server", "get-server");
            // Each run of eval binds a fresh GameServerLookup instance as the root, replacing the
            // previous one.
            v.bindRoot(new GameServerLookup());
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[]{RT.vector(Symbol.intern(null, "servers"), RT.mapUniqueKeys(Keyword.intern(null, "keys"), RT.vector(Symbol.intern(null, "game-id"))))}), Keyword.intern(null, "doc"), "The server of the request's game"));
        }
    }

    /// <summary>
    /// (def sync-source ..): a game op goes to the game's server: the effect's :server-url, else the
    /// server kept for its :game-id.
    /// </summary>
    public static class game_server_expr_2 {
        public static void eval() {
            Var v = RT.var("nornerio.data-sync.sync-source.game-server", "sync-source");
            // getRawRoot copies the current roots into this map, so this must run after
            // game_server_expr_0 and game_server_expr_1. A later rebinding of either var is not
            // seen through sync-source until this eval runs again.
            v.bindRoot(RT.mapUniqueKeys(Keyword.intern(null, "support-op"), RT.var("nornerio.data-sync.sync-source.game-server", "support-op").getRawRoot(), Keyword.intern(null, "get-server"), RT.var("nornerio.data-sync.sync-source.game-server", "get-server").getRawRoot()));
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "doc"), "The sync source of a game's own server"));
        }
    }
}
