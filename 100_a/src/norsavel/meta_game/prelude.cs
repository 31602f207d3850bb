/// <summary>
/// Computes three updates to a meta-game's history after a new sub-game: the score (UpdateScore),
/// the summary's :final section (UpdateSummaryFinal) and the winner data (UpdateWinner). Each
/// core_expr class binds one of them as a var root in norsavel.meta-game.core. Each function takes
/// the meta-game as a map or as a seq of alternating keys and values, and reads :properties and
/// :history from it. The summary and winner updates test for the end by building a provisional
/// MetaGame whose history already holds the new score and summary. AppendItem, IsWinner and
/// RoundEntry are small function objects that UpdateWinner builds on each call.
/// </summary>
public class UpdateSummaryFinal : clojure.lang.AFunction {
    /// <summary>
    /// The static constructor interns these keywords once, and every call reuses them. They serve
    /// as map keys and, cast to IFn, as getter functions such as (:final newScore).
    /// </summary>
    internal static clojure.lang.Keyword PropertiesKey;
    internal static clojure.lang.Keyword TieKey;
    internal static clojure.lang.Keyword StartLineKey;
    internal static clojure.lang.Keyword SourceSpanKey;
    internal static clojure.lang.Keyword ElseKey;
    internal static clojure.lang.Keyword WinnerKey;
    internal static clojure.lang.Keyword LoserKey;
    internal static clojure.lang.Keyword WinOrderKey;
    internal static clojure.lang.Keyword EndColumnKey;
    internal static clojure.lang.Keyword SuggestNextKey;
    internal static clojure.lang.Keyword HistoryKey;
    internal static clojure.lang.Keyword FinalKey;
    internal static clojure.lang.Keyword ColumnKey;
    internal static clojure.lang.Keyword RecordsKey;
    internal static clojure.lang.Keyword SummaryKey;
    internal static clojure.lang.Keyword RoundRoleKey;
    internal static clojure.lang.Keyword LineKey;
    internal static clojure.lang.Keyword ScoreKey;
    internal static clojure.lang.Keyword EndLineKey;
    internal static clojure.lang.Keyword StylesKey;
    internal static clojure.lang.Keyword StartColumnKey;
    internal static clojure.lang.Keyword PlayersKey;
    internal static clojure.lang.Keyword RoundsKey;
    /// <summary>
    /// Var handles are resolved once, but each use calls getRawRoot. The function bound as the
    /// var's root at call time is the one invoked, so a var rebound later is picked up.
    /// </summary>
    internal static clojure.lang.Var NegativePredicateFn;
    internal static clojure.lang.Var SelectKeysFn;
    internal static clojure.lang.Var MergeFn;
    internal static clojure.lang.Var MakeMetaGameFn;
    internal static clojure.lang.Var MapvFn;
    internal static clojure.lang.Var IsGameEndFn;
    internal static clojure.lang.Var SortFn;
    internal static clojure.lang.Var DistinctFn;
    internal static clojure.lang.Var LastFn;
    internal static clojure.lang.Var AssocFn;
    internal static clojure.lang.Var SeqFn;
    internal static clojure.lang.Var CountFn;
    internal static clojure.lang.Var EqualsFn;
    internal static clojure.lang.Var GetInFn;
    internal static clojure.lang.Var IsSeqFn;
    internal static clojure.lang.Var VecFn;
    internal static clojure.lang.Var MergeSummaryStylesFn;
    /// <summary>
    /// Runs once, before the type is first used. The keywords have no namespace. RT.var only looks
    /// up or interns each var by namespace and name without calling it, so the vars need a bound
    /// root only by the time invoke runs.
    /// </summary>
    static UpdateSummaryFinal() {
        PropertiesKey = clojure.lang.Keyword.intern((string)null, "properties");
        TieKey = clojure.lang.Keyword.intern((string)null, "tie");
        StartLineKey = clojure.lang.Keyword.intern((string)null, "start-line");
        SourceSpanKey = clojure.lang.Keyword.intern((string)null, "source-span");
        ElseKey = clojure.lang.Keyword.intern((string)null, "else");
        WinnerKey = clojure.lang.Keyword.intern((string)null, "winner");
        LoserKey = clojure.lang.Keyword.intern((string)null, "loser");
        WinOrderKey = clojure.lang.Keyword.intern((string)null, "win-order");
        EndColumnKey = clojure.lang.Keyword.intern((string)null, "end-column");
        SuggestNextKey = clojure.lang.Keyword.intern((string)null, "suggest-next");
        HistoryKey = clojure.lang.Keyword.intern((string)null, "history");
        FinalKey = clojure.lang.Keyword.intern((string)null, "final");
        ColumnKey = clojure.lang.Keyword.intern((string)null, "column");
        RecordsKey = clojure.lang.Keyword.intern((string)null, "records");
        SummaryKey = clojure.lang.Keyword.intern((string)null, "summary");
        RoundRoleKey = clojure.lang.Keyword.intern((string)null, "round-role");
        LineKey = clojure.lang.Keyword.intern((string)null, "line");
        ScoreKey = clojure.lang.Keyword.intern((string)null, "score");
        EndLineKey = clojure.lang.Keyword.intern((string)null, "end-line");
        StylesKey = clojure.lang.Keyword.intern((string)null, "styles");
        StartColumnKey = clojure.lang.Keyword.intern((string)null, "start-column");
        PlayersKey = clojure.lang.Keyword.intern((string)null, "players");
        RoundsKey = clojure.lang.Keyword.intern((string)null, "rounds");
        NegativePredicateFn = clojure.lang.RT.var("clojure.core", "neg?");
        SelectKeysFn = clojure.lang.RT.var("clojure.core", "select-keys");
        MergeFn = clojure.lang.RT.var("clojure.core", "merge");
        MakeMetaGameFn = clojure.lang.RT.var("norsavel.meta-game.core", "->MetaGame");
        MapvFn = clojure.lang.RT.var("clojure.core", "mapv");
        IsGameEndFn = clojure.lang.RT.var("norsavel.game-protocols.game", "-end?");
        SortFn = clojure.lang.RT.var("clojure.core", "sort");
        DistinctFn = clojure.lang.RT.var("clojure.core", "distinct");
        LastFn = clojure.lang.RT.var("clojure.core", "last");
        AssocFn = clojure.lang.RT.var("clojure.core", "assoc");
        SeqFn = clojure.lang.RT.var("clojure.core", "seq");
        CountFn = clojure.lang.RT.var("clojure.core", "count");
        EqualsFn = clojure.lang.RT.var("clojure.core", "=");
        GetInFn = clojure.lang.RT.var("clojure.core", "get-in");
        IsSeqFn = clojure.lang.RT.var("clojure.core", "seq?");
        VecFn = clojure.lang.RT.var("clojure.core", "vec");
        MergeSummaryStylesFn = clojure.lang.RT.var("norsavel.meta-game.core", "merge-summary-styles");
    }
    public UpdateSummaryFinal() {
    }
    /// <summary>
    /// Returns summaryRounds with a :final entry added if the provisional meta-game has ended, and
    /// summaryRounds unchanged otherwise. metaGameArg supplies :properties and :history; newSubGame
    /// and newScore feed the end test and the :final data.
    /// </summary>
    public override object invoke(object metaGameArg, object newSubGame, object summaryRounds, object newScore) {
        object metaGame = metaGameArg;
        // seq? is true for lists and other seqs, but not for maps or vectors. A seq such as
        // (:properties p :history h) is read as keyword arguments and turned into a map; anything
        // else is used as the map directly.
        object isSeqResult = ((clojure.lang.IFn)IsSeqFn.getRawRoot()).invoke(metaGame);
        bool isSeq;
        // Clojure truthiness: a Boolean counts as its own value, and any other object counts as
        // true unless it is null. The same test recurs wherever a Clojure result drives a branch.
        if (isSeqResult is bool) {
            isSeq = (bool)isSeqResult;
        } else {
            isSeq = isSeqResult != null;
        }
        object metaGameMap;
        if (!isSeq) {
            metaGameMap = metaGame;
        } else {
            // PersistentHashMap.create pairs consecutive elements as key and value, so
            // (:properties p :history h) becomes {:properties p, :history h}.
            metaGameMap = clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)(object)((clojure.lang.IFn)SeqFn.getRawRoot()).invoke((object)(clojure.lang.ISeq)metaGame));
        }
        object gameMap = metaGameMap;
        // RT.get returns null when the key is missing or gameMap is null, so properties and
        // history may both be null further on.
        object properties = clojure.lang.RT.get(gameMap, (object)PropertiesKey);
        object history = clojure.lang.RT.get(gameMap, (object)HistoryKey);
        // merge is fetched and its target fixed before finalData is built. The result keeps every
        // key of summaryRounds and adds or replaces only :final.
        clojure.lang.IFn mergeFn = (clojure.lang.IFn)MergeFn.getRawRoot();
        object mergeTarget = summaryRounds;
        // End test on a provisional MetaGame built from the new sub-game, the same properties, and
        // history with :score set to newScore and :summary set to summaryRounds. assoc returns a
        // new map and leaves history as it was; on a null history it yields a map with just those
        // two keys.
        object gameEnded = ((clojure.lang.IFn)IsGameEndFn.getRawRoot()).invoke((object)((clojure.lang.IFn)MakeMetaGameFn.getRawRoot()).invoke(newSubGame, properties, (object)((clojure.lang.IFn)AssocFn.getRawRoot()).invoke(history, (object)ScoreKey, newScore, (object)SummaryKey, summaryRounds)));
        bool isEnded;
        if (gameEnded is bool) {
            isEnded = (bool)gameEnded;
        } else {
            isEnded = gameEnded != null;
        }
        clojure.lang.APersistentMap finalData;
        // Not ended: finalData stays null, and merge with a nil second map returns summaryRounds
        // unchanged.
        if (!isEnded) {
            finalData = null;
        } else {
            // Counts (:records (:rounds newScore)); RT.count returns an int that widens to long
            // for the comparison. A missing path counts as 0, so only exactly one record takes the
            // else branch, while zero or two or more records take the final-scores branch.
            bool singleRecord = 1L == clojure.lang.RT.count((object)((clojure.lang.IFn)(object)RecordsKey).invoke((object)((clojure.lang.IFn)(object)RoundsKey).invoke(newScore)));
            object players;
            if (!singleRecord) {
                // With any record count other than one, the players come from newScore's :final
                // collection, not from summaryRounds.
                object finalScores = ((clojure.lang.IFn)(object)FinalKey).invoke(newScore);
                // Sorts with a ValueComparer, then applies distinct, then vec. distinct drops
                // repeats but keeps order, so a sorted (1 2 2 3) becomes [1 2 3]. An empty or null
                // :final gives an empty vector.
                object roundOrder = ((clojure.lang.IFn)VecFn.getRawRoot()).invoke((object)((clojure.lang.IFn)DistinctFn.getRawRoot()).invoke((object)((clojure.lang.IFn)SortFn.getRawRoot()).invoke((object)new ValueComparer(), finalScores)));
                // roundOrder must be set on the builder before mapv runs. mapv invokes the builder
                // once for each element of finalScores, in order, and collects the results into
                // the players vector.
                RoundResultBuilder builder = new RoundResultBuilder();
                builder.roundOrder = roundOrder;
                // Metadata map with :line, :column and a nested :source-span map. mapv receives
                // the object that withMeta returns, not the bare builder variable.
                clojure.lang.IPersistentMap builderMeta = (clojure.lang.IPersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[] { LineKey, (object)357, ColumnKey, (object)46, SourceSpanKey, (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[] { StartLineKey, (object)357, StartColumnKey, (object)46, EndLineKey, (object)361, EndColumnKey, (object)85 }) });
                players = ((clojure.lang.IFn)MapvFn.getRawRoot()).invoke((object)((clojure.lang.IObj)(object)builder).withMeta(builderMeta), finalScores);
            } else {
                // Single record: players come from summaryRounds, not newScore. They are the
                // :players of the last entry in (:records (:rounds summaryRounds)), each mapped
                // through SelectRoundKeys into a vector.
                players = ((clojure.lang.IFn)MapvFn.getRawRoot()).invoke((object)new SelectRoundKeys(), (object)((clojure.lang.IFn)(object)PlayersKey).invoke((object)((clojure.lang.IFn)LastFn.getRawRoot()).invoke((object)((clojure.lang.IFn)(object)RecordsKey).invoke((object)((clojure.lang.IFn)(object)RoundsKey).invoke(summaryRounds)))));
            }
            // :styles is merge-summary-styles applied to all records at [:rounds :records] of
            // summaryRounds, and :suggest-next is copied from the last of those records. Both read
            // summaryRounds whichever branch chose the players.
            object[] finalEntries = new object[] { PlayersKey, players, StylesKey, ((clojure.lang.IFn)MergeSummaryStylesFn.getRawRoot()).invoke((object)((clojure.lang.IFn)GetInFn.getRawRoot()).invoke(summaryRounds, (object)(clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[] { RoundsKey, RecordsKey }))), SuggestNextKey, ((clojure.lang.IFn)(object)SuggestNextKey).invoke((object)((clojure.lang.IFn)LastFn.getRawRoot()).invoke((object)((clojure.lang.IFn)(object)RecordsKey).invoke((object)((clojure.lang.IFn)(object)RoundsKey).invoke(summaryRounds)))) };
            // The three entries are nested under :final, so the merge below sets the :final key to
            // {:players ..., :styles ..., :suggest-next ...}. mapUniqueKeys builds each map
            // straight from its array, whose keys are all distinct.
            object[] summaryEntries = new object[] { FinalKey, (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(finalEntries) };
            finalData = (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(summaryEntries);
        }
        // Example: summaryRounds {:rounds r} with an ended game gives {:rounds r, :final {...}};
        // any older :final in summaryRounds is overwritten.
        return mergeFn.invoke(mergeTarget, (object)finalData);
    }
    /// <summary>
    /// Reports arity 4 only, matching the four-argument invoke.
    /// </summary>
    public override bool HasArity(int arity) {
        if (arity != 4) {
            return false;
        }
        return true;
    }
}
namespace norsavel.meta_game {
    public static class core_expr_26 {
        /// <summary>
        /// This is what gives norsavel.meta-game.core/update-summary-final its UpdateSummaryFinal
        /// root, so it must run before that var is called for this behaviour.
        /// </summary>
        public static void eval() {
            // RT.var finds the var or interns it if absent, so binding works even before anything
            // else has defined it.
            clojure.lang.Var updateVar = clojure.lang.RT.var("norsavel.meta-game.core", "update-summary-final");
            // One shared instance serves every call through the var. UpdateSummaryFinal holds only
            // static fields, so calls share no per-call state.
            updateVar.bindRoot((object)new UpdateSummaryFinal());
            // The :arglists entry shows the first argument destructured with {:keys [properties
            // history]}, followed by new-sub-game, summary-rounds and new-score, alongside :doc
            // and source-location entries. This map replaces the metadata the var carried before.
            updateVar.setMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[] { clojure.lang.Keyword.intern((string)null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)(object)new object[] { (clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]
            {
                (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[] { clojure.lang.Keyword.intern((string)null, "keys"), (clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]
                {
                    clojure.lang.Symbol.intern((string)null, "properties"),
                    (object)clojure.lang.Symbol.intern((string)null, "history")
                }) }),
                clojure.lang.Symbol.intern((string)null, "new-sub-game"),
                (object)clojure.lang.Symbol.intern((string)null, "summary-rounds"),
                (object)clojure.lang.Symbol.intern((string)null, "new-score")
            }) }), clojure.lang.Keyword.intern((string)null, "doc"), "update final data of summary", clojure.lang.Keyword.intern((string)null, "source-span"), (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[] { clojure.lang.Keyword.intern((string)null, "start-line"), (object)346, clojure.lang.Keyword.intern((string)null, "start-column"), (object)2, clojure.lang.Keyword.intern((string)null, "end-line"), (object)363, clojure.lang.Keyword.intern((string)null, "end-column"), (object)95 }), clojure.lang.Keyword.intern((string)null, "column"), (object)2, clojure.lang.Keyword.intern((string)null, "line"), (object)346, clojure.lang.Keyword.intern((string)null, "file"), "/Users/gitlab/builds/RUNNER_ID/0/client/integrated/deps/gitlab/norsavel/meta-game-master/src/norsavel/meta_game/core.cljc" }));
        }
    }
}
/// <summary>
/// Function object behind update-score. It picks the scoring function for the meta-game's
/// :score-strategy property and applies it to the previous score, the new sub-game's score, the
/// rounds summary and the sub-game's end flag.
/// </summary>
public class UpdateScore : clojure.lang.AFunction
{
    internal static clojure.lang.Keyword PropertiesKey;
    internal static clojure.lang.Keyword HistoryKey;
    internal static clojure.lang.Keyword ScoreKey;
    internal static clojure.lang.Keyword ScoreStrategyKey;
    /// <summary>
    /// -score and -end? are called on newSubGame itself. mk-score turns the strategy value into a
    /// callable scoring function.
    /// </summary>
    internal static clojure.lang.Var ScoreGetterFn;
    internal static clojure.lang.Var IsGameEndFn;
    internal static clojure.lang.Var MakeScoreFn;
    internal static clojure.lang.Var SeqFn;
    internal static clojure.lang.Var IsSeqFn;
    static UpdateScore()
    {
        PropertiesKey = clojure.lang.Keyword.intern((string)null, "properties");
        HistoryKey = clojure.lang.Keyword.intern((string)null, "history");
        ScoreKey = clojure.lang.Keyword.intern((string)null, "score");
        ScoreStrategyKey = clojure.lang.Keyword.intern((string)null, "score-strategy");
        ScoreGetterFn = clojure.lang.RT.var("norsavel.game-protocols.game", "-score");
        IsGameEndFn = clojure.lang.RT.var("norsavel.game-protocols.game", "-end?");
        MakeScoreFn = clojure.lang.RT.var("norsavel.meta-game.score.core", "mk-score");
        SeqFn = clojure.lang.RT.var("clojure.core", "seq");
        IsSeqFn = clojure.lang.RT.var("clojure.core", "seq?");
    }
    public UpdateScore()
    {
    }
    /// <summary>
    /// Returns whatever the strategy's scoring function returns. Nothing in the meta-game or
    /// history is changed here; the caller receives only the new score value.
    /// </summary>
    public override object invoke(object metaGameArg, object newSubGame, object summaryRounds)
    {
        object metaGame = metaGameArg;
        object isSeqResult = ((clojure.lang.IFn)IsSeqFn.getRawRoot()).invoke(metaGame);
        // Same keyword-argument handling as in UpdateSummaryFinal: a seq meta-game becomes a map,
        // and anything else is read as a map directly.
        object metaGameMap = ((isSeqResult is bool ? (bool)isSeqResult : isSeqResult != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)(object)((clojure.lang.IFn)SeqFn.getRawRoot()).invoke((object)(clojure.lang.ISeq)metaGame)) : (object)metaGame);
        object properties = clojure.lang.RT.get(metaGameMap, (object)PropertiesKey);
        object history = clojure.lang.RT.get(metaGameMap, (object)HistoryKey);
        object propertiesValue = properties;
        object propertiesIsSeq = ((clojure.lang.IFn)IsSeqFn.getRawRoot()).invoke(propertiesValue);
        // properties is destructured the same way, so a seq of alternating keys and values is
        // accepted there too. A null properties gives a null :score-strategy.
        object propertiesMap = ((propertiesIsSeq is bool ? (bool)propertiesIsSeq : propertiesIsSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)(object)((clojure.lang.IFn)SeqFn.getRawRoot()).invoke((object)(clojure.lang.ISeq)propertiesValue)) : propertiesValue);
        object scoreStrategy = clojure.lang.RT.get(propertiesMap, (object)ScoreStrategyKey);
        // The raw -end? result goes on unconverted as the fourth argument, so the scoring function
        // sees whatever truthy or falsy value the sub-game returns.
        object isEnd = ((clojure.lang.IFn)IsGameEndFn.getRawRoot()).invoke(newSubGame);
        // Keyword call on history: a null history or a missing :score gives null as the previous
        // score.
        object previousScore = ((clojure.lang.IFn)(object)ScoreKey).invoke(history);
        object subGameScore = ((clojure.lang.IFn)ScoreGetterFn.getRawRoot()).invoke(newSubGame);
        // mk-score runs on every invocation, with a strategy that may be null, and its result must
        // accept four arguments.
        object scoreFn = ((clojure.lang.IFn)MakeScoreFn.getRawRoot()).invoke(scoreStrategy);
        return ((clojure.lang.IFn)scoreFn).invoke(previousScore, subGameScore, summaryRounds, isEnd);
    }
    /// <summary>
    /// Reports arity 3 only.
    /// </summary>
    public override bool HasArity(int arity)
    {
        if (arity != 3)
        {
            return false;
        }
        return true;
    }
}
namespace norsavel.meta_game {
    public static class core_expr_27 {
        /// <summary>
        /// Binds norsavel.meta-game.core/update-score to an UpdateScore instance and replaces its
        /// metadata. The arglists record the first argument as {:keys [properties history] :as
        /// _meta-game}, followed by new-sub-game and summary-rounds.
        /// </summary>
        public static void eval() {
            clojure.lang.Var updateVar = clojure.lang.RT.var("norsavel.meta-game.core", "update-score");
            updateVar.bindRoot((object)new UpdateScore());
            updateVar.setMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[] { clojure.lang.Keyword.intern((string)null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)(object)new object[] { (clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]
            {
                (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[] { clojure.lang.Keyword.intern((string)null, "keys"), (clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]
                {
                    clojure.lang.Symbol.intern((string)null, "properties"),
                    (object)clojure.lang.Symbol.intern((string)null, "history")
                }), clojure.lang.Keyword.intern((string)null, "as"), (object)clojure.lang.Symbol.intern((string)null, "_meta-game") }),
                clojure.lang.Symbol.intern((string)null, "new-sub-game"),
                (object)clojure.lang.Symbol.intern((string)null, "summary-rounds")
            }) }), clojure.lang.Keyword.intern((string)null, "doc"), "update score data", clojure.lang.Keyword.intern((string)null, "source-span"), (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[] { clojure.lang.Keyword.intern((string)null, "start-line"), (object)365, clojure.lang.Keyword.intern((string)null, "start-column"), (object)2, clojure.lang.Keyword.intern((string)null, "end-line"), (object)373, clojure.lang.Keyword.intern((string)null, "end-column"), (object)73 }), clojure.lang.Keyword.intern((string)null, "column"), (object)2, clojure.lang.Keyword.intern((string)null, "line"), (object)365, clojure.lang.Keyword.intern((string)null, "file"), "/Users/gitlab/builds/RUNNER_ID/0/client/integrated/deps/gitlab/norsavel/meta-game-master/src/norsavel/meta_game/core.cljc" }));
        }
    }
}
/// <summary>
/// Single-argument function that appends a preset Item to a collection; UpdateWinner uses it as the
/// update-in function for the winner's records.
/// </summary>
public class AppendItem : clojure.lang.AFunction {
    internal static clojure.lang.Var ConjFn;
    internal static clojure.lang.Var VecFn;
    /// <summary>
    /// Must be assigned before the instance is invoked. It is read at each call, so a null Item
    /// appends a nil element.
    /// </summary>
    internal object Item;
    static AppendItem() {
        ConjFn = clojure.lang.RT.var("clojure.core", "conj");
        VecFn = clojure.lang.RT.var("clojure.core", "vec");
    }
    public AppendItem() {
    }
    public override object invoke(object items) {
        // vec comes before conj because conj adds at the end of a vector but at the front of a
        // list. So (a b) with Item x gives [a b x], and a null collection gives [x].
        return ((clojure.lang.IFn)ConjFn.getRawRoot()).invoke((object)((clojure.lang.IFn)VecFn.getRawRoot()).invoke(items), Item);
    }
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
/// <summary>
/// Filter predicate for the [position win-order round-role] vectors that RoundEntry builds.
/// </summary>
public class IsWinner : clojure.lang.AFunction {
    internal static clojure.lang.Keyword WinnerKey;
    internal static clojure.lang.Var LastFn;
    internal static clojure.lang.Var EqualsFn;
    static IsWinner() {
        WinnerKey = clojure.lang.Keyword.intern((string)null, "winner");
        LastFn = clojure.lang.RT.var("clojure.core", "last");
        EqualsFn = clojure.lang.RT.var("clojure.core", "=");
    }
    public IsWinner() {
    }
    public override object invoke(object entry) {
        // Compares the last element, the round role, with :winner. The = call yields a Boolean,
        // false for an entry whose last element is null.
        return ((clojure.lang.IFn)EqualsFn.getRawRoot()).invoke((object)WinnerKey, (object)((clojure.lang.IFn)LastFn.getRawRoot()).invoke(entry));
    }
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
/// <summary>
/// Two-argument function for map-indexed: turns a player map and its position into the vector
/// [position win-order round-role].
/// </summary>
public class RoundEntry : clojure.lang.AFunction
{
    internal static clojure.lang.Keyword WinOrderKey;
    internal static clojure.lang.Keyword RoundRoleKey;
    internal static clojure.lang.Var SeqFn;
    internal static clojure.lang.Var IsSeqFn;
    static RoundEntry()
    {
        WinOrderKey = clojure.lang.Keyword.intern((string)null, "win-order");
        RoundRoleKey = clojure.lang.Keyword.intern((string)null, "round-role");
        SeqFn = clojure.lang.RT.var("clojure.core", "seq");
        IsSeqFn = clojure.lang.RT.var("clojure.core", "seq?");
    }
    public RoundEntry()
    {
    }
    /// <summary>
    /// The element order matters to UpdateWinner, which filters on the last element, sorts on the
    /// second and keeps the first.
    /// </summary>
    public clojure.lang.APersistentVector invokeTyped(object pos, object entryArg)
    {
        object entry = entryArg;
        object isSeqResult = ((clojure.lang.IFn)IsSeqFn.getRawRoot()).invoke(entry);
        // Keyword-argument handling as elsewhere: a seq entry becomes a map, and a missing
        // :round-role or :win-order leaves null in that slot.
        object entryMap = ((isSeqResult is bool ? (bool)isSeqResult : isSeqResult != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)(object)((clojure.lang.IFn)SeqFn.getRawRoot()).invoke((object)(clojure.lang.ISeq)entry)) : (object)entry);
        object roundRole = clojure.lang.RT.get(entryMap, (object)RoundRoleKey);
        object winOrder = clojure.lang.RT.get(entryMap, (object)WinOrderKey);
        // Example: position 2 with {:round-role :winner, :win-order 0} gives [2 0 :winner].
        return (clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]
        {
            pos,
            winOrder,
            roundRole
        });
    }
    /// <summary>
    /// Untyped entry point that map-indexed calls; it returns the same vector as invokeTyped.
    /// </summary>
    public override object invoke(object pos, object entryArg)
    {
        return invokeTyped(pos, entryArg);
    }
    /// <summary>
    /// Reports arity 2 only: the index and the element.
    /// </summary>
    public override bool HasArity(int arity)
    {
        if (arity != 2)
        {
            return false;
        }
        return true;
    }
}
/// <summary>
/// Function object behind update-winner. It extends the history's winner data with the finished
/// sub-game's winner and, once the provisional meta-game has ended, merges in a :final list of
/// winning player positions.
/// </summary>
public class UpdateWinner : clojure.lang.AFunction
{
    internal static clojure.lang.Keyword PropertiesKey;
    internal static clojure.lang.Keyword StartLineKey;
    internal static clojure.lang.Keyword SourceSpanKey;
    internal static clojure.lang.Keyword WinnerKey;
    internal static clojure.lang.Keyword WinOrderKey;
    internal static clojure.lang.Keyword EndColumnKey;
    internal static clojure.lang.Keyword HistoryKey;
    internal static clojure.lang.Keyword FinalKey;
    internal static clojure.lang.Keyword ColumnKey;
    internal static clojure.lang.Keyword RecordsKey;
    internal static clojure.lang.Keyword SummaryKey;
    internal static clojure.lang.Keyword RoundRoleKey;
    internal static clojure.lang.Keyword LineKey;
    internal static clojure.lang.Keyword ScoreKey;
    internal static clojure.lang.Keyword EndLineKey;
    internal static clojure.lang.Keyword StartColumnKey;
    internal static clojure.lang.Keyword PlayersKey;
    internal static clojure.lang.Keyword RoundsKey;
    /// <summary>
    /// -winner and -end? are called on newSubGame; the clojure.core vars are read with getRawRoot
    /// at each use.
    /// </summary>
    internal static clojure.lang.Var SortByFn;
    internal static clojure.lang.Var FirstFn;
    internal static clojure.lang.Var MergeFn;
    internal static clojure.lang.Var MakeMetaGameFn;
    internal static clojure.lang.Var MapvFn;
    internal static clojure.lang.Var SecondFn;
    internal static clojure.lang.Var IsGameEndFn;
    internal static clojure.lang.Var WinnerGetterFn;
    internal static clojure.lang.Var LastFn;
    internal static clojure.lang.Var AssocFn;
    internal static clojure.lang.Var SeqFn;
    internal static clojure.lang.Var FilterFn;
    internal static clojure.lang.Var EqualsFn;
    internal static clojure.lang.Var GetInFn;
    internal static clojure.lang.Var IsSeqFn;
    internal static clojure.lang.Var ConjFn;
    internal static clojure.lang.Var VecFn;
    internal static clojure.lang.Var CompareFn;
    internal static clojure.lang.Var UpdateInFn;
    internal static clojure.lang.Var MapIndexedFn;
    static UpdateWinner()
    {
        PropertiesKey = clojure.lang.Keyword.intern((string)null, "properties");
        StartLineKey = clojure.lang.Keyword.intern((string)null, "start-line");
        SourceSpanKey = clojure.lang.Keyword.intern((string)null, "source-span");
        WinnerKey = clojure.lang.Keyword.intern((string)null, "winner");
        WinOrderKey = clojure.lang.Keyword.intern((string)null, "win-order");
        EndColumnKey = clojure.lang.Keyword.intern((string)null, "end-column");
        HistoryKey = clojure.lang.Keyword.intern((string)null, "history");
        FinalKey = clojure.lang.Keyword.intern((string)null, "final");
        ColumnKey = clojure.lang.Keyword.intern((string)null, "column");
        RecordsKey = clojure.lang.Keyword.intern((string)null, "records");
        SummaryKey = clojure.lang.Keyword.intern((string)null, "summary");
        RoundRoleKey = clojure.lang.Keyword.intern((string)null, "round-role");
        LineKey = clojure.lang.Keyword.intern((string)null, "line");
        ScoreKey = clojure.lang.Keyword.intern((string)null, "score");
        EndLineKey = clojure.lang.Keyword.intern((string)null, "end-line");
        StartColumnKey = clojure.lang.Keyword.intern((string)null, "start-column");
        PlayersKey = clojure.lang.Keyword.intern((string)null, "players");
        RoundsKey = clojure.lang.Keyword.intern((string)null, "rounds");
        SortByFn = clojure.lang.RT.var("clojure.core", "sort-by");
        FirstFn = clojure.lang.RT.var("clojure.core", "first");
        MergeFn = clojure.lang.RT.var("clojure.core", "merge");
        MakeMetaGameFn = clojure.lang.RT.var("norsavel.meta-game.core", "->MetaGame");
        MapvFn = clojure.lang.RT.var("clojure.core", "mapv");
        SecondFn = clojure.lang.RT.var("clojure.core", "second");
        IsGameEndFn = clojure.lang.RT.var("norsavel.game-protocols.game", "-end?");
        WinnerGetterFn = clojure.lang.RT.var("norsavel.game-protocols.game", "-winner");
        LastFn = clojure.lang.RT.var("clojure.core", "last");
        AssocFn = clojure.lang.RT.var("clojure.core", "assoc");
        SeqFn = clojure.lang.RT.var("clojure.core", "seq");
        FilterFn = clojure.lang.RT.var("clojure.core", "filter");
        EqualsFn = clojure.lang.RT.var("clojure.core", "=");
        GetInFn = clojure.lang.RT.var("clojure.core", "get-in");
        IsSeqFn = clojure.lang.RT.var("clojure.core", "seq?");
        ConjFn = clojure.lang.RT.var("clojure.core", "conj");
        VecFn = clojure.lang.RT.var("clojure.core", "vec");
        CompareFn = clojure.lang.RT.var("clojure.core", "compare");
        UpdateInFn = clojure.lang.RT.var("clojure.core", "update-in");
        MapIndexedFn = clojure.lang.RT.var("clojure.core", "map-indexed");
    }
    public UpdateWinner()
    {
    }
    /// <summary>
    /// Returns the history's :winner value with two possible additions. The sub-game's final winner
    /// is appended at [:rounds :records] if the sub-game has ended, and :final is merged in if the
    /// meta-game has ended. newSummary must have the [:final :players] shape that
    /// UpdateSummaryFinal writes.
    /// </summary>
    public override object invoke(object metaGameArg, object newSubGame, object newSummary, object newScore)
    {
        object metaGame = metaGameArg;
        object isSeqResult = ((clojure.lang.IFn)IsSeqFn.getRawRoot()).invoke(metaGame);
        object metaGameMap = ((isSeqResult is bool ? (bool)isSeqResult : isSeqResult != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)(object)((clojure.lang.IFn)SeqFn.getRawRoot()).invoke((object)(clojure.lang.ISeq)metaGame)) : (object)metaGame);
        object properties = clojure.lang.RT.get(metaGameMap, (object)PropertiesKey);
        // Besides feeding :winner below, the raw history is reused for the provisional MetaGame,
        // so its other keys reach the end test unchanged.
        object history = clojure.lang.RT.get(metaGameMap, (object)HistoryKey);
        object historyValue = history;
        object historyIsSeq = ((clojure.lang.IFn)IsSeqFn.getRawRoot()).invoke(historyValue);
        // history is destructured like the meta-game, so a seq history is read as alternating keys
        // and values before :winner is looked up.
        object historyMap = ((historyIsSeq is bool ? (bool)historyIsSeq : historyIsSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)(object)((clojure.lang.IFn)SeqFn.getRawRoot()).invoke((object)(clojure.lang.ISeq)historyValue)) : historyValue);
        object winner = clojure.lang.RT.get(historyMap, (object)WinnerKey);
        // Tests whether the sub-game has ended, which triggers recording its winner; the
        // meta-game's end is tested separately further down.
        object isEnd = ((clojure.lang.IFn)IsGameEndFn.getRawRoot()).invoke(newSubGame);
        // (:final (-winner newSubGame)) is computed on every call but used only when the sub-game
        // has ended.
        object finalWinner = ((clojure.lang.IFn)(object)FinalKey).invoke((object)((clojure.lang.IFn)WinnerGetterFn.getRawRoot()).invoke(newSubGame));
        object isEndValue = isEnd;
        object updatedWinner;
        // Sub-game not ended: the winner data is carried over unchanged.
        if (!(isEndValue is bool ? (bool)isEndValue : isEndValue != null))
        {
            updatedWinner = winner;
        }
        else
        {
            // update-in creates missing levels: a null winner becomes {:rounds {:records [w]}},
            // and records [a] become [a w].
            clojure.lang.IFn updateInFn = (clojure.lang.IFn)UpdateInFn.getRawRoot();
            object updateTarget = winner;
            clojure.lang.APersistentVector recordsPath = (clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]
            {
                RoundsKey,
                RecordsKey
            });
            // A fresh AppendItem is built per call to carry finalWinner, because update-in passes
            // the function only the current value at the path.
            AppendItem appendWinner = new AppendItem();
            appendWinner.Item = finalWinner;
            updatedWinner = updateInFn.invoke(updateTarget, (object)recordsPath, (object)appendWinner);
        }
        object winnerData = updatedWinner;
        clojure.lang.IFn mergeFn = (clojure.lang.IFn)MergeFn.getRawRoot();
        object mergeTarget = winnerData;
        // Same provisional end test as in UpdateSummaryFinal: a MetaGame with the new sub-game,
        // the properties, and history updated with newScore and newSummary.
        object metaGameEnded = ((clojure.lang.IFn)IsGameEndFn.getRawRoot()).invoke((object)((clojure.lang.IFn)MakeMetaGameFn.getRawRoot()).invoke(newSubGame, properties, (object)((clojure.lang.IFn)AssocFn.getRawRoot()).invoke(history, (object)ScoreKey, newScore, (object)SummaryKey, newSummary)));
        // When ended, :final comes from (get-in newSummary [:final :players]). map-indexed with
        // RoundEntry gives [position win-order role], IsWinner keeps the :winner entries, sort-by
        // second with compare orders them by win-order, and mapv first keeps the positions.
        // Example: [:loser 2], [:winner 1], [:winner 0] yield [2 1]. If not ended, merge with nil
        // returns the winner data as it is; if the winner data is null, the merge yields the
        // :final map alone.
        return mergeFn.invoke(mergeTarget, (object)((metaGameEnded is bool ? (bool)metaGameEnded : metaGameEnded != null) ? (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[] { FinalKey, ((clojure.lang.IFn)MapvFn.getRawRoot()).invoke(FirstFn.getRawRoot(), (object)((clojure.lang.IFn)SortByFn.getRawRoot()).invoke(SecondFn.getRawRoot(), CompareFn.getRawRoot(), (object)((clojure.lang.IFn)FilterFn.getRawRoot()).invoke((object)new IsWinner(), (object)((clojure.lang.IFn)MapIndexedFn.getRawRoot()).invoke((object)((clojure.lang.IObj)(object)new RoundEntry()).withMeta((clojure.lang.IPersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]
        {
            LineKey,
            387,
            ColumnKey,
            41,
            SourceSpanKey,
            (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[] { StartLineKey, (object)387, StartColumnKey, (object)41, EndLineKey, (object)387, EndColumnKey, (object)108 })
        })), (object)((clojure.lang.IFn)GetInFn.getRawRoot()).invoke(newSummary, (object)(clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]
        {
            FinalKey,
            PlayersKey
        }))))))}) : null));
    }
    /// <summary>
    /// Reports arity 4 only.
    /// </summary>
    public override bool HasArity(int arity)
    {
        if (arity != 4)
        {
            return false;
        }
        return true;
    }
}
namespace norsavel.meta_game {
    public static class core_expr_28 {
        /// <summary>
        /// Binds norsavel.meta-game.core/update-winner to an UpdateWinner instance and replaces its
        /// metadata. The arglists name four parameters, with properties and history destructured
        /// from the first.
        /// </summary>
        public static void eval() {
            clojure.lang.Var updateVar = clojure.lang.RT.var("norsavel.meta-game.core", "update-winner");
            updateVar.bindRoot((object)new UpdateWinner());
            updateVar.setMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[] { clojure.lang.Keyword.intern((string)null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)(object)new object[] { (clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]
            {
                (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[] { clojure.lang.Keyword.intern((string)null, "keys"), (clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]
                {
                    clojure.lang.Symbol.intern((string)null, "properties"),
                    (object)clojure.lang.Symbol.intern((string)null, "history")
                }) }),
                clojure.lang.Symbol.intern((string)null, "new-sub-game"),
                (object)clojure.lang.Symbol.intern((string)null, "new-summary"),
                (object)clojure.lang.Symbol.intern((string)null, "new-score")
            }) }), clojure.lang.Keyword.intern((string)null, "doc"), "update winner data", clojure.lang.Keyword.intern((string)null, "source-span"), (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[] { clojure.lang.Keyword.intern((string)null, "start-line"), (object)375, clojure.lang.Keyword.intern((string)null, "start-column"), (object)2, clojure.lang.Keyword.intern((string)null, "end-line"), (object)390, clojure.lang.Keyword.intern((string)null, "end-column"), (object)45 }), clojure.lang.Keyword.intern((string)null, "column"), (object)2, clojure.lang.Keyword.intern((string)null, "line"), (object)375, clojure.lang.Keyword.intern((string)null, "file"), "/Users/gitlab/builds/RUNNER_ID/0/client/integrated/deps/gitlab/norsavel/meta-game-master/src/norsavel/meta_game/core.cljc" }));
        }
    }
}
