/*
 * Works out which actions positions may take next from a game state, and returns a map from
 * position to a vector of action keywords. NextActs reads the state through next-pos, next-act and
 * can-give-up?, and reads its :boss and :can-raise? entries. It builds the entry for the position
 * about to act, then folds RaiseAction over the can-raise? collection so every other listed
 * position gets [:raise] without overwriting that entry. Both classes keep only interned keywords
 * and Var handles in static fields, so no per-call state is shared.
 */
using System;
using Object = System.Object;

public class NextActs : clojure.lang.AFunction {
    internal static clojure.lang.Keyword StartLineKey;
    internal static clojure.lang.Keyword SourceSpanKey;
    internal static clojure.lang.Keyword RaiseKey;
    internal static clojure.lang.Keyword BossKey;
    internal static clojure.lang.Keyword CanRaiseKey;
    internal static clojure.lang.Keyword EndColumnKey;
    internal static clojure.lang.Keyword GiveUpKey;
    internal static clojure.lang.Keyword ColumnKey;
    internal static clojure.lang.Keyword LineKey;
    internal static clojure.lang.Keyword EndLineKey;
    internal static clojure.lang.Keyword StartColumnKey;
    internal static clojure.lang.Var CanGiveUpVar;
    internal static clojure.lang.Var ContainsVar;
    internal static clojure.lang.Var ReduceVar;
    internal static clojure.lang.Var AssocVar;
    internal static clojure.lang.Var SeqVar;
    internal static clojure.lang.Var NextPosVar;
    internal static clojure.lang.Var NextActVar;
    internal static clojure.lang.Var EqualsVar;
    internal static clojure.lang.Var SeqPredVar;
    internal static clojure.lang.Var ConjVar;
    /// <summary>
    /// Vars are resolved by name once, when the class is set up, but getRawRoot is read on every
    /// call, so a later redefinition of a Var's root is seen by later calls.
    /// </summary>
    static NextActs() {
        StartLineKey = clojure.lang.Keyword.intern((string)null, "start-line");
        SourceSpanKey = clojure.lang.Keyword.intern((string)null, "source-span");
        RaiseKey = clojure.lang.Keyword.intern((string)null, "raise");
        BossKey = clojure.lang.Keyword.intern((string)null, "boss");
        CanRaiseKey = clojure.lang.Keyword.intern((string)null, "can-raise?");
        EndColumnKey = clojure.lang.Keyword.intern((string)null, "end-column");
        GiveUpKey = clojure.lang.Keyword.intern((string)null, "give-up");
        ColumnKey = clojure.lang.Keyword.intern((string)null, "column");
        LineKey = clojure.lang.Keyword.intern((string)null, "line");
        EndLineKey = clojure.lang.Keyword.intern((string)null, "end-line");
        StartColumnKey = clojure.lang.Keyword.intern((string)null, "start-column");
        CanGiveUpVar = clojure.lang.RT.var("nornerio.eqw", "can-give-up?");
        ContainsVar = clojure.lang.RT.var("clojure.core", "contains?");
        ReduceVar = clojure.lang.RT.var("clojure.core", "reduce");
        AssocVar = clojure.lang.RT.var("clojure.core", "assoc");
        SeqVar = clojure.lang.RT.var("clojure.core", "seq");
        NextPosVar = clojure.lang.RT.var("nornerio.eqw", "next-pos");
        NextActVar = clojure.lang.RT.var("nornerio.eqw", "next-act");
        EqualsVar = clojure.lang.RT.var("clojure.core", "=");
        SeqPredVar = clojure.lang.RT.var("clojure.core", "seq?");
        ConjVar = clojure.lang.RT.var("clojure.core", "conj");
    }
    public NextActs() {
    }
    public override object invoke(object arg) {
        object isSeq = ((clojure.lang.IFn)SeqPredVar.getRawRoot()).invoke(arg);
        // A seq argument (keyword-argument style) becomes a hash map by taking its items as
        // alternating keys and values; any other value, such as a map or nil, is used as is.
        object state = (isSeq is bool ? (bool)isSeq : isSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)(object)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((object)(clojure.lang.ISeq)arg)) : arg;
        object canRaise = clojure.lang.RT.@get(state, (object)CanRaiseKey);
        object boss = clojure.lang.RT.@get(state, (object)BossKey);
        // next-pos, next-act and can-give-up? all receive the normalised map, not the raw
        // argument.
        object pos = ((clojure.lang.IFn)NextPosVar.getRawRoot()).invoke(state);
        object act = ((clojure.lang.IFn)NextActVar.getRawRoot()).invoke(state);
        object canGiveUp = ((clojure.lang.IFn)CanGiveUpVar.getRawRoot()).invoke(state);
        // The position's own next action always comes first in its vector; :give-up and then
        // :raise may be appended after it, in that order.
        clojure.lang.APersistentVector acts = (clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]{act});
        // Give-up is offered only when can-give-up? is truthy and the position equals :boss;
        // otherwise the falsy can-give-up? value is carried forward and nothing is added.
        object bossMayGiveUp = (canGiveUp is bool ? (bool)canGiveUp : canGiveUp != null) ? (object)((clojure.lang.IFn)EqualsVar.getRawRoot()).invoke(pos, boss) : canGiveUp;
        object withGiveUp = (bossMayGiveUp is bool ? (bool)bossMayGiveUp : bossMayGiveUp != null) ? (object)((clojure.lang.IFn)ConjVar.getRawRoot()).invoke((object)acts, (object)GiveUpKey) : acts;
        // contains? checks pos against the can-raise? collection (by key for a map or set); a nil
        // collection yields false.
        object posMayRaise = ((clojure.lang.IFn)ContainsVar.getRawRoot()).invoke(canRaise, pos);
        object allActs = (posMayRaise is bool ? (bool)posMayRaise : posMayRaise != null) ? (object)((clojure.lang.IFn)ConjVar.getRawRoot()).invoke(withGiveUp, (object)RaiseKey) : withGiveUp;
        clojure.lang.APersistentMap actsByPos = (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{pos, allActs});
        // Reduces RaiseAction over can-raise?, starting from the single-entry map, so the acting
        // position's vector is kept and each other element gets [:raise]. Example: pos 2, next-act
        // :call, boss 2, can-give-up? true and can-raise? #{0 2} give {2 [:call :give-up :raise],
        // 0 [:raise]}. RaiseAction never reads the attached metadata.
        return ((clojure.lang.IFn)ReduceVar.getRawRoot()).invoke((object)((clojure.lang.IObj)(object)new RaiseAction()).withMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{LineKey, (object)1507, ColumnKey, (object)14, SourceSpanKey, (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{StartLineKey, (object)1507, StartColumnKey, (object)14, EndLineKey, (object)1510, EndColumnKey, (object)47})})), (object)actsByPos, canRaise);
    }
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
public class RaiseAction : clojure.lang.AFunction {
    internal static clojure.lang.Keyword RaiseKey;
    internal static clojure.lang.Var ContainsVar;
    internal static clojure.lang.Var AssocVar;
    static RaiseAction() {
        RaiseKey = clojure.lang.Keyword.intern((string)null, "raise");
        ContainsVar = clojure.lang.RT.var("clojure.core", "contains?");
        AssocVar = clojure.lang.RT.var("clojure.core", "assoc");
    }
    public RaiseAction() {
    }
    /// <summary>
    /// Reducer step: a position already in the map keeps its vector, so the acting position and
    /// duplicates in can-raise? are left alone; any other position gets a fresh [:raise].
    /// </summary>
    public override object invoke(object actsByPos, object pos) {
        object present = ((clojure.lang.IFn)ContainsVar.getRawRoot()).invoke(actsByPos, pos);
        return (present is bool ? (bool)present : present != null) ? actsByPos : (object)((clojure.lang.IFn)AssocVar.getRawRoot()).invoke(actsByPos, pos, (object)(clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]{RaiseKey}));
    }
    public override bool HasArity(int arity) {
        if (arity != 2) {
            return false;
        }
        return true;
    }
}
