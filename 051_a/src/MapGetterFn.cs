/*
 * Looks up its argument as a key in the Map field with RT.get, so a missing key yields nil; setup
 * uses it to read hands by seat.
 */
using Magic;
using clojure.lang;


public class MapGetterFn : AFunction
{
    internal object Map;

    public MapGetterFn()
    {
    }

    public override object invoke(object i)
    {
        return RT.get(Map, i);
    }

    public override bool HasArity(int i)
    {
        if (i != 1)
        {
            return false;
        }
        return true;
    }
}
