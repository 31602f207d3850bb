/*
 * Sets up a multimethod advance in the nornerio.eqw.playing namespace that routes a playing state
 * by its :next-act key, registers two methods on it for a failed throw, and binds vars for a
 * hint-queue builder, a failed-throw starter and a factory for a card-comparison closure.
 * compensate-throw-failed puts :next-act :declare-throw-failed and a :throw-failed-info map into
 * the state. The next advance call runs the declare handler, which flags the failing player's
 * earlier moves, returns their original cards, clears the round's winner and score cards and sets
 * :next-act :throw-failed-play. The advance call after that runs the play handler, which records
 * the move as the round winner, removes its cards, moves :next-pos on and drops :next-act and
 * :throw-failed-info. DefineAdvance must run before either register method, since both cast the
 * advance var's root to MultiFn.
 */
using System;
using clojure.lang;

namespace nornerio.eqw
    {
    public static class playing_expr_61
        {
        /// <summary>
        /// Interns the var build-hint-main-queue, binds its root to a HintQueueBuilder instance and
        /// then installs its metadata. The metadata marks the var private. Its arglist is a state
        /// map destructured for hint-main-cards? and hinted-no-main, with hinted-no-main defaulting
        /// to an empty set, followed by main-info, current-pos, round-finished? and leader-pos. The
        /// arglist is documentation only and checks no call.
        /// </summary>
        public static void DefineBuildHintMainQueue()
            {
            Var buildHintMainQueue = RT.var("nornerio.eqw.playing", "build-hint-main-queue");
            buildHintMainQueue.bindRoot(new HintQueueBuilder());
            buildHintMainQueue.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "private"), RT.T,
                                                                        Keyword.intern(null, "arglists"),
                                                                        PersistentList.create(new object[]
                                                                            {
                                                                            RT.vector(
                                                                                RT.mapUniqueKeys(
                                                                                    Keyword.intern(null, "keys"),
                                                                                    RT.vector(
                                                                                        Symbol.intern(null, "hint-main-cards?"),
                                                                                        Symbol.intern(null, "hinted-no-main")),
                                                                                    Keyword.intern(null, "or"),
                                                                                    RT.mapUniqueKeys(
                                                                                        Symbol.intern(null, "hinted-no-main"),
                                                                                        PersistentHashSet.EMPTY),
                                                                                    Keyword.intern(null, "as"),
                                                                                    Symbol.intern(null, "state")),
                                                                                Symbol.intern(null, "main-info"),
                                                                                Symbol.intern(null, "current-pos"),
                                                                                Symbol.intern(null, "round-finished?"),
                                                                                Symbol.intern(null, "leader-pos"))
                                                                            }),
                                                                        Keyword.intern(null, "doc"),
                                                                        "构建报主队列。先场景A（当前玩家无主），再场景B（A 那一回合结束时其他玩家报剩余主牌数量）。\n   返回 {:queue [...] :scenario-b? bool} 或 nil（队列为空 / 未启用）。\n   报主期约束：A 与 B 都仅在本回合 + 整局首个出现无主的回合内触发，由 `:hinted-main-counts?` 关闭。",
                                                                        Keyword.intern(null, "source-span"),
                                                                        RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 848,
                                                                                         Keyword.intern(null, "start-column"), 2,
                                                                                         Keyword.intern(null, "end-line"), 863,
                                                                                         Keyword.intern(null, "end-column"), 67),
                                                                        Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"),
                                                                        848, Keyword.intern(null, "file"),
                                                                        "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/playing.cljc"));
            }
        }

    public static class playing_expr_62
        {
        /// <summary>
        /// Empty body, so calling it changes no var and its place in the call order does not
        /// matter.
        /// </summary>
        public static void DoNothing()
            {
            }
        }
    }

/// <summary>
/// Dispatch function for the advance multimethod: it picks the handler from the state's :next-act
/// value and ignores the move. DefineAdvance wraps it with source-position metadata when it creates
/// the multimethod.
/// </summary>
public class NextActDispatcher : AFunction
    {
    internal static Keyword NextActKey;


    static NextActDispatcher()
        {
        NextActKey = Keyword.intern(null, "next-act");
        }


    public NextActDispatcher()
        {
        }


    /// <summary>
    /// Invoking a keyword looks it up in its argument, so this returns (:next-act state), or nil
    /// when the key is absent. The second argument, the move, plays no part in choosing the method.
    /// Example: a state holding :next-act :throw-failed-play dispatches to ThrowFailedPlayHandler.
    /// </summary>
    public override Object invoke(Object state, Object i)

        {
        return ((IFn)NextActKey).invoke(state);
        }


    /// <summary>
    /// Only the two-argument form is accepted, matching the (state, move) calls advance receives.
    /// </summary>
    public override bool HasArity(int i)
        {
        if (i != 2) return false;
        return true;
        }
    }

