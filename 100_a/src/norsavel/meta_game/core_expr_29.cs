/*
 * Defines and registers a two-argument Clojure function that advances a meta game by one move. It
 * reads the sub-game, properties and history from the meta game and advances the sub-game. Then it
 * computes the rounds summary, score, final summary and winner, each step feeding the next, and
 * returns a new MetaGame built from the results. The static constructor resolves every keyword and
 * var once, and each call reads the current root of each var. `eval` binds an instance as the root
 * of `normal-advance` and attaches its metadata.
 */
using c = clojure.lang;

public class NormalAdvance : c.AFunction
{
    internal static c.Keyword PropertiesKey;
    
    internal static c.Keyword WinnerKey;
    
    internal static c.Keyword SubGameKey;
    
    internal static c.Keyword HistoryKey;
    
    internal static c.Keyword SummaryKey;
    
    internal static c.Keyword ScoreKey;
    
    internal static c.Var AdvanceVar;
    
    internal static c.Var UpdateScoreVar;
    
    internal static c.Var UpdateSummaryFinalVar;
    
    internal static c.Var MetaGameConstructorVar;
    
    internal static c.Var UpdateWinnerVar;
    
    internal static c.Var AssocVar;
    
    internal static c.Var SeqVar;
    
    internal static c.Var IsSeqVar;
    
    internal static c.Var UpdateSummaryRoundsVar;
    
    /// <summary>
    /// Interning the keywords and looking up the vars here means `invoke` only dereferences them,
    /// with no name lookups per call.
    /// </summary>
    static NormalAdvance() {
        PropertiesKey = ((c.Keyword)(c.RT.keyword(null, "properties")));
        WinnerKey = ((c.Keyword)(c.RT.keyword(null, "winner")));
        SubGameKey = ((c.Keyword)(c.RT.keyword(null, "sub-game")));
        HistoryKey = ((c.Keyword)(c.RT.keyword(null, "history")));
        SummaryKey = ((c.Keyword)(c.RT.keyword(null, "summary")));
        ScoreKey = ((c.Keyword)(c.RT.keyword(null, "score")));
        AdvanceVar = ((c.Var)(c.RT.var("norsavel.game-protocols.game", "-advance")));
        UpdateScoreVar = ((c.Var)(c.RT.var("norsavel.meta-game.core", "update-score")));
        UpdateSummaryFinalVar = ((c.Var)(c.RT.var("norsavel.meta-game.core", "update-summary-final")));
        MetaGameConstructorVar = ((c.Var)(c.RT.var("norsavel.meta-game.core", "->MetaGame")));
        UpdateWinnerVar = ((c.Var)(c.RT.var("norsavel.meta-game.core", "update-winner")));
        AssocVar = ((c.Var)(c.RT.var("clojure.core", "assoc")));
        SeqVar = ((c.Var)(c.RT.var("clojure.core", "seq")));
        IsSeqVar = ((c.Var)(c.RT.var("clojure.core", "seq?")));
        UpdateSummaryRoundsVar = ((c.Var)(c.RT.var("norsavel.meta-game.core", "update-summary-rounds")));
    }
    
    public NormalAdvance() {
    }
    
