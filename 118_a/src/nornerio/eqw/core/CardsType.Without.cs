using clojure.lang;

namespace nornerio.eqw.core
{
    public partial class CardsType
    {
        public IPersistentMap without(object key)
        {
            // Removing a field cannot keep the record shape, so it becomes a plain map that keeps
            // the metadata; any other key is dropped from the extension map.
            object isField = ((IFn) ContainsVar.getRawRoot()).invoke((IPersistentSet) RT.set(PredKey, RequireCntKey, TypeNameKey), key);
            return (IPersistentMap) (RT.booleanCast(isField) ? ((IFn) DissocVar.getRawRoot()).invoke(((IFn) WithMetaVar.getRawRoot()).invoke(((IFn) IntoVar.getRawRoot()).invoke(PersistentArrayMap.EMPTY, this), this.__meta), key) : new CardsType(RequireCnt, TypeName, pred, this.__meta, ((IFn) NotEmptyVar.getRawRoot()).invoke(((IFn) DissocVar.getRawRoot()).invoke(this.__extmap, key))));
        }
    }
}
