/*
 * Keyword-lookup helper that CardsType.getLookupThunk hands out for :require-cnt. get reads the
 * target's RequireCnt field only when the target's class is identical to the captured class.
 * Otherwise it returns the thunk itself to signal a miss. withMeta copies it with new metadata.
 */
using clojure.lang;
using nornerio.eqw.core;

public sealed class TypeNameLookupThunk : IObj, ILookupThunk
{
    
    private readonly object gclass;
    
    private readonly IPersistentMap __meta;

    public TypeNameLookupThunk(object gclass)
    {
        this.gclass = gclass;
    }
    
    public TypeNameLookupThunk(IPersistentMap __meta, object gclass)
         : 
            this(gclass)
    {
        this.__meta = __meta;
    }
    
    public object get(object target)
    {
        if (Util.identical(((IFn)CardsType.ClassVar.getRawRoot()).invoke(target), this.gclass))
        {
            // Reads RequireCnt, which is the field of the :require-cnt keyword this thunk is
            // issued for.
            return ((CardsType)target).RequireCnt;
        }
        else
        {
            return this;
        }
    }
    
    public IObj withMeta(IPersistentMap __meta)
    {
        return new TypeNameLookupThunk(__meta, this.gclass);
    }
    
    public IPersistentMap meta()
    {
        return this.__meta;
    }
}