    /// <summary>
    /// Takes the meta game and a move, and returns a fresh MetaGame rather than changing the input.
    /// </summary>
    public override object invoke(object arg, object move) {
        object input = arg;
        // Reproduces map destructuring. If the input is a seq, its elements are read as
        // alternating keys and values. For example, the seq (:sub-game g :history h) becomes the
        // map {:sub-game g :history h}. Any other input, such as a map or record, is used as it
        // is.
        object isSeq = ((c.IFn)(((object)(((c.Var)(IsSeqVar)).getRawRoot())))).invoke(input);
        // Clojure truthiness: only a boolean false or null counts as false, and any other result
        // of `seq?` counts as true.
        object destructured = (((isSeq is bool) ? ((bool)(isSeq)) : (!(ReferenceEquals(isSeq, null))))) ? ((object)(c.PersistentHashMap.create(((c.ISeq)(((c.IFn)(((object)(((c.Var)(SeqVar)).getRawRoot())))).invoke(((c.ISeq)(input)))))))) : input;
        // The destructured map is the whole meta game that the update functions receive.
        object metaGame = destructured;
        object subGame = c.RT.get(destructured, SubGameKey);
        object properties = c.RT.get(destructured, PropertiesKey);
        object history = c.RT.get(destructured, HistoryKey);
        // The sub-game is advanced first, so every later step works on the state after the move.
        object nextSubGame = ((c.IFn)(((object)(((c.Var)(AdvanceVar)).getRawRoot())))).invoke(subGame, move);
        // The order matters: the score needs the rounds summary, the final summary needs the
        // score, and the winner needs both. Reordering these calls would pass values that are not
        // computed yet.
        object roundsSummary = ((c.IFn)(((object)(((c.Var)(UpdateSummaryRoundsVar)).getRawRoot())))).invoke(metaGame, nextSubGame);
        object score = ((c.IFn)(((object)(((c.Var)(UpdateScoreVar)).getRawRoot())))).invoke(metaGame, nextSubGame, roundsSummary);
        object summary = ((c.IFn)(((object)(((c.Var)(UpdateSummaryFinalVar)).getRawRoot())))).invoke(metaGame, nextSubGame, roundsSummary, score);
        // Every update function reads the old meta game together with the new sub-game. The old
        // meta game still holds the previous score, summary and winner.
        object winner = ((c.IFn)(((object)(((c.Var)(UpdateWinnerVar)).getRawRoot())))).invoke(metaGame, nextSubGame, summary, score);
        // The properties pass through unchanged. In the history, :score, :summary and :winner are
        // replaced and all other keys are kept. A null history makes `assoc` return a new map that
        // holds just these three keys.
        return ((c.IFn)(((object)(((c.Var)(MetaGameConstructorVar)).getRawRoot())))).invoke(nextSubGame, properties, ((object)(((c.IFn)(((object)(((c.Var)(AssocVar)).getRawRoot())))).invoke(history, ScoreKey, score, SummaryKey, summary, WinnerKey, winner))));
    }
    
    /// <summary>
    /// Only two arguments are accepted, matching the single signature of `invoke`.
    /// </summary>
    public override bool HasArity(int arity) {
        if ((arity != 2)) {
            return false;
        }
        return true;
    }
}

namespace norsavel.meta_game
{
    public static class core_expr_29
    {
        public static void eval() {
            // Binds the function as the root of norsavel.meta-game.core/normal-advance and
            // attaches its arglists and doc metadata.
            c.Var normalAdvanceVar = c.RT.var("norsavel.meta-game.core", "normal-advance");
            normalAdvanceVar.bindRoot(((object)(new NormalAdvance())));
            // The arglists describe one destructured map argument, bound as meta-game, followed by
            // move. The doc string says the next sub-game is not set up here.
            normalAdvanceVar.setMeta(((c.IPersistentMap)((c.APersistentMap)(c.RT.mapUniqueKeys(new object[] {
                c.RT.keyword(null, "arglists"), 
                c.PersistentList.create(((System.Collections.IList)(new object[] {
                    c.RT.vector(new object[] {
                        c.RT.mapUniqueKeys(new object[] {
                            c.RT.keyword(null, "keys"), 
                            c.RT.vector(new object[] {
                                c.Symbol.intern(null, "sub-game"), 
                                c.Symbol.intern(null, "properties"), 
                                c.Symbol.intern(null, "history")}), 
                            c.RT.keyword(null, "as"), 
                            c.Symbol.intern(null, "meta-game")}), 
                        c.Symbol.intern(null, "move")})}))), 
                c.RT.keyword(null, "doc"), 
                "normal advance meta game,not include setup next sub game.", 
                c.RT.keyword(null, "source-span"), 
                c.RT.mapUniqueKeys(new object[] {
                    c.RT.keyword(null, "start-line"), 
                    392, 
                    c.RT.keyword(null, "start-column"), 
                    2, 
                    c.RT.keyword(null, "end-line"), 
                    400, 
                    c.RT.keyword(null, "end-column"), 
                    116}), 
                c.RT.keyword(null, "column"), 
                2, 
                c.RT.keyword(null, "line"), 
                392, 
                c.RT.keyword(null, "file"), 
                "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/norsavel/meta-game-mast" +
                    "er/src/norsavel/meta_game/core.cljc"})))));
        }
    }
}