namespace nornerio.eqw
    {
    public static class playing_expr_63
        {
        /// <summary>
        /// Sets up advance the way defmulti does: metadata first, then a new MultiFn only when
        /// needed. Returning early on an existing MultiFn keeps the methods that
        /// RegisterDeclareThrowFailed and RegisterThrowFailedPlay added if this runs again. Both of
        /// those need this to have run first.
        /// </summary>
        public static void DefineAdvance()
            {
            var advanceVar = RT.var("nornerio.eqw.playing", "advance");
            advanceVar.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "doc"),
                                                                "打牌状态 `state` 被 `move` 推动, 返回结果的状态。\n   根据 `:next-act` 分发到对应的行内行动处理函数。",
                                                                Keyword.intern(null, "file"),
                                                                "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/playing.cljc"));
            bool noRoot = !advanceVar.hasRoot();
            // The early return is taken only when a root exists and it is already a MultiFn. An
            // unbound var, or one bound to any other value, gets a fresh multimethod with an empty
            // method table.
            if (noRoot ? false : advanceVar.deref() is MultiFn) return;

            // The MultiFn picks a method with NextActDispatcher, falls back to the :default
            // dispatch value and matches through the global hierarchy. When no method matches a
            // :next-act value, it uses a method registered under :default, and the call fails if
            // there is none.
            advanceVar.bindRoot(new MultiFn("advance",
                                            (IFn)new NextActDispatcher().withMeta(
                                                RT.mapUniqueKeys(
                                                    Keyword.intern(null, "line"), 999,
                                                    Keyword.intern(null, "column"), 4,
                                                    Keyword.intern(null, "source-span"),
                                                    RT.mapUniqueKeys(
                                                        Keyword.intern(null, "start-line"), 999,
                                                        Keyword.intern(null, "start-column"), 4,
                                                        Keyword.intern(null, "end-line"), 999,
                                                        Keyword.intern(null, "end-column"), 35))),
                                            Keyword.intern(null, "default"),
                                            (IRef)RT.var("clojure.core", "global-hierarchy")));

            // Re-applies the same doc and file map after the root is bound, so the var carries the
            // same metadata as it does on the early-return path.
            advanceVar.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "doc"),
                                                                "打牌状态 `state` 被 `move` 推动, 返回结果的状态。\n   根据 `:next-act` 分发到对应的行内行动处理函数。",
                                                                Keyword.intern(null, "file"),
                                                                "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/playing.cljc"));
            }
        }
    }

/// <summary>
/// Per-move mapper built by DeclareThrowFailedHandler. It holds the failing player's position in
/// pos, adds :throw-failed? true to each move made from that position and returns other moves
/// unchanged.
/// </summary>
public class ThrowFailedMarker : AFunction
    {
    internal static Keyword PosKey;
    internal static Keyword ThrowFailedKey;
    internal static Var AssocVar;
    internal static Var EqualsVar;
    /// <summary>
    /// The caller sets this after construction, and invoke reads it for each move. While unset it
    /// is null, and then moves whose :pos is nil or missing match, since (= nil nil) is true.
    /// </summary>
    internal Object pos;


    static ThrowFailedMarker()
        {
        PosKey = Keyword.intern(null, "pos");
        ThrowFailedKey = Keyword.intern(null, "throw-failed?");
        AssocVar = RT.var("clojure.core", "assoc");
        EqualsVar = RT.var("clojure.core", "=");
        }


    public ThrowFailedMarker()
        {
        }


    /// <summary>
    /// Example: with pos 2, {:pos 2 :cards c} becomes {:pos 2 :cards c :throw-failed? true}, while
    /// {:pos 0 :cards c} comes back as it was.
    /// </summary>
    public override Object invoke(Object m)
        {
        object movePos = ((IFn)PosKey).invoke(m);
        object samePosResult = ((IFn)EqualsVar.getRawRoot()).invoke(movePos, pos);
        // Clojure truthiness: a non-bool result counts as true unless it is null. The handlers
        // below use the same test for their seq checks.
        bool samePos = samePosResult is bool ? (bool)samePosResult : samePosResult != null;
        return samePos
                   ? ((IFn)AssocVar.getRawRoot()).invoke(m, ThrowFailedKey, RT.T)
                   : m;
        }


    /// <summary>
    /// Accepts one argument only, which is how mapv calls it for each move.
    /// </summary>
    public override bool HasArity(int i)
        {
        if (i != 1) return false;
        return true;
        }
    }

