/*
 * Defines mk-setup-next-game, which builds the next sub-game from the previous one. It reads the
 * last sub-game's properties and player count, moves the start position through turn-start-pos
 * using the given next_pos_fn, then passes the result to setup-game. The mk-setup-next methods in
 * core_expr_14 to 16 partially apply it with a position function, which leaves a one-argument
 * function of the last sub-game.
 */
using System;
using clojure.lang;
using System.Collections.Generic;
using System.Collections.Concurrent;

namespace norsavel.meta_game {
    public static class core_expr_13 {
        public static void eval() {
            Var setup_next_game_var = RT.var("norsavel.meta-game.core", "mk-setup-next-game");
            // The root must be in place before any mk-setup-next method runs, because those
            // methods read this root when they are invoked.
            setup_next_game_var.bindRoot(new MkSetupNextGame());
            setup_next_game_var.setMeta(((APersistentMap)RT.mapUniqueKeys(new object[] { Keyword.intern((string)null, "arglists"), PersistentList.create((System.Collections.IList)new object[] { ((APersistentVector)RT.vector(new object[] { Symbol.intern((string)null, "next-pos-fn"), Symbol.intern((string)null, "last-sub-game") }))}), Keyword.intern((string)null, "source-span"), ((APersistentMap)RT.mapUniqueKeys(new object[] { Keyword.intern((string)null, "start-line"), 117, Keyword.intern((string)null, "start-column"), 2, Keyword.intern((string)null, "end-line"), 122, Keyword.intern((string)null, "end-column"), 27 }
            )), Keyword.intern((string)null, "column"), 2, Keyword.intern((string)null, "line"), 117, Keyword.intern((string)null, "file"), @"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/norsavel/meta-game-master/src/norsavel/meta_game/core.cljc"})));
        }
    }
}

/// <summary>
/// Two-argument function, taking the position function first and then the last sub-game, so that
/// partial can fix the first argument.
/// </summary>
public class MkSetupNextGame : AFunction {
    internal static readonly Var SetupGameVar = RT.var("norsavel.game-protocols.game", "setup-game");
    internal static readonly Var PlayerCountVar = RT.var("norsavel.game-protocols.game", "-player-count");
    internal static readonly Var TurnStartPosVar = RT.var("norsavel.meta-game.core", "turn-start-pos");
    internal static readonly Var PropertiesVar = RT.var("norsavel.game-protocols.game", "-properties");

    public override Object invoke(Object next_pos_fn, Object last_sub_game) {
        // The player count comes from the finished sub-game, so the next game is set up for the
        // same number of players.
        Object player_count = ((IFn)PlayerCountVar.getRawRoot()).invoke(last_sub_game);
        // The steps run in a fixed order: the previous properties are read, turn-start-pos updates
        // the start position, and setup-game builds the new game from that map.
        return ((IFn)SetupGameVar.getRawRoot()).invoke((((IFn)TurnStartPosVar.getRawRoot()).invoke((((IFn)PropertiesVar.getRawRoot()).invoke(last_sub_game)), player_count, next_pos_fn)));
    }

    public override bool HasArity(int arity) {
        {
            if (arity != 2) {
                return false;
            }
            return true;
        }
    }
}
