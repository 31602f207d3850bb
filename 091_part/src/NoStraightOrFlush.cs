/*
 * Predicate of one argument that returns true only when neither the var straights nor the var
 * flushes gives anything for it. It joins both results with concat and tests them with empty?.
 * StraightFlushCandidates uses it to filter.
 */
using clojure.lang;

public class NoStraightOrFlush : AFunction
{
    internal static Var Straights;

    internal static Var Flushes;

    internal static Var Concat;

    internal static Var IsEmpty;

    static NoStraightOrFlush()
    {
        Straights = RT.var("norsavel.poker-utils.combination", "straights");
        Flushes = RT.var("norsavel.poker-utils.combination", "flushes");
        Concat = RT.var("clojure.core", "concat");
        IsEmpty = RT.var("clojure.core", "empty?");
    }

    public override object invoke(object f)
    {
        // straights is called before flushes, and both run even when the first result is
        // non-empty, because C# evaluates the arguments before concat sees them.
        return ((IFn)IsEmpty.getRawRoot()).invoke(((IFn)Concat.getRawRoot()).invoke(((IFn)Straights.getRawRoot()).invoke(f), ((IFn)Flushes.getRawRoot()).invoke(f)));
    }

    public override bool HasArity(int f)
    {
        if (f != 1)
        {
            return false;
        }
        return true;
    }
}