/// <summary>
/// advance method registered under :declare-throw-failed. It undoes the round's current outcome for
/// a failed throw and hands play to the failing player. It flags that player's earlier moves,
/// appends the declaring move, empties the score cards, clears the winner position and cards,
/// returns the original cards to the hand and routes the next advance to :throw-failed-play.
/// </summary>
public class DeclareThrowFailedHandler : AFunction
    {
    internal static Keyword StartLineKey;
    internal static Keyword SourceSpanKey;
    internal static Keyword MovesKey;
    internal static Keyword ScoreCardsKey;
    internal static Keyword NextPosKey;
    internal static Keyword EndColumnKey;
    internal static Keyword PosKey;
    internal static Keyword ThrowFailedKey;
    internal static Keyword CurrentRoundKey;
    internal static Keyword ColumnKey;
    internal static Keyword PlayerCardsKey;
    internal static Keyword OriginalCardsKey;
    internal static Keyword LineKey;
    internal static Keyword ThrowFailedPlayKey;
    internal static Keyword NextActKey;
    internal static Keyword EndLineKey;
    internal static Keyword StartColumnKey;
    internal static Keyword WinnerPosKey;
    internal static Keyword WinnerCardsKey;
    internal static Keyword ThrowFailedInfoKey;
    internal static Var IntoVar;
    internal static Var MapvVar;
    internal static Var AssocVar;
    internal static Var SeqVar;
    internal static Var EqualsVar;
    internal static Var IsSeqVar;
    internal static Var ConjVar;
    internal static Var AssocInVar;
    internal static Var UpdateInVar;


    /// <summary>
    /// Keywords and vars are looked up once per type here, but invoke reads each var's root on
    /// every call instead of caching the function.
    /// </summary>
    static DeclareThrowFailedHandler()
        {
        StartLineKey = Keyword.intern(null, "start-line");
        SourceSpanKey = Keyword.intern(null, "source-span");
        MovesKey = Keyword.intern(null, "moves");
        ScoreCardsKey = Keyword.intern(null, "score-cards");
        NextPosKey = Keyword.intern(null, "next-pos");
        EndColumnKey = Keyword.intern(null, "end-column");
        PosKey = Keyword.intern(null, "pos");
        ThrowFailedKey = Keyword.intern(null, "throw-failed?");
        CurrentRoundKey = Keyword.intern(null, "current-round");
        ColumnKey = Keyword.intern(null, "column");
        PlayerCardsKey = Keyword.intern(null, "player-cards");
        OriginalCardsKey = Keyword.intern(null, "original-cards");
        LineKey = Keyword.intern(null, "line");
        ThrowFailedPlayKey = Keyword.intern(null, "throw-failed-play");
        NextActKey = Keyword.intern(null, "next-act");
        EndLineKey = Keyword.intern(null, "end-line");
        StartColumnKey = Keyword.intern(null, "start-column");
        WinnerPosKey = Keyword.intern(null, "winner-pos");
        WinnerCardsKey = Keyword.intern(null, "winner-cards");
        ThrowFailedInfoKey = Keyword.intern(null, "throw-failed-info");
        IntoVar = RT.var("clojure.core", "into");
        MapvVar = RT.var("clojure.core", "mapv");
        AssocVar = RT.var("clojure.core", "assoc");
        SeqVar = RT.var("clojure.core", "seq");
        EqualsVar = RT.var("clojure.core", "=");
        IsSeqVar = RT.var("clojure.core", "seq?");
        ConjVar = RT.var("clojure.core", "conj");
        AssocInVar = RT.var("clojure.core", "assoc-in");
        UpdateInVar = RT.var("clojure.core", "update-in");
        }


    public DeclareThrowFailedHandler()
        {
        }


    public override Object invoke(Object stateArg, Object move)
        {
        // A state given as a seq is read as alternating keys and values into a hash map, as map
        // destructuring treats seqs. For example (:next-pos 1 :players-num 4) becomes {:next-pos 1
        // :players-num 4}. Any other value is used as is, so the updates below work on a map in
        // both cases.
        object stateIsSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(stateArg);
        object stateMap   = (stateIsSeq is bool ? (bool)stateIsSeq : stateIsSeq != null)
                                ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(stateArg))
                                : stateArg;
        object state        = stateMap;
        // :throw-failed-info gets the same seq-to-map treatment. It is read for :pos and
        // :original-cards, the keys CompensateThrowFailedFn writes. A missing info map gives nil
        // for both, and those nils flow into the marker and the hand update below.
        object info         = RT.get(stateMap, ThrowFailedInfoKey);
        object infoIsSeq    = ((IFn)IsSeqVar.getRawRoot()).invoke(info);
        object infoMap      = (infoIsSeq is bool ? (bool)infoIsSeq : infoIsSeq != null)
                                  ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(info))
                                  : info;
        object pos          = RT.get(infoMap, PosKey);
        object player_cards = RT.get(infoMap, OriginalCardsKey);
        // Read from the incoming state before any update, so only moves already in the round get
        // marked. The move argument is appended afterwards and never receives :throw-failed?. When
        // the round has no moves, mapv yields [] and the result is [move].
        object moves        = ((IFn)MovesKey).invoke(((IFn)CurrentRoundKey).invoke(state));
        // The four assoc-in locals hold the same core function and differ only in which path each
        // one writes below.
        IFn    assocFn              = (IFn)AssocVar.getRawRoot();
        IFn    updateInFn           = (IFn)UpdateInVar.getRawRoot();
        IFn    assocInWinnerCards   = (IFn)AssocInVar.getRawRoot();
        IFn    assocInWinnerPos     = (IFn)AssocInVar.getRawRoot();
        IFn    assocInScoreCards    = (IFn)AssocInVar.getRawRoot();
        IFn    assocInMoves         = (IFn)AssocInVar.getRawRoot();
        IPersistentVector movesPath = RT.vector(CurrentRoundKey, MovesKey);
        IFn    conjFn               = (IFn)ConjVar.getRawRoot();
        IFn    mapvFn               = (IFn)MapvVar.getRawRoot();
        ThrowFailedMarker marker    = new ThrowFailedMarker();
        // pos must be assigned before the marker reaches mapv, because invoke reads it for every
        // move.
        marker.pos = pos;
        // Steps run innermost first. Moves become (conj (mapv marker moves) move), :score-cards
        // becomes [], and :winner-pos and :winner-cards become nil. Then [:player-cards pos] gets
        // (into hand original-cards), and :next-act :throw-failed-play and :next-pos pos are set.
        // Example: pos 2, moves [{:pos 0} {:pos 2}] and declaring move d give [{:pos 0} {:pos 2
        // :throw-failed? true} d]. A missing hand makes into start from nil, producing a list.
        // :throw-failed-info stays for the next step.
        return assocFn.invoke(
            updateInFn.invoke(
                assocInWinnerCards.invoke(
                    assocInWinnerPos.invoke(
                        assocInScoreCards.invoke(
                            assocInMoves.invoke(state,
                                                movesPath,
                                                conjFn.invoke(
                                                    mapvFn.invoke(
                                                        marker.withMeta(
                                                            RT.mapUniqueKeys(LineKey, 1009,
                                                                             ColumnKey, 32,
                                                                             SourceSpanKey,
                                                                             RT.mapUniqueKeys(
                                                                                 StartLineKey, 1009,
                                                                                 StartColumnKey, 32,
                                                                                 EndLineKey, 1011,
                                                                                 EndColumnKey, 44))), moves),
                                                    move)), RT.vector(CurrentRoundKey, ScoreCardsKey),
                            PersistentVector.EMPTY), RT.vector(CurrentRoundKey, WinnerPosKey), null),
                    RT.vector(CurrentRoundKey, WinnerCardsKey), null),
                RT.vector(PlayerCardsKey, pos), IntoVar.getRawRoot(), player_cards), NextActKey, ThrowFailedPlayKey,
            NextPosKey, pos);
        }


    public override bool HasArity(int i)
        {
        if (i != 2) return false;
        return true;
        }
    }

