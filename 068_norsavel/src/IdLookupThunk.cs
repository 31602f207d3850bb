/// <summary>
/// A fast accessor for a Match's id field. get returns the field only when the target's class is
/// identical to the class captured at creation. Otherwise it returns the thunk itself, which the
/// lookup protocol treats as a miss.
/// </summary>
public sealed class IdLookupThunk : clojure.lang.IObj, clojure.lang.ILookupThunk {
    private readonly object gclass;
    private readonly clojure.lang.IPersistentMap metadata;
    public IdLookupThunk(object recordClass) {
        gclass = recordClass;
    }
    public IdLookupThunk(clojure.lang.IPersistentMap metadata, object recordClass) : this(recordClass) {
        this.metadata = metadata;
    }
    public object @get(object target) {
        return clojure.lang.Util.identical(((clojure.lang.IFn)norsavel.meta_game.tournament.Match.ClassVar.getRawRoot()).invoke(target), gclass) ? ((norsavel.meta_game.tournament.Match)target).Id : this;
    }
    public clojure.lang.IObj withMeta(clojure.lang.IPersistentMap meta) {
        return new IdLookupThunk(meta, gclass);
    }
    public clojure.lang.IPersistentMap meta() {
        return metadata;
    }
}
