/*
 * Acts as the cached :cards keyword lookup for BTCombination. get returns the record's cards field
 * when the target's class is identical to the captured one; otherwise it returns the thunk itself,
 * which Clojure's keyword callsite treats as a miss.
 */
using clojure.lang;

public sealed class CardsLookupThunk : IObj, ILookupThunk
{
    private readonly object gclass;
    private readonly IPersistentMap metadata;

    public CardsLookupThunk(object gclass)
    {
        this.gclass = gclass;
    }

    public CardsLookupThunk(IPersistentMap metadata, object gclass)
      : this(gclass)
    {
        this.metadata = metadata;
    }

    public object get(object target)
    {
        return !Util.identical(((IFn)norsavel.big_two.combination.BTCombination.ClassVar.getRawRoot()).invoke(target), this.gclass) ? (object)this : ((norsavel.big_two.combination.BTCombination)target).cards;
    }

    public IObj withMeta(IPersistentMap meta) => (IObj)new CardsLookupThunk(meta, this.gclass);

    public IPersistentMap meta() => this.metadata;
}