namespace nornerio.eqw
    {
    public static class playing_expr_64
        {
        /// <summary>
        /// Adds the handler to advance's method table under :declare-throw-failed. addMethod
        /// replaces any earlier method for that value, so running this twice still leaves one
        /// method. If DefineAdvance has not run, the cast of the root to MultiFn fails.
        /// </summary>
        public static void RegisterDeclareThrowFailed()
            {
            ((MultiFn)RT.var("nornerio.eqw.playing", "advance").getRawRoot())
                .addMethod(
                    Keyword.intern(null, "declare-throw-failed"), new DeclareThrowFailedHandler());
            }
        }

    public static class playing_expr_65
        {
        public static void DoNothing()
            {
            }
        }
    }

/// <summary>
/// advance method registered under :throw-failed-play, the step that follows
/// DeclareThrowFailedHandler. It records the move as the round's winning play, scores its cards,
/// removes them from the mover's hand, moves :next-pos on and clears :next-act and
/// :throw-failed-info, which ends the failed-throw sequence.
/// </summary>
public class ThrowFailedPlayHandler : AFunction
    {
    internal static Keyword MovesKey;
    internal static Keyword ScoreCardsKey;
    internal static Keyword NextPosKey;
    internal static Keyword PosKey;
    internal static Keyword CurrentRoundKey;
    internal static Keyword PlayerCardsKey;
    internal static Keyword NextActKey;
    internal static Keyword CardsKey;
    internal static Keyword WinnerPosKey;
    internal static Keyword WinnerCardsKey;
    internal static Keyword CardsScoreKey;
    internal static Keyword ThrowFailedInfoKey;
    internal static Keyword PlayersNumKey;
    internal static Var IntoVar;
    internal static Var ScoreCardsVar;
    internal static Var UpdateVar;
    internal static Var PartialVar;
    internal static Var SeqVar;
    internal static Var DissocVar;
    internal static Var IsSeqVar;
    internal static Var ConjVar;
    internal static Var NextPlayPosVar;
    internal static Var AssocInVar;
    internal static Var UpdateInVar;
    internal static Var RemoveCardsFromHandVar;


    /// <summary>
    /// score-cards, next-play-pos and remove-cards-from-hand come from nornerio.eqw.core. RT.var
    /// creates them unbound if that namespace has not defined them, and invoking an unbound root
    /// fails.
    /// </summary>
    static ThrowFailedPlayHandler()
        {
        MovesKey = Keyword.intern(null, "moves");
        ScoreCardsKey = Keyword.intern(null, "score-cards");
        NextPosKey = Keyword.intern(null, "next-pos");
        PosKey = Keyword.intern(null, "pos");
        CurrentRoundKey = Keyword.intern(null, "current-round");
        PlayerCardsKey = Keyword.intern(null, "player-cards");
        NextActKey = Keyword.intern(null, "next-act");
        CardsKey = Keyword.intern(null, "cards");
        WinnerPosKey = Keyword.intern(null, "winner-pos");
        WinnerCardsKey = Keyword.intern(null, "winner-cards");
        CardsScoreKey = Keyword.intern(null, "cards-score");
        ThrowFailedInfoKey = Keyword.intern(null, "throw-failed-info");
        PlayersNumKey = Keyword.intern(null, "players-num");
        IntoVar = RT.var("clojure.core", "into");
        ScoreCardsVar = RT.var("nornerio.eqw.core", "score-cards");
        UpdateVar = RT.var("clojure.core", "update");
        PartialVar = RT.var("clojure.core", "partial");
        SeqVar = RT.var("clojure.core", "seq");
        DissocVar = RT.var("clojure.core", "dissoc");
        IsSeqVar = RT.var("clojure.core", "seq?");
        ConjVar = RT.var("clojure.core", "conj");
        NextPlayPosVar = RT.var("nornerio.eqw.core", "next-play-pos");
        AssocInVar = RT.var("clojure.core", "assoc-in");
        UpdateInVar = RT.var("clojure.core", "update-in");
        RemoveCardsFromHandVar = RT.var("nornerio.eqw.core", "remove-cards-from-hand");
        }


    public ThrowFailedPlayHandler()
        {
        }


    public override Object invoke(Object stateArg, Object moveArg)
        {
        // Uses the same seq-to-map conversion as DeclareThrowFailedHandler, applied to both state
        // and move. The converted move map is the value appended to the round's moves.
        object stateIsSeq  = ((IFn)IsSeqVar.getRawRoot()).invoke(stateArg);
        object stateMap    = (stateIsSeq is bool ? (bool)stateIsSeq : stateIsSeq != null)
                                 ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(stateArg))
                                 : stateArg;
        object state       = stateMap;
        // :players-num is passed to next-play-pos and :cards-score to score-cards. Both are read
        // from the converted state before any update.
        object players_num = RT.get(stateMap, PlayersNumKey);
        object cards_score = RT.get(stateMap, CardsScoreKey);
        object moveIsSeq   = ((IFn)IsSeqVar.getRawRoot()).invoke(moveArg);
        object moveMap     = (moveIsSeq is bool ? (bool)moveIsSeq : moveIsSeq != null)
                                 ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(moveArg))
                                 : moveArg;
        object move        = moveMap;
        // pos and cards come from the move, not from :throw-failed-info, so the forced play is
        // whatever this move carries.
        object pos         = RT.get(moveMap, PosKey);
        object cards       = RT.get(moveMap, CardsKey);
        // Fixes cards-score as the first argument, so scoreCardsOf.invoke(cards) calls
        // (score-cards cards-score cards).
        IFn    scoreCardsOf = (IFn)((IFn)PartialVar.getRawRoot()).invoke(ScoreCardsVar.getRawRoot(), cards_score);
        // Innermost first: conj the move onto [:current-round :moves]; set :winner-pos to pos and
        // :winner-cards to cards; set :score-cards to (into [] (score-cards cards-score cards)),
        // which forces a vector; apply (remove-cards-from-hand hand cards) at [:player-cards pos];
        // replace :next-pos with (next-play-pos next-pos players-num); then drop :next-act and
        // :throw-failed-info. Right after the declare step, the :next-pos used is the failing
        // player's. Without :next-act, the next advance dispatches on nil.
        return ((IFn)DissocVar.getRawRoot()).invoke(
            ((IFn)UpdateVar.getRawRoot()).invoke(
                ((IFn)UpdateInVar.getRawRoot()).invoke(
                    ((IFn)AssocInVar.getRawRoot()).invoke(
                        ((IFn)AssocInVar.getRawRoot()).invoke(
                            ((IFn)AssocInVar.getRawRoot()).invoke(
                                ((IFn)UpdateInVar.getRawRoot()).invoke(state,
                                                                       RT.vector(CurrentRoundKey, MovesKey),
                                                                       ConjVar.getRawRoot(), move),
                                RT.vector(CurrentRoundKey, WinnerPosKey), pos),
                            RT.vector(CurrentRoundKey, WinnerCardsKey), cards),
                        RT.vector(CurrentRoundKey, ScoreCardsKey),
                        ((IFn)IntoVar.getRawRoot()).invoke(PersistentVector.EMPTY, scoreCardsOf.invoke(cards))),
                    RT.vector(PlayerCardsKey, pos), RemoveCardsFromHandVar.getRawRoot(), cards),
                NextPosKey, NextPlayPosVar.getRawRoot(), players_num),
            NextActKey, ThrowFailedInfoKey);
        }


    public override bool HasArity(int i)
        {
        if (i != 2) return false;
        return true;
        }
    }

