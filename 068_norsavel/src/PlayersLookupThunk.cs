/// <summary>
/// A fast accessor for a Match's players field. When the target's class is identical to the record
/// class it was built for, the field comes back; for any other target the thunk returns itself so
/// the lookup site knows it missed.
/// </summary>
public sealed class PlayersLookupThunk : clojure.lang.IObj, clojure.lang.ILookupThunk {
    private readonly object gclass;
    private readonly clojure.lang.IPersistentMap metadata;
    public PlayersLookupThunk(object recordClass) {
        gclass = recordClass;
    }
    public PlayersLookupThunk(clojure.lang.IPersistentMap metadata, object recordClass) : this(recordClass) {
        this.metadata = metadata;
    }
    public object @get(object target) {
        return clojure.lang.Util.identical(((clojure.lang.IFn)norsavel.meta_game.tournament.Match.ClassVar.getRawRoot()).invoke(target), gclass) ? ((norsavel.meta_game.tournament.Match)target).players : this;
    }
    public clojure.lang.IObj withMeta(clojure.lang.IPersistentMap meta) {
        return new PlayersLookupThunk(meta, gclass);
    }
    public clojure.lang.IPersistentMap meta() {
        return metadata;
    }
}
