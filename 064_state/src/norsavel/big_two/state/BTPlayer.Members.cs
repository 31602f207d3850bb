namespace norsavel.big_two.state {

public partial class BTPlayer {
    /// <summary>
    /// Removing a declared field cannot keep the record shape, so it becomes a plain map that keeps
    /// the metadata; any other key is dropped from __extmap.
    /// </summary>
    public global::clojure.lang.IPersistentMap without(object key) {
        object isField = ((global::clojure.lang.IFn)(ContainsVar.getRawRoot())).invoke(global::clojure.lang.RT.set(new object[] {CombiKey, PenaltyCardKey, PenaltySingleKey}), key);
        return (global::clojure.lang.IPersistentMap)(global::clojure.lang.RT.booleanCast(isField) ? ((global::clojure.lang.IFn)(DissocVar.getRawRoot())).invoke(((global::clojure.lang.IFn)(WithMetaVar.getRawRoot())).invoke(((global::clojure.lang.IFn)(IntoVar.getRawRoot())).invoke(global::clojure.lang.PersistentArrayMap.EMPTY, this), this.__meta), key) : new global::norsavel.big_two.state.BTPlayer(this.combi, this.PenaltySingle, this.PenaltyCard, this.__meta, ((global::clojure.lang.IFn)(NotEmptyVar.getRawRoot())).invoke(((global::clojure.lang.IFn)(DissocVar.getRawRoot())).invoke(this.__extmap, key))));
    }

    /// <summary>
    /// The declared fields as a plain map, each value through norsavel.big-two.utils/datafy.
    /// </summary>
    public object datafy() {
        global::clojure.lang.IFn datafy = (global::clojure.lang.IFn)(DatafyVar.getRawRoot());
        return global::clojure.lang.RT.mapUniqueKeys(CombiKey, datafy.invoke(this.combi), PenaltySingleKey, datafy.invoke(this.PenaltySingle), PenaltyCardKey, datafy.invoke(this.PenaltyCard));
    }
}
}
