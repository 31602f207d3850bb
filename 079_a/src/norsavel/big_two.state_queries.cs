/*
 * Implements read-only queries over a Big Two game state and binds them to vars in the
 * norsavel.big-two namespace, with doc metadata and clojure.spec function specs.
 * HideOthersHandCardsFn rebuilds a state record after passing each player entry through a
 * per-position hiding function. NextPosFn reads one field, and WinnerFn forwards to a state-level
 * function. SummaryFn asks game-over? once, stores the answer in a PlayerSummaryFn instance and
 * maps that instance over the players. ScoreFn passes that summary and the game-over flag to a
 * scorer chosen by the rules. Each function looks up its collaborators through var roots at call
 * time, so those vars must be bound before the function runs.
 */
using clojure.lang;
using System.Collections;

/// <summary>
/// Two-argument function that takes a game state and a seat position. It returns a new game-state
/// record whose player entries have each been passed through a hiding closure that holds that
/// position. The input state is not modified.
/// </summary>
public class HideOthersHandCardsFn : AFunction {
    /// <summary>
    /// Keywords are interned once in the static constructor, and lookups match them by identity.
    /// The line, column and span keys are used only to build metadata for the closure.
    /// </summary>
    internal static Keyword StartLineKey;
    internal static Keyword SourceSpanKey;
    internal static Keyword OnTurnKey;
    internal static Keyword GameOverKey;
    internal static Keyword NextPosKey;
    internal static Keyword EndColumnKey;
    internal static Keyword MoveCountKey;
    internal static Keyword OnTableKey;
    internal static Keyword RulesKey;
    internal static Keyword ColumnKey;
    internal static Keyword LineKey;
    internal static Keyword EndLineKey;
    internal static Keyword StartColumnKey;
    internal static Keyword PlayersKey;
    /// <summary>
    /// These hold var handles, not the functions themselves. Each root is read on every call, so a
    /// later rebinding of a var root changes what this code calls. getRawRoot ignores thread-local
    /// bindings.
    /// </summary>
    internal static Var EqualsVar;
    internal static Var HidePlayerCardsVar;
    internal static Var VecVar;
    internal static Var CreateGameStateVar;
    internal static Var IsSeqVar;
    internal static Var MapIndexedVar;
    internal static Var SeqVar;

    static HideOthersHandCardsFn() {
        StartLineKey = Keyword.intern((string)null, "start-line");
        SourceSpanKey = Keyword.intern((string)null, "source-span");
        OnTurnKey = Keyword.intern((string)null, "on-turn");
        GameOverKey = Keyword.intern((string)null, "game-over?");
        NextPosKey = Keyword.intern((string)null, "next-pos");
        EndColumnKey = Keyword.intern((string)null, "end-column");
        MoveCountKey = Keyword.intern((string)null, "move-cnt");
        OnTableKey = Keyword.intern((string)null, "on-table");
        RulesKey = Keyword.intern((string)null, "rules");
        ColumnKey = Keyword.intern((string)null, "column");
        LineKey = Keyword.intern((string)null, "line");
        EndLineKey = Keyword.intern((string)null, "end-line");
        StartColumnKey = Keyword.intern((string)null, "start-column");
        PlayersKey = Keyword.intern((string)null, "players");
        EqualsVar = RT.var("clojure.core", "=");
        HidePlayerCardsVar = RT.var("norsavel.big-two.state", "hide-player-cards");
        VecVar = RT.var("clojure.core", "vec");
        CreateGameStateVar = RT.var("norsavel.big-two.state", "->BTGameState");
        IsSeqVar = RT.var("clojure.core", "seq?");
        MapIndexedVar = RT.var("clojure.core", "map-indexed");
        SeqVar = RT.var("clojure.core", "seq");
    }

    public HideOthersHandCardsFn() {
    }

