/*
 * Registers :winner-first on mk-setup-next. The method ignores its argument and returns a new
 * DefaultSetupNext with source metadata attached, so each call yields a separate function object.
 */
using System;
using clojure.lang;
using System.Collections.Concurrent;

namespace norsavel.meta_game {
    public static class core_expr_7 {
        public static void eval() {
            ((MultiFn)RT.var("norsavel.meta-game.core", "mk-setup-next").getRawRoot()).addMethod(Keyword.intern((string)null, "winner-first"), new WinnerFirstSetup());
        }
    }
}

/// <summary>
/// invokeTyped holds the logic with a typed IObj result, and invoke forwards to it so that MultiFn
/// calls reach the same code.
/// </summary>
public class WinnerFirstSetup : AFunction, Magic.Function<IObj, Object> {
    internal static readonly Keyword StartLineKey = Keyword.intern((string)null, "start-line");
    internal static readonly Keyword SourceSpanKey = Keyword.intern((string)null, "source-span");
    internal static readonly Keyword EndColumnKey = Keyword.intern((string)null, "end-column");
    internal static readonly Keyword ColumnKey = Keyword.intern((string)null, "column");
    internal static readonly Keyword LineKey = Keyword.intern((string)null, "line");
    internal static readonly Keyword EndLineKey = Keyword.intern((string)null, "end-line");
    internal static readonly Keyword StartColumnKey = Keyword.intern((string)null, "start-column");

    public virtual IObj invokeTyped(Object game) {
        // withMeta returns a copy carrying the metadata, and that copy is what callers receive.
        return ((IObj)new DefaultSetupNext()).withMeta((APersistentMap)RT.mapUniqueKeys(new object[] { LineKey, 72, ColumnKey, 4, SourceSpanKey, ((APersistentMap)RT.mapUniqueKeys(new object[] { StartLineKey, 72, StartColumnKey, 4, EndLineKey, 77, EndColumnKey, 37 }
        ))}));
    }

    public override Object invoke(Object game) {
        return invokeTyped(game);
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
