/*
 * Keyword-lookup helper that CardsType.getLookupThunk hands out for :type-name. get reads the
 * target's TypeName field only when the target's class is identical to the captured class.
 * Otherwise it returns the thunk itself as a miss signal. withMeta makes a copy that carries new
 * metadata.
 */
using clojure.lang;
using nornerio.eqw.core;

public sealed class RequireCntLookupThunk : IObj, ILookupThunk
{
    
    private readonly object gclass;
    
    private readonly IPersistentMap __meta;

    public RequireCntLookupThunk(object gclass)
    {
        this.gclass = gclass;
    }
    
    public RequireCntLookupThunk(IPersistentMap __meta, object gclass)
         : 
            this(gclass)
    {
        this.__meta = __meta;
    }
    
    public object get(object target)
    {
        if (Util.identical(((IFn)CardsType.ClassVar.getRawRoot()).invoke(target), this.gclass))
        {
            // Reads TypeName, which is the field of the :type-name keyword this thunk is issued
            // for.
            return ((CardsType)target).TypeName;
        }
        else
        {
            return this;
        }
    }
    
    public IObj withMeta(IPersistentMap __meta)
    {
        return new RequireCntLookupThunk(__meta, this.gclass);
    }
    
    public IPersistentMap meta()
    {
        return this.__meta;
    }
}