    /// <summary>
    /// The state may arrive as a map or record, or as a seq of alternating keys and values
    /// (keyword-argument style). The seq form is first turned into a hash map so that the lookups
    /// below work the same way for both.
    /// </summary>
    public override object invoke(object game, object pos) {
        object state = game;
        object isSeq = ((IFn)HideOthersHandCardsFn.IsSeqVar.getRawRoot()).invoke(state);
        // Uses Clojure truthiness: only null and false count as false. Example: the seq (:players
        // [p0 p1] :on-turn 1) becomes {:players [p0 p1], :on-turn 1}, while a record or map passes
        // through unchanged.
        object stateMap = (isSeq is bool ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)((IFn)HideOthersHandCardsFn.SeqVar.getRawRoot()).invoke(state)) : state;
        // A missing key reads as null and is carried into the new record as null; no error is
        // raised.
        object players = RT.get(stateMap, (object)HideOthersHandCardsFn.PlayersKey);
        object onTable = RT.get(stateMap, (object)HideOthersHandCardsFn.OnTableKey);
        object onTurn = RT.get(stateMap, (object)HideOthersHandCardsFn.OnTurnKey);
        object nextPos = RT.get(stateMap, (object)HideOthersHandCardsFn.NextPosKey);
        object moveCount = RT.get(stateMap, (object)HideOthersHandCardsFn.MoveCountKey);
        object gameOver = RT.get(stateMap, (object)HideOthersHandCardsFn.GameOverKey);
        object rules = RT.get(stateMap, (object)HideOthersHandCardsFn.RulesKey);
        IFn vec = (IFn)HideOthersHandCardsFn.VecVar.getRawRoot();
        IFn mapIndexed = (IFn)HideOthersHandCardsFn.MapIndexedVar.getRawRoot();
        // A new closure is made for each call and holds the viewer's pos. map-indexed calls it
        // with each player's zero-based index and the player entry.
        HideOthersCardsFunction hideCards = new HideOthersCardsFunction();
        hideCards.pos = pos;
        // Attaches source-position metadata to the closure; this does not change the value the
        // closure returns.
        object[] keysAndVals = new object[] { HideOthersHandCardsFn.LineKey, 296, HideOthersHandCardsFn.ColumnKey, 40, HideOthersHandCardsFn.SourceSpanKey, RT.mapUniqueKeys((object[])new object[] { HideOthersHandCardsFn.StartLineKey, 296, HideOthersHandCardsFn.StartColumnKey, 40, HideOthersHandCardsFn.EndLineKey, 299, HideOthersHandCardsFn.EndColumnKey, 77 }) };
        // vec forces the lazy map-indexed result into a vector, so players keep their original
        // order and index. A null players value produces an empty vector.
        object hiddenPlayers = vec.invoke(mapIndexed.invoke(((IObj)hideCards).withMeta((IPersistentMap)RT.mapUniqueKeys((object[])keysAndVals)), (object)players));
        // Positional record constructor: the argument order must match the record's fields
        // (players, on-table, on-turn, next-pos, move-cnt, game-over?, rules). Only players
        // differs from the input. Any other keys in a map input are not copied into the result.
        return ((IFn)HideOthersHandCardsFn.CreateGameStateVar.getRawRoot()).invoke(hiddenPlayers, (object)onTable, (object)onTurn, (object)nextPos, (object)moveCount, gameOver, (object)rules);
    }

    /// <summary>
    /// Only the two-argument call is reported as supported.
    /// </summary>
    public override bool HasArity(int i) {
        if (i != 2) {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Reads :next-pos by invoking the keyword on the state. The result is null when the key is absent
/// or the state is null.
/// </summary>
public class NextPosFn : AFunction {
    internal static Keyword NextPosKey;

    static NextPosFn() {
        NextPosFn.NextPosKey = Keyword.intern((string)null, "next-pos");
    }

    public NextPosFn() {
    }

    /// <summary>
    /// Invoking a keyword is a map lookup, so this method does no validation or computation.
    /// </summary>
    public override object invoke(object state) {
        return ((IFn)NextPosFn.NextPosKey).invoke(state);
    }

    public override bool HasArity(int i) {
        if (i != 1) {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Forwards the state to the root of norsavel.big-two.state/-winner, looked up on each call, and
/// returns that result unchanged.
/// </summary>
public class WinnerFn : AFunction {
    internal static Var WinnerImplVar;

    static WinnerFn() {
        WinnerFn.WinnerImplVar = RT.var("norsavel.big-two.state", "-winner");
    }

    public WinnerFn() {
    }

    public override object invoke(object state) {
        return ((IFn)WinnerFn.WinnerImplVar.getRawRoot()).invoke(state);
    }

    public override bool HasArity(int i) {
        if (i != 1) {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Builds the summary entry for one player. Set GameOver before the first call; if it stays null,
/// the round-role and win-order keys are left out.
/// </summary>
public class PlayerSummaryFn : AFunction {
    internal static Keyword CombiKey;
    internal static Keyword WinnerKey;
    internal static Keyword LoserKey;
    internal static Keyword WinOrderKey;
    internal static Keyword PenaltyCardKey;
    internal static Keyword RoundRoleKey;
    internal static Keyword RemainCardsCountKey;
    internal static Keyword PenaltySingleKey;
    internal static Keyword CardsKey;
    internal static Var SelectKeysVar;
    internal static Var CountVar;
    internal static Var MergeVar;
    /// <summary>
    /// Game-over flag that SummaryFn takes from the state. It is tested with Clojure truthiness, so
    /// any value other than null and false counts as over.
    /// </summary>
    internal object GameOver;

    static PlayerSummaryFn() {
        PlayerSummaryFn.CombiKey = Keyword.intern((string)null, "combi");
        PlayerSummaryFn.WinnerKey = Keyword.intern((string)null, "winner");
        PlayerSummaryFn.LoserKey = Keyword.intern((string)null, "loser");
        PlayerSummaryFn.WinOrderKey = Keyword.intern((string)null, "win-order");
        PlayerSummaryFn.PenaltyCardKey = Keyword.intern((string)null, "penalty-card?");
        PlayerSummaryFn.RoundRoleKey = Keyword.intern((string)null, "round-role");
        PlayerSummaryFn.RemainCardsCountKey = Keyword.intern((string)null, "remain-cards-count");
        PlayerSummaryFn.PenaltySingleKey = Keyword.intern((string)null, "penalty-single?");
        PlayerSummaryFn.CardsKey = Keyword.intern((string)null, "cards");
        PlayerSummaryFn.SelectKeysVar = RT.var("clojure.core", "select-keys");
        PlayerSummaryFn.CountVar = RT.var("clojure.core", "count");
        PlayerSummaryFn.MergeVar = RT.var("clojure.core", "merge");
    }

    public PlayerSummaryFn() {
    }

    public override object invoke(object player) {
        IFn merge = (IFn)PlayerSummaryFn.MergeVar.getRawRoot();
        // select-keys keeps only the penalty flags that the player map actually contains. If
        // neither is present, the result is {}.
        object penalties = ((IFn)PlayerSummaryFn.SelectKeysVar.getRawRoot()).invoke(player, RT.vector(new object[] { PlayerSummaryFn.PenaltyCardKey, PlayerSummaryFn.PenaltySingleKey }));
        // Counts the cards under the player's :combi. If :combi or :cards is missing, the lookup
        // gives null, and RT.count of null is 0, so that player counts as holding no cards.
        int remainCount = RT.count(((IFn)PlayerSummaryFn.CardsKey).invoke(((IFn)PlayerSummaryFn.CombiKey).invoke(player)));
        IFn innerMerge = (IFn)PlayerSummaryFn.MergeVar.getRawRoot();
        object[] keysAndVals = new object[] { PlayerSummaryFn.RemainCardsCountKey, remainCount };
        // The card count is always present, whether or not the game is over.
        APersistentMap remainMap = RT.mapUniqueKeys((object[])keysAndVals);
        object gameOver = this.GameOver;
        // When the game is over, each player with zero cards gets :round-role :winner and
        // :win-order 0, and every other player gets :loser and 1. Several winners can therefore
        // share order 0, and losers are not ranked among themselves. Example: 3 cards at game over
        // gives the penalty flags merged with {:remain-cards-count 3, :round-role :loser,
        // :win-order 1}. Before game over, merging the count map with null leaves only the count.
        return merge.invoke(penalties, (object)innerMerge.invoke((object)remainMap, ((gameOver is bool ? (bool)gameOver : gameOver != null) ? RT.mapUniqueKeys(new object[] { PlayerSummaryFn.RoundRoleKey, Numbers.isZero((long)remainCount) ? PlayerSummaryFn.WinnerKey : PlayerSummaryFn.LoserKey, PlayerSummaryFn.WinOrderKey, Numbers.isZero((long)remainCount) ? (long)0 : (long)1 }) : null)));
    }

    /// <summary>
    /// Only the one-argument call is reported as supported.
    /// </summary>
    public override bool HasArity(int i) {
        if (i != 1) {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Returns a map with the single key :players, holding one PlayerSummaryFn result per player in the
/// state's player order.
/// </summary>
public class SummaryFn : AFunction {
    internal static Keyword StartLineKey;
    internal static Keyword SourceSpanKey;
    internal static Keyword CombiKey;
    internal static Keyword WinnerKey;
    internal static Keyword LoserKey;
    internal static Keyword WinOrderKey;
    internal static Keyword EndColumnKey;
    internal static Keyword PenaltyCardKey;
    internal static Keyword ColumnKey;
    internal static Keyword RoundRoleKey;
    internal static Keyword LineKey;
    internal static Keyword RemainCardsCountKey;
    internal static Keyword PenaltySingleKey;
    internal static Keyword CardsKey;
    internal static Keyword EndLineKey;
    internal static Keyword StartColumnKey;
    internal static Keyword PlayersKey;
    internal static Var SelectKeysVar;
    internal static Var CountVar;
    internal static Var MapvVar;
    internal static Var GameOverVar;
    internal static Var AssocVar;
    internal static Var MergeVar;

    static SummaryFn() {
        SummaryFn.StartLineKey = Keyword.intern((string)null, "start-line");
        SummaryFn.SourceSpanKey = Keyword.intern((string)null, "source-span");
        SummaryFn.CombiKey = Keyword.intern((string)null, "combi");
        SummaryFn.WinnerKey = Keyword.intern((string)null, "winner");
        SummaryFn.LoserKey = Keyword.intern((string)null, "loser");
        SummaryFn.WinOrderKey = Keyword.intern((string)null, "win-order");
        SummaryFn.EndColumnKey = Keyword.intern((string)null, "end-column");
        SummaryFn.PenaltyCardKey = Keyword.intern((string)null, "penalty-card?");
        SummaryFn.ColumnKey = Keyword.intern((string)null, "column");
        SummaryFn.RoundRoleKey = Keyword.intern((string)null, "round-role");
        SummaryFn.LineKey = Keyword.intern((string)null, "line");
        SummaryFn.RemainCardsCountKey = Keyword.intern((string)null, "remain-cards-count");
        SummaryFn.PenaltySingleKey = Keyword.intern((string)null, "penalty-single?");
        SummaryFn.CardsKey = Keyword.intern((string)null, "cards");
        SummaryFn.EndLineKey = Keyword.intern((string)null, "end-line");
        SummaryFn.StartColumnKey = Keyword.intern((string)null, "start-column");
        SummaryFn.PlayersKey = Keyword.intern((string)null, "players");
        SummaryFn.SelectKeysVar = RT.var("clojure.core", "select-keys");
        SummaryFn.CountVar = RT.var("clojure.core", "count");
        SummaryFn.MapvVar = RT.var("clojure.core", "mapv");
        SummaryFn.GameOverVar = RT.var("norsavel.big-two", "game-over?");
        SummaryFn.AssocVar = RT.var("clojure.core", "assoc");
        SummaryFn.MergeVar = RT.var("clojure.core", "merge");
    }

    public SummaryFn() {
    }

    public override object invoke(object state) {
        // game-over? runs once per summary, and the result is shared with every player entry
        // through the PlayerSummaryFn field. All entries therefore agree on whether roles are
        // reported.
        object gameOver = ((IFn)SummaryFn.GameOverVar.getRawRoot()).invoke(state);
        IFn assoc = (IFn)SummaryFn.AssocVar.getRawRoot();
        PersistentArrayMap empty = PersistentArrayMap.EMPTY;
        // Source-position metadata for the per-player function; it does not affect the summary's
        // content.
        object[] objArray = new object[] { SummaryFn.LineKey, 331, SummaryFn.ColumnKey, 13, SummaryFn.SourceSpanKey, RT.mapUniqueKeys((object[])new object[] { SummaryFn.StartLineKey, 331, SummaryFn.StartColumnKey, 13, SummaryFn.EndLineKey, 337, SummaryFn.EndColumnKey, 79 }) };
        Keyword keyword = SummaryFn.PlayersKey;
        PlayerSummaryFn playerSummary = new PlayerSummaryFn();
        // Must be set before mapv invokes the instance. Otherwise PlayerSummaryFn treats the game
        // as not over.
        playerSummary.GameOver = gameOver;
        IObj playerSummaryWithMeta = ((IObj)playerSummary).withMeta((IPersistentMap)RT.mapUniqueKeys((object[])objArray));
        IFn mapv = (IFn)SummaryFn.MapvVar.getRawRoot();
        // mapv builds the vector eagerly, so no lazy work outlives this call. A state without
        // :players gives {:players []}.
        return assoc.invoke((object)empty, (object)keyword, (object)mapv.invoke((object)playerSummaryWithMeta, ((IFn)SummaryFn.PlayersKey).invoke(state)));
    }

    public override bool HasArity(int i) {
        if (i != 1) {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Computes the score: builds a scorer from the rules' :score-strategy and applies it to this
/// state's summary and game-over flag.
/// </summary>
public class ScoreFn : AFunction {
    internal static Keyword RulesKey;
    internal static Keyword ScoreStrategyKey;
    internal static Var MkScoreVar;
    internal static Var GameOverVar;
    internal static Var SummaryVar;

    static ScoreFn() {
        ScoreFn.RulesKey = Keyword.intern((string)null, "rules");
        ScoreFn.ScoreStrategyKey = Keyword.intern((string)null, "score-strategy");
        ScoreFn.MkScoreVar = RT.var("norsavel.big-two.score", "mk-score");
        ScoreFn.GameOverVar = RT.var("norsavel.big-two", "game-over?");
        ScoreFn.SummaryVar = RT.var("norsavel.big-two", "summary");
    }

    public ScoreFn() {
    }

    public override object invoke(object state) {
        // If :rules or :score-strategy is missing, the chained keyword lookups give null, and null
        // is what reaches mk-score.
        object strategy = ((IFn)ScoreFn.ScoreStrategyKey).invoke(((IFn)ScoreFn.RulesKey).invoke(state));
        // mk-score must return something callable, because the result is cast to IFn below; any
        // other value throws InvalidCastException.
        object scorer = ((IFn)ScoreFn.MkScoreVar.getRawRoot()).invoke(strategy);
        // The scorer gets three arguments: null, then the summary, then the game-over flag. C#
        // evaluates arguments left to right, so summary runs before game-over?. Because summary
        // also calls game-over? internally, game-over? runs twice for each score.
        return ((IFn)scorer).invoke(null, ((IFn)ScoreFn.SummaryVar.getRawRoot()).invoke(state), ((IFn)ScoreFn.GameOverVar.getRawRoot()).invoke(state));
    }

    public override bool HasArity(int i) {
        if (i != 1) {
            return false;
        }
        return true;
    }
}

namespace norsavel {
    /// <summary>
    /// Sets the root of norsavel.big-two/hide-others-hand-cards to a new HideOthersHandCardsFn and
    /// attaches arglists, doc and source-position metadata. The arglist documents a map argument
    /// destructured by seven state keys, followed by pos.
    /// </summary>
    public static class big_two_expr_30 {
        public static void eval() {
            Var var = RT.var("norsavel.big-two", "hide-others-hand-cards");
            var.bindRoot((object)new HideOthersHandCardsFn());
            // These symbols follow the same order as the record-constructor arguments in
            // HideOthersHandCardsFn.invoke.
            object[] stateKeys = new object[] { Symbol.intern((string)null, "players"), Symbol.intern((string)null, "on-table"), Symbol.intern((string)null, "on-turn"), Symbol.intern((string)null, "next-pos"), Symbol.intern((string)null, "move-cnt"), Symbol.intern((string)null, "game-over?"), Symbol.intern((string)null, "rules") };
            object[] arglists = new object[] { RT.vector(new object[] { RT.mapUniqueKeys(new object[] { Keyword.intern((string)null, "keys"), RT.vector(stateKeys) }), Symbol.intern((string)null, "pos") }) };
            object[] sourceSpan = new object[] { Keyword.intern((string)null, "start-line"), 293, Keyword.intern((string)null, "start-column"), 2, Keyword.intern((string)null, "end-line"), 301, Keyword.intern((string)null, "end-column"), 92 };
            var.setMeta((IPersistentMap)RT.mapUniqueKeys(new object[] { Keyword.intern((string)null, "arglists"), PersistentList.create((IList)arglists), Keyword.intern((string)null, "doc"), "Hide other players cards, replace the known cards by their unknown representation.", Keyword.intern((string)null, "source-span"), RT.mapUniqueKeys((object[])sourceSpan), Keyword.intern((string)null, "column"), 2, Keyword.intern((string)null, "line"), 293, Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/norsavel/big-two-master/src/norsavel/big_two.cljc" }));
        }
    }

    /// <summary>
    /// Registers a function spec for norsavel.big-two/next-pos: one argument conforming to the
    /// registry's state spec, with the return value described by :state/next-pos. Registration puts
    /// the spec in the registry and leaves the var's root unchanged.
    /// </summary>
    public static class big_two_expr_31 {
        public static void eval() {
            IFn defImpl = (IFn)RT.var("clojure.spec.alpha", "def-impl").getRawRoot();
            object[] argsForm = new object[] { Symbol.intern("clojure.spec.alpha", "cat"), Keyword.intern((string)null, "state"), Keyword.intern("norsavel.big-two.specs.registry", "state") };
            object[] fspecForm = new object[] { Symbol.intern("clojure.spec.alpha", "fspec"), Keyword.intern((string)null, "args"), PersistentList.create((IList)argsForm), Keyword.intern((string)null, "ret"), Keyword.intern("state", "next-pos") };
            // fspec-impl receives, in order: the args spec built by cat-impl (one key :state with
            // one predicate and its form), that spec's quoted form, the return spec and its form,
            // then null for the :fn spec, its form and the generator. No relation between
            // arguments and result is therefore described.
            defImpl.invoke(Symbol.intern("norsavel.big-two", "next-pos"), (object)PersistentList.create((IList)fspecForm), (object)((IFn)RT.var("clojure.spec.alpha", "fspec-impl").getRawRoot()).invoke(((IFn)RT.var("clojure.spec.alpha", "spec-impl").getRawRoot()).invoke((object)PersistentList.create((IList)argsForm), ((IFn)RT.var("clojure.spec.alpha", "cat-impl").getRawRoot()).invoke(RT.vector(new object[] { Keyword.intern((string)null, "state") }), RT.vector(new object[] { Keyword.intern("norsavel.big-two.specs.registry", "state") }), RT.vector(new object[] { Keyword.intern("norsavel.big-two.specs.registry", "state") })), (object)null, (object)null), (object)PersistentList.create((IList)(new object[] { Symbol.intern("clojure.spec.alpha", "cat"), Keyword.intern((string)null, "state"), Keyword.intern("norsavel.big-two.specs.registry", "state") })), ((IFn)RT.var("clojure.spec.alpha", "spec-impl").getRawRoot()).invoke(Keyword.intern("state", "next-pos"), (object)Keyword.intern("state", "next-pos"), (object)null, (object)null), Keyword.intern("state", "next-pos"), null, null, (object)null));
        }
    }

    /// <summary>
    /// Binds next-pos to a NextPosFn instance and gives it a one-argument arglist and doc metadata.
    /// </summary>
    public static class big_two_expr_32 {
        public static void eval() {
            Var var = RT.var("norsavel.big-two", "next-pos");
            // Replacing the root affects later calls through the var, including SummaryFn-style
            // lookups that read roots at call time.
            var.bindRoot((object)new NextPosFn());
            object[] argNames = new object[] { Symbol.intern((string)null, "state") };
            object[] sourceSpan = new object[] { Keyword.intern((string)null, "start-line"), 307, Keyword.intern((string)null, "start-column"), 2, Keyword.intern((string)null, "end-line"), 310, Keyword.intern((string)null, "end-column"), 21 };
            var.setMeta((IPersistentMap)RT.mapUniqueKeys(new object[] { Keyword.intern((string)null, "arglists"), PersistentList.create((IList)(new object[] { RT.vector(argNames) })), Keyword.intern((string)null, "doc"), "Returns next move pos.", Keyword.intern((string)null, "source-span"), (object)RT.mapUniqueKeys(sourceSpan), Keyword.intern((string)null, "column"), 2, Keyword.intern((string)null, "line"), 307, Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/norsavel/big-two-master/src/norsavel/big_two.cljc" }));
        }
    }

    /// <summary>
    /// Function spec for winner, with the same one-argument shape as next-pos; the return value is
    /// described by :state/winner.
    /// </summary>
    public static class big_two_expr_33 {
        public static void eval() {
            IFn defImpl = (IFn)RT.var("clojure.spec.alpha", "def-impl").getRawRoot();
            object[] argsForm = new object[] { Symbol.intern("clojure.spec.alpha", "cat"), Keyword.intern((string)null, "state"), Keyword.intern("norsavel.big-two.specs.registry", "state") };
            object[] fspecForm = new object[] { Symbol.intern("clojure.spec.alpha", "fspec"), Keyword.intern((string)null, "args"), PersistentList.create((IList)argsForm), Keyword.intern((string)null, "ret"), Keyword.intern("state", "winner") };
            defImpl.invoke(Symbol.intern("norsavel.big-two", "winner"), (object)(PersistentList.create((IList)fspecForm)), (object)((IFn)RT.var("clojure.spec.alpha", "fspec-impl").getRawRoot()).invoke(((IFn)RT.var("clojure.spec.alpha", "spec-impl").getRawRoot()).invoke((object)PersistentList.create((IList)argsForm), ((IFn)RT.var("clojure.spec.alpha", "cat-impl").getRawRoot()).invoke(RT.vector(new object[] { Keyword.intern((string)null, "state") }), RT.vector(new object[] { Keyword.intern("norsavel.big-two.specs.registry", "state") }), RT.vector(new object[] { Keyword.intern("norsavel.big-two.specs.registry", "state") })), (object)null, (object)null), (object)PersistentList.create((IList)(new object[] { Symbol.intern("clojure.spec.alpha", "cat"), Keyword.intern((string)null, "state"), Keyword.intern("norsavel.big-two.specs.registry", "state") })), ((IFn)RT.var("clojure.spec.alpha", "spec-impl").getRawRoot()).invoke(Keyword.intern("state", "winner"), (object)Keyword.intern("state", "winner"), (object)null, (object)null), Keyword.intern("state", "winner"), null, null, (object)null));
        }
    }

    /// <summary>
    /// Binds winner to a WinnerFn instance with a one-argument arglist and doc metadata.
    /// </summary>
    public static class big_two_expr_34 {
        public static void eval() {
            Var var = RT.var("norsavel.big-two", "winner");
            var.bindRoot((object)new WinnerFn());
            object[] argNames = new object[] { Symbol.intern((string)null, "state") };
            object[] sourceSpan = new object[] { Keyword.intern((string)null, "start-line"), 316, Keyword.intern((string)null, "start-column"), 2, Keyword.intern((string)null, "end-line"), 319, Keyword.intern((string)null, "end-column"), 25 };
            var.setMeta((IPersistentMap)RT.mapUniqueKeys(new object[] { Keyword.intern((string)null, "arglists"), PersistentList.create((IList)(new object[] { RT.vector(argNames) })), Keyword.intern((string)null, "doc"), "Returns the winner of this `game`, if game not ended yet, returns nil.", Keyword.intern((string)null, "source-span"), (object)RT.mapUniqueKeys(sourceSpan), Keyword.intern((string)null, "column"), 2, Keyword.intern((string)null, "line"), 316, Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/norsavel/big-two-master/src/norsavel/big_two.cljc" }));
        }
    }

    /// <summary>
    /// Function spec for summary: one state argument, with the return value described by the
    /// registry's summary spec.
    /// </summary>
    public static class big_two_expr_35 {
        public static void eval() {
            IFn defImpl = (IFn)RT.var("clojure.spec.alpha", "def-impl").getRawRoot();
            object[] argsForm = new object[] { Symbol.intern("clojure.spec.alpha", "cat"), Keyword.intern((string)null, "state"), Keyword.intern("norsavel.big-two.specs.registry", "state") };
            object[] fspecForm = new object[] { Symbol.intern("clojure.spec.alpha", "fspec"), Keyword.intern((string)null, "args"), PersistentList.create((IList)argsForm), Keyword.intern((string)null, "ret"), Keyword.intern("norsavel.big-two.specs.registry", "summary") };
            defImpl.invoke(Symbol.intern("norsavel.big-two", "summary"), (object)(PersistentList.create((IList)fspecForm)), (object)((IFn)RT.var("clojure.spec.alpha", "fspec-impl").getRawRoot()).invoke(((IFn)RT.var("clojure.spec.alpha", "spec-impl").getRawRoot()).invoke((object)PersistentList.create((IList)argsForm), ((IFn)RT.var("clojure.spec.alpha", "cat-impl").getRawRoot()).invoke(RT.vector(new object[] { Keyword.intern((string)null, "state") }), RT.vector(new object[] { Keyword.intern("norsavel.big-two.specs.registry", "state") }), RT.vector(new object[] { Keyword.intern("norsavel.big-two.specs.registry", "state") })), (object)null, (object)null), (object)PersistentList.create((IList)(new object[] { Symbol.intern("clojure.spec.alpha", "cat"), Keyword.intern((string)null, "state"), Keyword.intern("norsavel.big-two.specs.registry", "state") })), ((IFn)RT.var("clojure.spec.alpha", "spec-impl").getRawRoot()).invoke(Keyword.intern("norsavel.big-two.specs.registry", "summary"), (object)Keyword.intern("norsavel.big-two.specs.registry", "summary"), (object)null, (object)null), Keyword.intern("norsavel.big-two.specs.registry", "summary"), null, null, (object)null));
        }
    }

    /// <summary>
    /// Binds summary to a SummaryFn instance. ScoreFn reaches it through this var on each call, so
    /// the var must be bound before scores are computed.
    /// </summary>
    public static class big_two_expr_36 {
        public static void eval() {
            Var var = RT.var("norsavel.big-two", "summary");
            var.bindRoot((object)new SummaryFn());
            object[] argNames = new object[] { Symbol.intern((string)null, "state") };
            object[] sourceSpan = new object[] { Keyword.intern((string)null, "start-line"), 325, Keyword.intern((string)null, "start-column"), 2, Keyword.intern((string)null, "end-line"), 338, Keyword.intern((string)null, "end-column"), 32 };
            var.setMeta((IPersistentMap)RT.mapUniqueKeys(new object[] { Keyword.intern((string)null, "arglists"), PersistentList.create((IList)(new object[] { RT.vector(argNames) })), Keyword.intern((string)null, "doc"), "Return the summary data this `game`.", Keyword.intern((string)null, "source-span"), (object)RT.mapUniqueKeys(sourceSpan), Keyword.intern((string)null, "column"), 2, Keyword.intern((string)null, "line"), 325, Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/norsavel/big-two-master/src/norsavel/big_two.cljc" }));
        }
    }

    /// <summary>
    /// Function spec for score: one state argument, with the return value described by the
    /// registry's score spec. As with the others, no :fn relation or generator is given.
    /// </summary>
    public static class big_two_expr_37 {
        public static void eval() {
            IFn defImpl = (IFn)RT.var("clojure.spec.alpha", "def-impl").getRawRoot();
            object[] argsForm = new object[] { Symbol.intern("clojure.spec.alpha", "cat"), Keyword.intern((string)null, "state"), Keyword.intern("norsavel.big-two.specs.registry", "state") };
            object[] fspecForm = new object[] { Symbol.intern("clojure.spec.alpha", "fspec"), Keyword.intern((string)null, "args"), PersistentList.create((IList)argsForm), Keyword.intern((string)null, "ret"), Keyword.intern("norsavel.big-two.specs.registry", "score") };
            defImpl.invoke(Symbol.intern("norsavel.big-two", "score"), (object)(PersistentList.create((IList)fspecForm)), (object)((IFn)RT.var("clojure.spec.alpha", "fspec-impl").getRawRoot()).invoke(((IFn)RT.var("clojure.spec.alpha", "spec-impl").getRawRoot()).invoke((object)PersistentList.create((IList)argsForm), ((IFn)RT.var("clojure.spec.alpha", "cat-impl").getRawRoot()).invoke(RT.vector(new object[] { Keyword.intern((string)null, "state") }), RT.vector(new object[] { Keyword.intern("norsavel.big-two.specs.registry", "state") }), RT.vector(new object[] { Keyword.intern("norsavel.big-two.specs.registry", "state") })), (object)null, (object)null), (object)PersistentList.create((IList)(new object[] { Symbol.intern("clojure.spec.alpha", "cat"), Keyword.intern((string)null, "state"), Keyword.intern("norsavel.big-two.specs.registry", "state") })), ((IFn)RT.var("clojure.spec.alpha", "spec-impl").getRawRoot()).invoke(Keyword.intern("norsavel.big-two.specs.registry", "score"), (object)Keyword.intern("norsavel.big-two.specs.registry", "score"), (object)null, (object)null), Keyword.intern("norsavel.big-two.specs.registry", "score"), null, null, (object)null));
        }
    }
}
