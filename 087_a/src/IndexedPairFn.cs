/*
 * Turns the zero-based index and element that map-indexed supplies into a vector of the element
 * and the index plus one, so index 2 and count 9 become [9 3]. invoke delegates to the typed form.
 */
using System;
using clojure.lang;



public class IndexedPairFn : AFunction
{

    internal static Var CoreInc;

    static IndexedPairFn()
    {
                CoreInc = RT.var("clojure.core", "inc");
    }


    public override APersistentVector invokeTyped(Object idx, Object cnt)
    {

      return ((APersistentVector)(RT.vector(cnt, ((IFn)CoreInc.getRawRoot()).invoke(idx))));
    }


    public override Object invoke(Object idx, Object cnt)
    {

      return invokeTyped(idx, cnt);
    }

    public override Boolean HasArity(int f)
    {
        switch (f)
        {
        case 2:
        return true;
        default:
            return false;
        }
    }
}
