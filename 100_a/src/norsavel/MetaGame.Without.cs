using clojure.lang;

namespace norsavel.meta_game.core
{
  public partial class MetaGame
  {
    public IPersistentMap without(object key)
    {
      // Removing a field cannot keep the record shape, so it becomes a plain map that keeps the
      // metadata; any other key is dropped from the extension map.
      object isField = ((IFn)ContainsVar.getRawRoot()).invoke(RT.set(KeywordSubGame, KeywordProperties, KeywordHistory), key);
      return (IPersistentMap)(RT.booleanCast(isField) ? ((IFn)DissocVar.getRawRoot()).invoke(((IFn)WithMetaVar.getRawRoot()).invoke(((IFn)IntoVar.getRawRoot()).invoke(PersistentArrayMap.EMPTY, this), __meta), key) : new MetaGame(SubGame, properties, history, __meta, ((IFn)NotEmptyVar.getRawRoot()).invoke(((IFn)DissocVar.getRawRoot()).invoke(__extmap, key))));
    }
  }
}
