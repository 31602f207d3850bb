/*
 * Keyword-lookup helper for :pred on CardsType records, handed out by CardsType.getLookupThunk.
 * get reads the pred field only when the target's class is identical to the class captured at
 * creation. Otherwise it returns the thunk itself to signal a miss.
 */
using clojure.lang;
using nornerio.eqw.core;

public sealed class PredLookupThunk : IObj, ILookupThunk
{
    
    private readonly object gclass;
    
    private readonly IPersistentMap __meta;

    public PredLookupThunk(object gclass)
    {
        this.gclass = gclass;
    }
    
    public PredLookupThunk(IPersistentMap __meta, object gclass)
         : 
            this(gclass)
    {
        this.__meta = __meta;
    }
    
    public object get(object target)
    {
        if (Util.identical(((IFn)CardsType.ClassVar.getRawRoot()).invoke(target), this.gclass))
        {
            return ((CardsType)target).pred;
        }
        else
        {
            return this;
        }
    }
    
    /// <summary>
    /// Returns a new thunk for the same class, and the receiver keeps its own metadata.
    /// </summary>
    public IObj withMeta(IPersistentMap __meta)
    {
        return new PredLookupThunk(__meta, this.gclass);
    }
    
    public IPersistentMap meta()
    {
        return this.__meta;
    }
}
