/*
 * Gives the Match record its map behaviour for key removal, sequencing and enumeration. id,
 * players and meta-game are the fixed fields, and every other key lives in __extmap. seq and the
 * enumerator both list the fixed fields first, in the order id, players, meta-game, and then the
 * extension entries.
 */
namespace norsavel.meta_game.tournament {
    public partial class Match {
        public clojure.lang.IPersistentMap without(object key) {
            // Removing a field cannot keep the record shape, so it becomes a plain map that keeps
            // the metadata; any other key is dropped from the extension map.
            object isField = ((clojure.lang.IFn)ContainsVar.getRawRoot()).invoke(clojure.lang.RT.set(IdKey, MetaGameKey, PlayersKey), key);
            // Either branch returns a new map and leaves this record as it was; the metadata in
            // __meta carries over in both.
            return (clojure.lang.IPersistentMap)(clojure.lang.RT.booleanCast(isField) ? ((clojure.lang.IFn)DissocVar.getRawRoot()).invoke(((clojure.lang.IFn)WithMetaVar.getRawRoot()).invoke(((clojure.lang.IFn)IntoVar.getRawRoot()).invoke(clojure.lang.PersistentArrayMap.EMPTY, this), __meta), key) : new Match(Id, players, MetaGame, __meta, ((clojure.lang.IFn)NotEmptyVar.getRawRoot()).invoke(((clojure.lang.IFn)DissocVar.getRawRoot()).invoke(__extmap, key))));
        }
        public clojure.lang.ISeq seq() {
            return (clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke(((clojure.lang.IFn)ConcatVar.getRawRoot()).invoke(clojure.lang.RT.vector(clojure.lang.MapEntry.create(IdKey, Id), clojure.lang.MapEntry.create(PlayersKey, players), clojure.lang.MapEntry.create(MetaGameKey, MetaGame)), __extmap));
        }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            // The key vector here must keep the same order as the entries in seq, so both views
            // list fields alike.
            return new clojure.lang.RecordEnumerable(this, clojure.lang.RT.vector(IdKey, PlayersKey, MetaGameKey), clojure.lang.RT.iter(__extmap)).GetEnumerator();
        }
    }
}