namespace nornerio.eqw
    {
    public static class playing_expr_66
        {
        /// <summary>
        /// Registers ThrowFailedPlayHandler under :throw-failed-play, the value
        /// DeclareThrowFailedHandler writes to :next-act, which is how advance chains the two
        /// steps. DefineAdvance must have run first.
        /// </summary>
        public static void RegisterThrowFailedPlay()
            {
            ((MultiFn)RT.var("nornerio.eqw.playing", "advance").getRawRoot())
                .addMethod(
                    Keyword.intern(null, "throw-failed-play"), new ThrowFailedPlayHandler());
            }
        }

    public static class playing_expr_67
        {
        public static void DoNothing()
            {
            }
        }
    }

/// <summary>
/// Turns a move into the state a failed throw needs. It sets :next-act to :declare-throw-failed, so
/// the next advance runs DeclareThrowFailedHandler. It sets :next-pos to the state's :admin-pos and
/// stores the failure details from the move in :throw-failed-info. Other keys of state are left as
/// they were.
/// </summary>
public class CompensateThrowFailedFn : AFunction
    {
    internal static Keyword SmallerCardsKey;
    internal static Keyword ShouldCardsKey;
    internal static Keyword TargetPosKey;
    internal static Keyword MovesKey;
    internal static Keyword NextPosKey;
    internal static Keyword AdminPosKey;
    internal static Keyword PosKey;
    internal static Keyword CurrentRoundKey;
    internal static Keyword OriginalCardsKey;
    internal static Keyword NextActKey;
    internal static Keyword CardsKey;
    internal static Keyword DeclareThrowFailedKey;
    internal static Keyword ThrowFailedInfoKey;
    internal static Var FirstVar;
    internal static Var AssocVar;
    internal static Var SeqVar;
    internal static Var IsSeqVar;


    static CompensateThrowFailedFn()
        {
        SmallerCardsKey = Keyword.intern(null, "smaller-cards");
        ShouldCardsKey = Keyword.intern(null, "should-cards");
        TargetPosKey = Keyword.intern(null, "target-pos");
        MovesKey = Keyword.intern(null, "moves");
        NextPosKey = Keyword.intern(null, "next-pos");
        AdminPosKey = Keyword.intern(null, "admin-pos");
        PosKey = Keyword.intern(null, "pos");
        CurrentRoundKey = Keyword.intern(null, "current-round");
        OriginalCardsKey = Keyword.intern(null, "original-cards");
        NextActKey = Keyword.intern(null, "next-act");
        CardsKey = Keyword.intern(null, "cards");
        DeclareThrowFailedKey = Keyword.intern(null, "declare-throw-failed");
        ThrowFailedInfoKey = Keyword.intern(null, "throw-failed-info");
        FirstVar = RT.var("clojure.core", "first");
        AssocVar = RT.var("clojure.core", "assoc");
        SeqVar = RT.var("clojure.core", "seq");
        IsSeqVar = RT.var("clojure.core", "seq?");
        }


    public CompensateThrowFailedFn()
        {
        }


    public override Object invoke(Object state, Object moveArg)
        {
        // Only the move is converted from a seq. State is read with keyword lookups and passed to
        // assoc directly.
        object moveIsSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(moveArg);
        object moveMap   = (moveIsSeq is bool ? (bool)moveIsSeq : moveIsSeq != null)
                               ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(moveArg))
                               : moveArg;
        object maybe_cards = RT.get(moveMap, CardsKey);
        // The move's :should-cards is stored under :smaller-cards in the info map. Neither advance
        // handler shown here reads that key.
        object smaller_cards = RT.get(moveMap, ShouldCardsKey);
        object from_target_pos = RT.get(moveMap, TargetPosKey);
        // :target-pos wins when it is truthy. nil or false falls back to the :pos of the first
        // move in the current round. Example: no :target-pos and moves [{:pos 3} {:pos 0}] give
        // target 3. With no moves, first returns nil and the target is nil.
        object target_pos = (from_target_pos is bool ? (bool)from_target_pos : from_target_pos != null)
                                ? from_target_pos
                                : ((IFn)PosKey).invoke(
                                    ((IFn)FirstVar.getRawRoot()).invoke(((IFn)MovesKey).invoke(((IFn)CurrentRoundKey).invoke(state))));
        // One assoc sets three pairs: :next-act, :next-pos and :throw-failed-info. An existing
        // :throw-failed-info is replaced whole, not merged.
        return ((IFn)AssocVar.getRawRoot()).invoke(state, NextActKey, DeclareThrowFailedKey, NextPosKey,
                                                   ((IFn)AdminPosKey).invoke(state), ThrowFailedInfoKey, RT.mapUniqueKeys(PosKey,
                                                       target_pos, OriginalCardsKey, maybe_cards, SmallerCardsKey, smaller_cards));
        }


    public override bool HasArity(int i)
        {
        if (i != 2) return false;
        return true;
        }
    }

