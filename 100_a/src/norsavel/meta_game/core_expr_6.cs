/*
 * Creates the mk-setup-next multimethod and defines DefaultSetupNext, a one-argument sub-game
 * builder. The multimethod is created only if the var does not already hold one, so running this
 * again keeps the methods that core_expr_7, 8 and 14 to 16 register. Each method receives a match
 * and returns a function of the last sub-game. DefaultSetupNext picks the next start position from
 * the finished game's summary, or else from its winner, and then calls setup-game.
 */
using System;
using clojure.lang;
using System.Collections.Concurrent;

namespace norsavel.meta_game {
    public static class core_expr_6 {
        public static void eval() {
            Var setup_next_var = RT.var("norsavel.meta-game.core", "mk-setup-next");
            // The doc string is attached even when the existing multimethod is kept.
            setup_next_var.setMeta(((APersistentMap)RT.mapUniqueKeys(new object[] { Keyword.intern((string)null, "doc"), "Return f-setup-next function.\n           f-setup-next takes one arg : last-sub-game.\n           f-setup-next returns a new sub-game.", Keyword.intern((string)null, "file"), @"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/norsavel/meta-game-master/src/norsavel/meta_game/core.cljc"})));
            Var existing = setup_next_var;
            bool has_root = existing.hasRoot();
            // When there is no root, the conditional yields has_root, which is false, so the
            // multimethod is created. An existing root that is not a MultiFn is replaced as well.
            if (!(has_root ? existing.deref() is MultiFn : has_root)) {
                Var bound = RT.var("norsavel.meta-game.core", "mk-setup-next");
                // A TypeLookup instance, carrying source metadata, serves as the dispatch
                // function.
                var dispatch_fn = ((IObj)new TypeLookup()).withMeta((APersistentMap)RT.mapUniqueKeys(new object[] { Keyword.intern((string)null, "line"), 67, Keyword.intern((string)null, "column"), 12, Keyword.intern((string)null, "source-span"
                    ), ((APersistentMap)RT.mapUniqueKeys(new object[] { Keyword.intern((string)null, "start-line"), 67, Keyword.intern((string)null, "start-column"), 12, Keyword.intern((string)null, "end-line"), 67, Keyword.intern((string)null, "end-column"), 53 }
                    ))}));
                // :default is the fallback dispatch value, and dispatch values are matched through
                // clojure.core's global-hierarchy.
                bound.bindRoot(new MultiFn("mk-setup-next", (IFn)dispatch_fn, Keyword.intern((string)null, "default"), ((IRef)RT.var("clojure.core", "global-hierarchy"))));
                // The doc string and file metadata are set again on the newly bound var.
                bound.setMeta(((APersistentMap)RT.mapUniqueKeys(new object[] { Keyword.intern((string)null, "doc"), "Return f-setup-next function.\n           f-setup-next takes one arg : last-sub-game.\n           f-setup-next returns a new sub-game.", Keyword.intern((string)null, "file"), @"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/norsavel/meta-game-master/src/norsavel/meta_game/core.cljc"})));
            }
        }
    }
}

/// <summary>
/// One-argument builder for the next sub-game. WinnerFirstSetup returns a new instance of it for
/// each match.
/// </summary>
public class DefaultSetupNext : AFunction {
    internal static readonly Keyword SuggestNextKey = Keyword.intern((string)null, "suggest-next");
    internal static readonly Keyword FinalKey = Keyword.intern((string)null, "final");
    internal static readonly Keyword RulesKey = Keyword.intern((string)null, "rules");
    internal static readonly Keyword DealerPossKey = Keyword.intern((string)null, "dealer-poss");
    internal static readonly Keyword StartPosKey = Keyword.intern((string)null, "start-pos");
    internal static readonly Var SetupGameVar = RT.var("norsavel.game-protocols.game", "setup-game");
    internal static readonly Var FirstVar = RT.var("clojure.core", "first");
    internal static readonly Var WinnerVar = RT.var("norsavel.game-protocols.game", "-winner");
    internal static readonly Var SeqVar = RT.var("clojure.core", "seq");
    internal static readonly Var SummaryVar = RT.var("norsavel.game-protocols.game", "-summary");
    internal static readonly Var GetInVar = RT.var("clojure.core", "get-in");
    internal static readonly Var PropertiesVar = RT.var("norsavel.game-protocols.game", "-properties");
    internal static readonly Var AssocInVar = RT.var("clojure.core", "assoc-in");

    public override Object invoke(Object game) {
        // A missing :final, :suggest-next or :dealer-poss entry makes suggested nil.
        Object suggested = ((IFn)GetInVar.getRawRoot()).invoke(((IFn)SummaryVar.getRawRoot()).invoke(game), RT.vector(new object[] { FinalKey, SuggestNextKey, DealerPossKey }));
        // This follows Clojure truthiness: nil or false in suggested falls back to the :final
        // entry of the game's -winner. Any other value, including 0, is used as it is.
        Object start_positions = (suggested is bool ? (bool)suggested : suggested != null) ? suggested : RT.get(((IFn)WinnerVar.getRawRoot()).invoke(game), FinalKey);
        Object properties = ((IFn)PropertiesVar.getRawRoot()).invoke(game);
        // seq is non-null only for a non-empty collection, and only then is its first element
        // stored as [:rules :start-pos]. For example, [2 0] sets start-pos to 2, while nil or []
        // leaves properties unchanged.
        Object next_properties = ((ISeq)(((IFn)SeqVar.getRawRoot()).invoke(start_positions)) != null) ? ((IFn)AssocInVar.getRawRoot()).invoke(properties, RT.vector(new object[] { RulesKey, StartPosKey }), ((IFn)FirstVar.getRawRoot()).invoke(start_positions)) : properties;
        return ((IFn)SetupGameVar.getRawRoot()).invoke(next_properties);
    }

    public override bool HasArity(int arity) {
        {
            if (arity != 1) {
                return false;
            }
            return true;
        }
    }
}
