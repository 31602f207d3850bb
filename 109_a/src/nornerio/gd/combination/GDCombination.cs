using clojure.lang;

namespace nornerio.gd.combination {
    public partial class GDCombination {
        public IPersistentMap without(object key) {
            // Removing a field cannot keep the record shape, so it becomes a plain map that keeps
            // the metadata; any other key is dropped from the extension map.
            object isField = ((IFn) ContainsVar.getRawRoot()).invoke((IPersistentSet) RT.set(ReplaceKeyword, AsCardsKeyword, TypeKeyword, StrengthKeyword, CardsKeyword), key);
            return (IPersistentMap) (RT.booleanCast(isField) ? ((IFn) DissocVar.getRawRoot()).invoke(((IFn) WithMetaVar.getRawRoot()).invoke(((IFn) IntoVar.getRawRoot()).invoke(PersistentArrayMap.EMPTY, this), __meta), key) : new GDCombination(type, cards, AsCards, replace, strength, __meta, ((IFn) NotEmptyVar.getRawRoot()).invoke(((IFn) DissocVar.getRawRoot()).invoke(__extmap, key))));
        }
    }
}
