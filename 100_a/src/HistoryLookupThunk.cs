/// <summary>
/// Cached lookup of a MetaGame's history field. get applies the function rooted in
/// MetaGame.ClassVar to the target and reads history only when the result is identical to gclass.
/// Otherwise it returns the thunk itself, which the ILookupThunk convention treats as a miss.
/// </summary>
public sealed class HistoryLookupThunk : clojure.lang.IObj, clojure.lang.ILookupThunk
{
private readonly object gclass;
private readonly clojure.lang.IPersistentMap metadata;
public HistoryLookupThunk(object gclass)
{
this.gclass = gclass;
}
public HistoryLookupThunk(clojure.lang.IPersistentMap metadata, object gclass) : this(gclass)
{
this.metadata = metadata;
}
public object
get(object target)
{
return clojure.lang.Util.identical(((clojure.lang.IFn)norsavel.meta_game.core.MetaGame.ClassVar.getRawRoot()).invoke(target), gclass) ? ((norsavel.meta_game.core.MetaGame)target).history : this;
}
public clojure.lang.IObj
withMeta(clojure.lang.IPersistentMap metadata)
{
return new HistoryLookupThunk(metadata, gclass);
}
public clojure.lang.IPersistentMap
meta()
{
return metadata;
}
}
