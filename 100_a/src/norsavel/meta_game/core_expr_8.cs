/*
 * Registers :sub-game-suggest on mk-setup-next, whose method returns an UpgradeProgressSetup. That
 * builder takes the finished game's summary and follows :rounds, then :records, then the last
 * record's :upgrade :next-progress. It stores the result as [:rules :progress] in the game's
 * properties and calls setup-game on the updated map.
 */
using System;
using clojure.lang;
using System.Collections.Concurrent;

namespace norsavel.meta_game {
    public static class core_expr_8 {
        public static void eval() {
            ((MultiFn)RT.var("norsavel.meta-game.core", "mk-setup-next").getRawRoot()).addMethod(Keyword.intern((string)null, "sub-game-suggest"), new SubGameSuggestSetup());
        }
    }
}

/// <summary>
/// One-argument builder that carries upgrade progress from the last recorded round into the next
/// game's rules.
/// </summary>
public class UpgradeProgressSetup : AFunction {
    internal static readonly Keyword RulesKey = Keyword.intern((string)null, "rules");
    internal static readonly Keyword RecordsKey = Keyword.intern((string)null, "records");
    internal static readonly Keyword UpgradeKey = Keyword.intern((string)null, "upgrade");
    internal static readonly Keyword ProgressKey = Keyword.intern((string)null, "progress");
    internal static readonly Keyword RoundsKey = Keyword.intern((string)null, "rounds");
    internal static readonly Keyword NextProgressKey = Keyword.intern((string)null, "next-progress");
    internal static readonly Var SetupGameVar = RT.var("norsavel.game-protocols.game", "setup-game");
    internal static readonly Var LastVar = RT.var("clojure.core", "last");
    internal static readonly Var SummaryVar = RT.var("norsavel.game-protocols.game", "-summary");
    internal static readonly Var PropertiesVar = RT.var("norsavel.game-protocols.game", "-properties");
    internal static readonly Var AssocInVar = RT.var("clojure.core", "assoc-in");

    public override Object invoke(Object game) {
        Object properties = ((IFn)PropertiesVar.getRawRoot()).invoke(game);
        // Keyword lookups and last return nil for a missing key or empty records, so nil passes
        // through the chain. For example, records [{:upgrade {:next-progress 3}} {:upgrade
        // {:next-progress 5}}] yield 5.
        Object next_progress = ((IFn)NextProgressKey).invoke(((IFn)UpgradeKey).invoke(((IFn)LastVar.getRawRoot()).invoke(((IFn)RecordsKey).invoke(((IFn)RoundsKey).invoke(((IFn)SummaryVar.getRawRoot()).invoke(game))))));
        // The value is stored even when it is nil, which leaves [:rules :progress] set to nil.
        return ((IFn)SetupGameVar.getRawRoot()).invoke(((IFn)AssocInVar.getRawRoot()).invoke(properties, RT.vector(new object[] { RulesKey, ProgressKey }), next_progress));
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

/// <summary>
/// The dispatch method itself: it ignores match and returns a new UpgradeProgressSetup with source
/// metadata attached.
/// </summary>
public class SubGameSuggestSetup : AFunction, Magic.Function<IObj, Object> {
    internal static readonly Keyword StartLineKey = Keyword.intern((string)null, "start-line");
    internal static readonly Keyword SourceSpanKey = Keyword.intern((string)null, "source-span");
    internal static readonly Keyword EndColumnKey = Keyword.intern((string)null, "end-column");
    internal static readonly Keyword ColumnKey = Keyword.intern((string)null, "column");
    internal static readonly Keyword LineKey = Keyword.intern((string)null, "line");
    internal static readonly Keyword EndLineKey = Keyword.intern((string)null, "end-line");
    internal static readonly Keyword StartColumnKey = Keyword.intern((string)null, "start-column");

    public virtual IObj invokeTyped(Object match) {
        return ((IObj)new UpgradeProgressSetup()).withMeta((APersistentMap)RT.mapUniqueKeys(new object[] { LineKey, 84, ColumnKey, 4, SourceSpanKey, ((APersistentMap)RT.mapUniqueKeys(new object[] { StartLineKey, 84, StartColumnKey, 4, EndLineKey, 88, EndColumnKey, 81 }
        ))}));
    }

    public override Object invoke(Object match) {
        // MultiFn calls go through here to the typed method.
        return invokeTyped(match);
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
