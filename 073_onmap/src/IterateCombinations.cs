/*
 * Produces an endless lazy sequence of levels. Level k holds every way to pick k items of coll in
 * source order, each paired with the items after the last pick. It starts from the single state
 * [[] coll], and each step of iterate mapcats SeqTraversal over the previous level.
 */
using clojure.lang;

public class IterateCombinations : clojure.lang.AFunction
{
    internal static Var NthVar;
    internal static Var FirstVar;
    internal static Var IterateVar;
    internal static Var NextVar;
    internal static Var SeqVar;
    internal static Var ConjVar;
    internal static Var ConsVar;
    internal static Var MapcatVar;
    
    static IterateCombinations()
    {
        NthVar = RT.var("clojure.core", "nth");
        FirstVar = RT.var("clojure.core", "first");
        IterateVar = RT.var("clojure.core", "iterate");
        NextVar = RT.var("clojure.core", "next");
        SeqVar = RT.var("clojure.core", "seq");
        ConjVar = RT.var("clojure.core", "conj");
        ConsVar = RT.var("clojure.core", "cons");
        MapcatVar = RT.var("clojure.core", "mapcat");
    }
    public IterateCombinations()
    {
    }
    public override object invoke(object coll)
    {
        IFn step = new SeqTraversal();
        IFn iterate = (IFn)IterateVar.getRawRoot();
        MapcatStep mapcatStep = new MapcatStep();
        mapcatStep.step = step;
        // Example with coll (a b c): level 1 is [[a] (b c)] [[b] (c)] [[c] nil], and level 2 is
        // [[a b] (c)] [[a c] nil] [[b c] nil]. Level 3 is [[a b c] nil], and level 4 and later are
        // empty, yet iterate never stops, so callers must use take or nth.
        return iterate.invoke((object)mapcatStep, (object)(clojure.lang.APersistentVector)(object)RT.vector(new object[]{(clojure.lang.APersistentVector)(object)RT.vector(new object[]{clojure.lang.PersistentVector.EMPTY, coll})}));
    }
    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}