namespace nornerio.eqw
    {
    public static class playing_expr_68
        {
        /// <summary>
        /// Binds compensate-throw-failed to a CompensateThrowFailedFn and installs metadata whose
        /// arglist destructures cards, should-cards and target-pos from the move. Unlike
        /// build-hint-main-queue and make-beat-fn, this metadata has no :private entry.
        /// </summary>
        public static void DefineCompensateThrowFailed()
            {
            Var compensateThrowFailed = RT.var("nornerio.eqw.playing", "compensate-throw-failed");
            compensateThrowFailed.bindRoot(new CompensateThrowFailedFn());
            compensateThrowFailed.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"),
                                                                           PersistentList.create(new object[]
                                                                               {
                                                                               RT.vector(Symbol.intern(null, "state"),
                                                                                         RT.mapUniqueKeys(
                                                                                             Keyword.intern(null, "keys"),
                                                                                             RT.vector(Symbol.intern(null, "cards"),
                                                                                                       Symbol.intern(null, "should-cards"),
                                                                                                       Symbol.intern(null, "target-pos"))))
                                                                               }), Keyword.intern(null, "doc"),
                           "客户端因 unknown cards 无法检测甩牌失败，从 move 补偿 state 中缺失的 throw-failed 状态。",
                           Keyword.intern(null, "source-span"),
                           RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 1078, Keyword.intern(null, "start-column"),
                                            2,
                                            Keyword.intern(null, "end-line"), 1087, Keyword.intern(null, "end-column"),
                                            63), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 1078,
                           Keyword.intern(null, "file"),
                           "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/playing.cljc"));
            }
        }

    public static class playing_expr_69
        {
        public static void DoNothing()
            {
            }
        }
    }

