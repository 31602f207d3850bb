/// <summary>
/// Cached lookup of a MetaGame's properties field. get reads properties only when the function
/// rooted in MetaGame.ClassVar maps the target to an object identical to gclass; otherwise it
/// returns the thunk itself so the call site treats it as a miss.
/// </summary>
public sealed class PropertiesLookupThunk : clojure.lang.IObj, clojure.lang.ILookupThunk
{
private readonly object gclass;
private readonly clojure.lang.IPersistentMap metadata;
public PropertiesLookupThunk(object gclass)
{
this.gclass = gclass;
}
public PropertiesLookupThunk(clojure.lang.IPersistentMap metadata, object gclass) : this(gclass)
{
this.metadata = metadata;
}
public object
get(object target)
{
return clojure.lang.Util.identical(((clojure.lang.IFn)norsavel.meta_game.core.MetaGame.ClassVar.getRawRoot()).invoke(target), gclass) ? ((norsavel.meta_game.core.MetaGame)target).properties : this;
}
public clojure.lang.IObj
withMeta(clojure.lang.IPersistentMap metadata)
{
return new PropertiesLookupThunk(metadata, gclass);
}
public clojure.lang.IPersistentMap
meta()
{
return metadata;
}
}
