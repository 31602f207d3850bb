/// <summary>
/// A fast accessor for a Match's meta-game field. It hands back the field when the target's class
/// is identical to the captured record class. Any other target gets the thunk itself back, which
/// signals a miss to the keyword lookup site.
/// </summary>
public sealed class MetaGameLookupThunk : clojure.lang.IObj, clojure.lang.ILookupThunk {
    private readonly object gclass;
    private readonly clojure.lang.IPersistentMap metadata;
    public MetaGameLookupThunk(object recordClass) {
        gclass = recordClass;
    }
    public MetaGameLookupThunk(clojure.lang.IPersistentMap metadata, object recordClass) : this(recordClass) {
        this.metadata = metadata;
    }
    public object @get(object target) {
        return clojure.lang.Util.identical(((clojure.lang.IFn)norsavel.meta_game.tournament.Match.ClassVar.getRawRoot()).invoke(target), gclass) ? ((norsavel.meta_game.tournament.Match)target).MetaGame : this;
    }
    public clojure.lang.IObj withMeta(clojure.lang.IPersistentMap meta) {
        return new MetaGameLookupThunk(meta, gclass);
    }
    public clojure.lang.IPersistentMap meta() {
        return metadata;
    }
}
