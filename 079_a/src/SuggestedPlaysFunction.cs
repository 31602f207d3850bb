/*
 * Suggests one play for the player at :pos and returns its cards as a vector. invoke accepts
 * either a map or a seq of alternating keys and values holding :state and :pos. When the table
 * holds cards, or the table is empty and nnext-only-single? is truthy, it picks from
 * possible-plays-combi, preferring a five-card play, then a pair, then the first play. Otherwise
 * it takes the last of hands-single-plays for that player's hand. Collaborators are read through
 * var roots at call time, so their namespaces must already be loaded and bound.
 */
using Clojure = clojure.lang;

public class PairPredicate : Clojure.AFunction, Magic.Function<bool, object> {
    
    internal static Clojure.Keyword CardsKeyword = Clojure.Keyword.intern(null, "cards");

    internal static Clojure.Var EqualsVar = Clojure.RT.var("clojure.core", "=");

    internal static Clojure.Var CountVar = Clojure.RT.var("clojure.core", "count");

    /// <summary>
    /// This is the same check as the five-card test but for exactly two cards; a missing :cards
    /// counts as 0 and fails.
    /// </summary>
    public bool invokeTyped(object i) {
        return 2L == Clojure.RT.count(CardsKeyword.invoke(i));
    }

    public override object invoke(object i) {
        return invokeTyped(i) ? (object)(Magic.Constants.True) : (object)(Magic.Constants.False);
    }

    public override bool HasArity(int i) {
        switch (i) {
            case 1: {
                return true;
            }
        }
        return false;
    }
}

public class SuggestedPlaysFunction : Clojure.AFunction {
    
    internal static Clojure.Keyword PosKeyword = Clojure.Keyword.intern(null, "pos");

    internal static Clojure.Keyword StateKeyword = Clojure.Keyword.intern(null, "state");

    internal static Clojure.Keyword CardsKeyword = Clojure.Keyword.intern(null, "cards");

    internal static Clojure.Var HandOfVar = Clojure.RT.var("norsavel.big-two.state", "-hand-of");

    internal static Clojure.Var EqualsVar = Clojure.RT.var("clojure.core", "=");

    internal static Clojure.Var HandsSinglePlaysVar = Clojure.RT.var("norsavel.big-two.combination", "hands-single-plays");

    internal static Clojure.Var LastVar = Clojure.RT.var("clojure.core", "last");

    internal static Clojure.Var CountVar = Clojure.RT.var("clojure.core", "count");

    internal static Clojure.Var NotVar = Clojure.RT.var("clojure.core", "not");

    internal static Clojure.Var VecVar = Clojure.RT.var("clojure.core", "vec");

    internal static Clojure.Var FilterVar = Clojure.RT.var("clojure.core", "filter");

    internal static Clojure.Var EmptyCombiVar = Clojure.RT.var("norsavel.big-two.combination", "empty-combi?");

    internal static Clojure.Var SeqPredVar = Clojure.RT.var("clojure.core", "seq?");

    internal static Clojure.Var PossiblePlaysCombiVar = Clojure.RT.var("norsavel.big-two", "possible-plays-combi");

    internal static Clojure.Var NnextOnlySingleVar = Clojure.RT.var("norsavel.big-two.state", "nnext-only-single?");

    internal static Clojure.Var FirstVar = Clojure.RT.var("clojure.core", "first");

    internal static Clojure.Var SeqVar = Clojure.RT.var("clojure.core", "seq");

    internal static Clojure.Var OnTableVar = Clojure.RT.var("norsavel.big-two.state", "-on-table");

    public override object invoke(object options) {
        // A seq argument is turned into a hash map from its alternating keys and values, e.g.
        // (:state s :pos 2) becomes {:state s, :pos 2}; any other value is used as the map
        // directly.
        object argMap = Clojure.RT.booleanCast(((Clojure.IFn)SeqPredVar.getRawRoot()).invoke(options)) ? (object)Clojure.PersistentHashMap.create((Clojure.ISeq)((Clojure.IFn)SeqVar.getRawRoot()).invoke((Clojure.ISeq)options)) : options;
        object state = Clojure.RT.get(argMap, StateKeyword);
        object pos = Clojure.RT.get(argMap, PosKeyword);
        object tableEmpty = ((Clojure.IFn)EmptyCombiVar.getRawRoot()).invoke(((Clojure.IFn)OnTableVar.getRawRoot()).invoke(state));
        object playLastSingle;
        // When the table is not empty, playLastSingle reuses that falsy result, so only an empty
        // table can make it true.
        if (!Clojure.RT.booleanCast(tableEmpty)) {
            playLastSingle = tableEmpty;
        } else {
            object nextOnlySingle = ((Clojure.IFn)NnextOnlySingleVar.getRawRoot()).invoke(state);
            // With an empty table, the single-card route is taken only when nnext-only-single? is
            // falsy.
            playLastSingle = !Clojure.RT.booleanCast(nextOnlySingle) ? (object)Magic.Constants.True : (object)Magic.Constants.False;
        }
        if (!Clojure.RT.booleanCast(playLastSingle)) {
            object plays = ((Clojure.IFn)PossiblePlaysCombiVar.getRawRoot()).invoke(state, pos, (object)Magic.Constants.True);
            // first takes the earliest five-card play in the order possible-plays-combi returns.
            // For example, plays with 1, 2, 5 and 2 cards pick the third; plays with 1, 2 and 2
            // cards fall back to the second; plays made only of singles pick the first.
            object play = ((Clojure.IFn)FirstVar.getRawRoot()).invoke(((Clojure.IFn)FilterVar.getRawRoot()).invoke(new FiveCardsPredicate(), plays));
            if (!Clojure.RT.booleanCast(play)) {
                object pair = ((Clojure.IFn)FirstVar.getRawRoot()).invoke(((Clojure.IFn)FilterVar.getRawRoot()).invoke(new PairPredicate(), plays));
                play = Clojure.RT.booleanCast(pair) ? pair : ((Clojure.IFn)FirstVar.getRawRoot()).invoke(plays);
            }
            // If plays is empty, play is nil, :cards of nil is nil, and vec then gives an empty
            // vector.
            return ((Clojure.IFn)VecVar.getRawRoot()).invoke(CardsKeyword.invoke(play));
        }
        // Takes the last single play built from the player's own hand, in the order
        // hands-single-plays returns them.
        return ((Clojure.IFn)VecVar.getRawRoot()).invoke(CardsKeyword.invoke(((Clojure.IFn)LastVar.getRawRoot()).invoke(((Clojure.IFn)HandsSinglePlaysVar.getRawRoot()).invoke(((Clojure.IFn)HandOfVar.getRawRoot()).invoke(state, pos)))));
    }

    public override bool HasArity(int i) {
        switch (i) {
            case 1: {
                return true;
            }
        }
        return false;
    }
}