/// <summary>
/// Two-argument predicate closed over a playing state. It answers false when throw-cards? holds for
/// the state and targetPos. Otherwise it returns beat? called with the state, core's cards-type
/// function, the cards and targetPos.
/// </summary>
public class BeatCheckFn : AFunction
    {
    internal static Var ThrowCardsPredicateVar;
    internal static Var BeatPredicateVar;
    internal static Var CardsTypeVar;
    internal static Var NotVar;
    /// <summary>
    /// MakeBeatFn sets this right after construction. Each closure keeps its own state, so closures
    /// made from different states do not affect each other.
    /// </summary>
    internal Object state;


    static BeatCheckFn()
        {
        ThrowCardsPredicateVar = RT.var("nornerio.eqw.playing", "throw-cards?");
        BeatPredicateVar = RT.var("nornerio.eqw.playing", "beat?");
        CardsTypeVar = RT.var("nornerio.eqw.core", "cards-type");
        NotVar = RT.var("clojure.core", "not");
        }


    public BeatCheckFn()
        {
        }


    public override Object invoke(Object cards, Object targetPos)
        {
        object throwCards = ((IFn)ThrowCardsPredicateVar.getRawRoot()).invoke(state, targetPos);
        bool notThrow = !(throwCards is bool ? (bool)throwCards : throwCards != null);
        // When the throw-cards? result is truthy, notThrow is false, the inner test fails too and
        // RT.F is returned. When it is falsy, beat?'s own value comes back unchanged and need not
        // be a bool. Example: throw-cards? returning nil yields whatever (beat? state cards-type
        // cards targetPos) returns.
        return notThrow
                   ? ((IFn)BeatPredicateVar.getRawRoot()).invoke(state, CardsTypeVar.getRawRoot(), cards, targetPos)
                   : notThrow
                       ? RT.T
                   : RT.F;
        }


    public override bool HasArity(int i)
        {
        if (i != 2) return false;
        return true;
        }
    }

