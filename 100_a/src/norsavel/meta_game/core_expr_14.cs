/*
 * Registers a :random method on the mk-setup-next multimethod. The method ignores the previous
 * start position and picks a random one for the next sub-game.
 */
using System;
using clojure.lang;
using System.Collections.Concurrent;

namespace norsavel.meta_game {
    public static class core_expr_14 {
        /// <summary>
        /// The cast fails unless the var already holds a MultiFn, so core_expr_6's eval must run
        /// before this one.
        /// </summary>
        public static void eval() {
            ((MultiFn)RT.var("norsavel.meta-game.core", "mk-setup-next").getRawRoot()).addMethod(Keyword.intern((string)null, "random"), new RandomSetupNext());
        }
    }
}

/// <summary>
/// Position function that ignores n, the previous position, and returns (rand-int count). With 4
/// players the result is an integer from 0 to 3.
/// </summary>
public class RandomIndex : AFunction {
    internal static readonly Var RandIntVar = RT.var("clojure.core", "rand-int");

    public override Object invoke(Object n, Object count) {
        return ((IFn)RandIntVar.getRawRoot()).invoke(count);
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

/// <summary>
/// Method body for :random. It ignores match and returns mk-setup-next-game partially applied to a
/// new RandomIndex carrying source metadata.
/// </summary>
public class RandomSetupNext : AFunction {
    internal static readonly Keyword StartLineKey = Keyword.intern((string)null, "start-line");
    internal static readonly Keyword SourceSpanKey = Keyword.intern((string)null, "source-span");
    internal static readonly Keyword EndColumnKey = Keyword.intern((string)null, "end-column");
    internal static readonly Keyword ColumnKey = Keyword.intern((string)null, "column");
    internal static readonly Keyword LineKey = Keyword.intern((string)null, "line");
    internal static readonly Keyword EndLineKey = Keyword.intern((string)null, "end-line");
    internal static readonly Keyword StartColumnKey = Keyword.intern((string)null, "start-column");
    internal static readonly Var MkSetupNextGameVar = RT.var("norsavel.meta-game.core", "mk-setup-next-game");
    internal static readonly Var PartialVar = RT.var("clojure.core", "partial");

    public override Object invoke(Object match) {
        // mk-setup-next-game's root is read at this call, so a returned partial keeps that
        // function even if the var is rebound later. The partial takes one argument, the last
        // sub-game.
        return ((IFn)PartialVar.getRawRoot()).invoke(MkSetupNextGameVar.getRawRoot(), ((IObj)new RandomIndex()).withMeta((APersistentMap)RT.mapUniqueKeys(new object[] { LineKey, 126, ColumnKey, 32, SourceSpanKey, ((APersistentMap)RT.mapUniqueKeys(new object[] { StartLineKey, 126, StartColumnKey, 32, EndLineKey, 126, EndColumnKey, 85 }
        ))})));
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
