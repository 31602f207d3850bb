/// <summary>
/// Backs cards-played-cg. It takes a game state and a position and returns a generator that yields
/// one vector of cards. The candidates come from possible-plays over that player's hand and what is
/// on the table. NotBreakRulesPredicate filters them and shares the same state. The random pick
/// happens when invoke runs, so the generator it returns yields that single result.
/// </summary>
public class CardsPlayedGenerator : clojure.lang.AFunction {
    internal static clojure.lang.Keyword CardsKeyword;
    internal static clojure.lang.Var HandOfVar;
    internal static clojure.lang.Var NotVar;
    internal static clojure.lang.Var VecVar;
    internal static clojure.lang.Var FilterVar;
    internal static clojure.lang.Var ReturnSpecVar;
    internal static clojure.lang.Var PossiblePlaysVar;
    internal static clojure.lang.Var RandNthVar;
    internal static clojure.lang.Var BreakRulesVar;
    internal static clojure.lang.Var SeqVar;
    internal static clojure.lang.Var OnTableVar;
    static CardsPlayedGenerator() {
        CardsKeyword = clojure.lang.Keyword.intern(null, "cards");
        HandOfVar = clojure.lang.RT.var("norsavel.big-two.state", "-hand-of");
        NotVar = clojure.lang.RT.var("clojure.core", "not");
        VecVar = clojure.lang.RT.var("clojure.core", "vec");
        FilterVar = clojure.lang.RT.var("clojure.core", "filter");
        ReturnSpecVar = clojure.lang.RT.var("clojure.spec.gen.alpha", "return");
        PossiblePlaysVar = clojure.lang.RT.var("norsavel.big-two.combination", "possible-plays");
        RandNthVar = clojure.lang.RT.var("clojure.core", "rand-nth");
        BreakRulesVar = clojure.lang.RT.var("norsavel.big-two.state", "-break-rules?");
        SeqVar = clojure.lang.RT.var("clojure.core", "seq");
        OnTableVar = clojure.lang.RT.var("norsavel.big-two.state", "-on-table");
    }
    public CardsPlayedGenerator() {
    }
    /// <summary>
    /// A generator returning the cards of one play, picked at random, among the plays of the
    /// player at `pos` that beat the table and keep the rules; no cards when there is none.
    /// </summary>
    public override object invoke(object state, object pos) {
        // The predicate is given the same state so that -break-rules? judges each candidate play
        // against it.
        NotBreakRulesPredicate keepsRules = new NotBreakRulesPredicate();
        keepsRules.state = state;
        // filter is lazy, so -break-rules? is first evaluated on the candidates by the seq call
        // that follows.
        object plays = ((clojure.lang.IFn) FilterVar.getRawRoot()).invoke(keepsRules, ((clojure.lang.IFn) PossiblePlaysVar.getRawRoot()).invoke(((clojure.lang.IFn) HandOfVar.getRawRoot()).invoke(state, pos), ((clojure.lang.IFn) OnTableVar.getRawRoot()).invoke(state)));
        // An empty or nil result from the filter gives an empty vector. Otherwise rand-nth picks
        // one play and its :cards are turned into a vector. For example, with three kept plays one
        // is chosen at random. A play without :cards gives [], since vec of nil is empty.
        object cards = ((clojure.lang.IFn) SeqVar.getRawRoot()).invoke(plays) == null ? clojure.lang.PersistentVector.EMPTY : ((clojure.lang.IFn) VecVar.getRawRoot()).invoke(CardsKeyword.invoke(((clojure.lang.IFn) RandNthVar.getRawRoot()).invoke(plays)));
        // Wrapping the vector with return lets bind use it. Every sample of this generator yields
        // the same vector that was picked above.
        return ((clojure.lang.IFn) ReturnSpecVar.getRawRoot()).invoke(cards);
    }
    /// <summary>
    /// Reports only two arguments, state and pos, as supported.
    /// </summary>
    public override bool HasArity(int arity) {
        if (arity != 2) {
            return false;
        }
        return true;
    }
}
