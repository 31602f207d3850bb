/*
 * Splits a fixed count of one num off an onmap. Given a num, it builds picked by adding that num n
 * times to empty-of om, then returns a vector of picked and minus of om and picked.
 */
using APersistentVector = clojure.lang.APersistentVector;
using clojure.lang;

public class SplitByNumber : clojure.lang.AFunction, Magic.Function<clojure.lang.APersistentVector, object>
{
    internal static Var MinusVar;
    internal static Var EmptyOfVar;
    internal static Var AddOnmapVar;
    internal static Var ReduceVar;
    internal static Var RepeatVar;
    
    internal object om;

    /// <summary>
    /// Used as the count for repeat. An n of 0 or less gives an empty repeat, so picked is just the
    /// empty-of result.
    /// </summary>
    internal object n;

    static SplitByNumber()
    {
        MinusVar = RT.var("norsavel.poker-utils.combination.onmap", "minus");
        EmptyOfVar = RT.var("norsavel.poker-utils.combination.onmap", "empty-of");
        AddOnmapVar = RT.var("norsavel.poker-utils.combination.onmap", "-add");
        ReduceVar = RT.var("clojure.core", "reduce");
        RepeatVar = RT.var("clojure.core", "repeat");
    }
    public SplitByNumber()
    {
    }
    public override clojure.lang.APersistentVector invokeTyped(object num)
    {
        // Example: n = 3 and num 5 give (repeat 3 5) = (5 5 5), so -add runs three times on the
        // empty-of onmap.
        object picked = ((IFn)ReduceVar.getRawRoot()).invoke(AddOnmapVar.getRawRoot(), (object)((IFn)EmptyOfVar.getRawRoot()).invoke(om), (object)((IFn)RepeatVar.getRawRoot()).invoke(n, num));
        // The pair is built eagerly, so minus runs as soon as this num is mapped.
        return (APersistentVector)(object)RT.vector(new object[]{picked, ((IFn)MinusVar.getRawRoot()).invoke(om, picked)});
    }
    public override object invoke(object num)
    {
        return invokeTyped(num);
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
