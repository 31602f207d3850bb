/// <summary>
/// Cached lookup of the SubGame field. get reads SubGame only when MetaGame.ClassVar's function
/// maps the target to an object identical to gclass; otherwise it returns the thunk itself to
/// report a miss. withMeta keeps the same gclass.
/// </summary>
public sealed class HzLookupThunk : clojure.lang.IObj, clojure.lang.ILookupThunk
{
private readonly object gclass;
private readonly clojure.lang.IPersistentMap metadata;
public HzLookupThunk(object gclass)
{
this.gclass = gclass;
}
public HzLookupThunk(clojure.lang.IPersistentMap metadata, object gclass) : this(gclass)
{
this.metadata = metadata;
}
public object
get(object target)
{
return clojure.lang.Util.identical(((clojure.lang.IFn)norsavel.meta_game.core.MetaGame.ClassVar.getRawRoot()).invoke(target), gclass) ? ((norsavel.meta_game.core.MetaGame)target).SubGame : this;
}
public clojure.lang.IObj
withMeta(clojure.lang.IPersistentMap metadata)
{
return new HzLookupThunk(metadata, gclass);
}
public clojure.lang.IPersistentMap
meta()
{
return metadata;
}
}
