/*
 * Defines turn-start-pos and binds its root to a TurnStartPosition, which works only on a
 * properties map and never sets up a game. It reads the current start position under [:rules
 * :start-pos], asks a caller-supplied function for the next one, and writes that back.
 * mk-setup-next-game in core_expr_13 calls it through the var on every use.
 */
using System;
using clojure.lang;
using System.Collections.Generic;
using System.Collections.Concurrent;

namespace norsavel.meta_game {
    public static class core_expr_12 {
        public static void eval() {
            Var turn_start_pos_var = RT.var("norsavel.meta-game.core", "turn-start-pos");
            // The root must be bound before any mk-setup-next-game call. MkSetupNextGame reads
            // this var's root when it is invoked, so a later rebinding takes effect on its next
            // call.
            turn_start_pos_var.bindRoot(new TurnStartPosition());
            turn_start_pos_var.setMeta(((APersistentMap)RT.mapUniqueKeys(new object[] { Keyword.intern((string)null, "arglists"), PersistentList.create((System.Collections.IList)new object[] { ((APersistentVector)RT.vector(new object[] { Symbol.intern((string)null, "properties"), Symbol.intern((string)null, "player-count"), Symbol.intern((string)null, "next-pos-fn") }))}), Keyword.intern((string)null, "doc"), "Updates the starting position for the next turn based on the given properties,\n   player count, and position function.", Keyword.intern((string)null, "source-span"), ((APersistentMap)RT.mapUniqueKeys(new object[] { Keyword.intern((string)null, "start-line"), 109, Keyword.intern((string)null, "start-column"), 2, Keyword.intern((string)null, "end-line"), 115, Keyword.intern((string)null, "end-column"), 63 }
            )), Keyword.intern((string)null, "column"), 2, Keyword.intern((string)null, "line"), 109, Keyword.intern((string)null, "file"), @"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/norsavel/meta-game-master/src/norsavel/meta_game/core.cljc"})));
        }
    }
}

/// <summary>
/// Three-argument function that returns properties with [:rules :start-pos] replaced by
/// next_pos_fn's result.
/// </summary>
public class TurnStartPosition : AFunction {
    internal static readonly Keyword RulesKey = Keyword.intern((string)null, "rules");
    internal static readonly Keyword StartPosKey = Keyword.intern((string)null, "start-pos");
    internal static readonly Var GetInVar = RT.var("clojure.core", "get-in");
    internal static readonly Var AssocInVar = RT.var("clojure.core", "assoc-in");

    public override Object invoke(Object properties, Object player_count, Object next_pos_fn) {
        // get-in's default of 0L means a missing :rules map or :start-pos key, or nil properties,
        // counts as position 0.
        Object prev_pos = ((IFn)GetInVar.getRawRoot()).invoke(properties, RT.vector(new object[] { RulesKey, StartPosKey }), 0L);
        // Any function of (previous position, player count) fits here. For example, with (fn [p n]
        // (mod (inc p) n)), start-pos 2 and 4 players give 3.
        Object next_pos = ((IFn)next_pos_fn).invoke(prev_pos, player_count);
        // assoc-in creates the :rules map if it is missing and leaves every other key in
        // properties as it was.
        return ((IFn)AssocInVar.getRawRoot()).invoke(properties, RT.vector(new object[] { RulesKey, StartPosKey }), next_pos);
    }

    public override bool HasArity(int arity) {
        {
            if (arity != 3) {
                return false;
            }
            return true;
        }
    }
}