/// <summary>
/// Factory bound to make-beat-fn. Each call wraps the given state in a new BeatCheckFn, so the
/// comparison can be passed around as a plain two-argument function.
/// </summary>
public class MakeBeatFn : AFunction, Magic.Function<IObj, Object>
    {
    internal static Keyword StartLineKey;
    internal static Keyword SourceSpanKey;
    internal static Keyword EndColumnKey;
    internal static Keyword ColumnKey;
    internal static Keyword LineKey;
    internal static Keyword EndLineKey;
    internal static Keyword StartColumnKey;
    internal static Var ThrowCardsPredicateVar;
    internal static Var BeatPredicateVar;
    internal static Var CardsTypeVar;
    internal static Var NotVar;


    static MakeBeatFn()
        {
        StartLineKey = Keyword.intern(null, "start-line");
        SourceSpanKey = Keyword.intern(null, "source-span");
        EndColumnKey = Keyword.intern(null, "end-column");
        ColumnKey = Keyword.intern(null, "column");
        LineKey = Keyword.intern(null, "line");
        EndLineKey = Keyword.intern(null, "end-line");
        StartColumnKey = Keyword.intern(null, "start-column");
        ThrowCardsPredicateVar = RT.var("nornerio.eqw.playing", "throw-cards?");
        BeatPredicateVar = RT.var("nornerio.eqw.playing", "beat?");
        CardsTypeVar = RT.var("nornerio.eqw.core", "cards-type");
        NotVar = RT.var("clojure.core", "not");
        }


    public MakeBeatFn()
        {
        }


    /// <summary>
    /// Typed entry point from Magic.Function. It assigns state before attaching source-position
    /// metadata and returning the closure as IObj.
    /// </summary>
    public IObj invokeTyped(Object state)
        {
        BeatCheckFn beatCheck = new BeatCheckFn();
        beatCheck.state = state;
        return ((IObj)beatCheck).withMeta(RT.mapUniqueKeys(LineKey, 1111, ColumnKey, 4,
            SourceSpanKey, RT.mapUniqueKeys(StartLineKey, 1111, StartColumnKey, 4, EndLineKey, 1113, EndColumnKey, 60)));
        }


    public override Object invoke(Object state)
        {
        // The untyped call delegates here, so both call paths build the closure the same way.
        return invokeTyped(state);
        }


    public override bool HasArity(int i)
        {
        if (i != 1) return false;
        return true;
        }
    }

namespace nornerio.eqw
    {
    public static class playing_expr_70
        {
        /// <summary>
        /// Binds make-beat-fn to a single MakeBeatFn instance and marks the var private with
        /// arglist [state]. The per-state closures are made by calling that instance.
        /// </summary>
        public static void DefineMakeBeatFn()
            {
            Var makeBeatFn = RT.var("nornerio.eqw.playing", "make-beat-fn");
            makeBeatFn.bindRoot(new MakeBeatFn());
            makeBeatFn.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "private"), RT.T,
                                                                Keyword.intern(null, "arglists"),
                                                                PersistentList.create(new object[] { RT.vector(Symbol.intern(null, "state")) }),
                                                                Keyword.intern(null, "doc"),
                                                                "构造 beat? 闭包，用于 advance-round 中比较牌力",
                                                                Keyword.intern(null, "source-span"),
                                                                RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 1108,
                                                                                 Keyword.intern(null, "start-column"), 2,
                                                                                 Keyword.intern(null, "end-line"), 1113,
                                                                                 Keyword.intern(null, "end-column"), 61),
                                                                Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"),
                                                                1108, Keyword.intern(null, "file"),
                                                                "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/playing.cljc"));
            }
        }
    }
