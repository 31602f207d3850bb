/*
 * Fast-path keyword lookup for the properties field. get returns the field only when the target's
 * class is identical to the class captured at creation; otherwise it returns the thunk itself,
 * which the lookup site treats as a miss.
 */
using clojure.lang;
using norsavel.big_two_api;

public sealed class PropertiesLookupThunk : ILookupThunk, IObj
{
    private readonly IPersistentMap __meta;

    readonly object gclass;

    public PropertiesLookupThunk(object tag)
    {
        gclass = tag;
    }

    public PropertiesLookupThunk(IPersistentMap meta, object tag)
        : this(tag)
    {
        __meta = meta;
    }

    public object get(object target)
    {
        return Util.identical(((IFn)BTGame.ClassFn.getRawRoot()).invoke(target), gclass) ? ((BTGame)target).properties : this;
    }

    public IObj withMeta(IPersistentMap meta)
    {
        return new PropertiesLookupThunk(meta, gclass);
    }

    public IPersistentMap meta()
    {
        return __meta;
    }
}
