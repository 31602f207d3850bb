/*
 * Defines the function objects and registration steps for part of the nornerio.eqw.playing
 * namespace: end-phase?, the validate-move multimethod and its methods, the validator-map lookup
 * table, and the advance-round and last-round? helpers. Each AFunction subclass interns its
 * keywords and looks up its vars once, in its static constructor. Those that call other vars read
 * the var root on every call, so a later rebinding is picked up on the next call. Step
 * playing_expr_44 must run before playing_expr_45 to 48 and 50, because those cast the
 * validate-move root to MultiFn and add one method per :next-act value.
 */
#pragma warning disable 1591
using clojure.lang;

public class NextActFn : AFunction
{
    /// <summary>
    /// Keyword.intern returns the same instance for the same name, so this key is identical to any
    /// other :next-act keyword, which lets MultiFn dispatch values match.
    /// </summary>
    internal static Keyword NextActKey;

    static NextActFn()
    {
        NextActKey = Keyword.intern(null, "next-act");
    }

    public NextActFn()
    {
    }

    /// <summary>
    /// This is the dispatch function of validate-move. It calls the keyword as a function to read
    /// :next-act from state and ignores move, so the method is chosen by the state alone. For
    /// example, a state holding :next-act :hint-main-cards routes to HintMainCardsFn, and a value
    /// with no registered method falls to :default.
    /// </summary>
    public override object invoke(object state, object move)
    {
        return ((IFn)NextActKey).invoke(state);
    }

    /// <summary>
    /// Reports that exactly two arguments are supported, the arity every validate-move method is
    /// called with.
    /// </summary>
    public override bool HasArity(int arity)
    {
        return arity == 2;
    }
}

/// <summary>
/// This is the validate-move method for :declare-throw-failed, registered in playing_expr_45. It
/// forwards state and move unchanged and returns whatever admin-validate-move returns.
/// </summary>
public class AdminValidateMoveFn : AFunction
{
    internal static Var AdminValidateMoveVar;

    static AdminValidateMoveFn()
    {
        AdminValidateMoveVar = RT.var("nornerio.eqw.core", "admin-validate-move");
    }

    public AdminValidateMoveFn()
    {
    }

    public override object invoke(object state, object move)
    {
        // The root is fetched on each call rather than cached, so rebinding
        // nornerio.eqw.core/admin-validate-move takes effect without registering this method
        // again.
        return ((IFn)AdminValidateMoveVar.getRawRoot()).invoke(state, move);
    }

    public override bool HasArity(int arity)
    {
        return arity == 2;
    }
}

/// <summary>
/// This is the validate-move method for :throw-failed-play. It checks a move against the
/// :throw-failed-info stored in state and returns :not-in-action-pos, :cards-mismatch or nil.
/// </summary>
public class ThrowFailedPlayFn : AFunction
{
    internal static Keyword SmallerCardsKey;
    internal static Keyword PosKey;
    internal static Keyword CardsMismatchKey;
    internal static Keyword NotInActionPosKey;
    internal static Keyword CardsKey;
    internal static Keyword ThrowFailedInfoKey;
    internal static Var SetFn;
    internal static Var SeqFn;
    internal static Var SeqPredFn;
    internal static Var NotEqFn;

    static ThrowFailedPlayFn()
    {
        SmallerCardsKey = Keyword.intern(null, "smaller-cards");
        PosKey = Keyword.intern(null, "pos");
        CardsMismatchKey = Keyword.intern(null, "cards-mismatch");
        NotInActionPosKey = Keyword.intern(null, "not-in-action-pos");
        CardsKey = Keyword.intern(null, "cards");
        ThrowFailedInfoKey = Keyword.intern(null, "throw-failed-info");
        SetFn = RT.var("clojure.core", "set");
        SeqFn = RT.var("clojure.core", "seq");
        SeqPredFn = RT.var("clojure.core", "seq?");
        NotEqFn = RT.var("clojure.core", "not=");
    }

    public ThrowFailedPlayFn()
    {
    }

    /// <summary>
    /// Accepts either a map or a seq of alternating keys and values. A seq such as (:pos 2
    /// :smaller-cards s) is rebuilt into a hash map so RT.get can read it. Any other value,
    /// including a map or nil, is returned as is.
    /// </summary>
    private static object AsMap(object value)
    {
        return RT.booleanCast(((IFn)SeqPredFn.getRawRoot()).invoke(value))
            ? PersistentHashMap.create((ISeq)((IFn)SeqFn.getRawRoot()).invoke((ISeq)value))
            : value;
    }

    public override object invoke(object state, object move)
    {
        // Only the stored info goes through AsMap; move is read further down by calling keywords
        // on it directly.
        object info = AsMap(((IFn)ThrowFailedInfoKey).invoke(state));
        object pos = RT.get(info, PosKey);
        object smallerCards = RT.get(info, SmallerCardsKey);
        // The position is checked first, so a move from the wrong seat reports :not-in-action-pos
        // even when its cards also differ.
        if (RT.booleanCast(((IFn)NotEqFn.getRawRoot()).invoke(((IFn)PosKey).invoke(move), pos)))
        {
            return NotInActionPosKey;
        }
        // The move's cards are turned into a set before comparing, so their order and any repeats
        // are ignored: both [a b] and [b a a] equal #{a b}. A match needs :smaller-cards to hold a
        // set, because a set never equals a vector.
        object playedCards = ((IFn)SetFn.getRawRoot()).invoke(((IFn)CardsKey).invoke(move));
        // Returns nil only when both the position and the card set agree with the stored info.
        return RT.booleanCast(((IFn)NotEqFn.getRawRoot()).invoke(playedCards, smallerCards)) ? CardsMismatchKey : null;
    }

    public override bool HasArity(int arity)
    {
        return arity == 2;
    }
}

/// <summary>
/// This is the validate-move method for :hint-main-cards. It only checks that the move comes from
/// the seat whose turn it is.
/// </summary>
public class HintMainCardsFn : AFunction
{
    internal static Keyword NextPosKey;
    internal static Keyword PosKey;
    internal static Keyword NotInActionPosKey;
    internal static Var SeqVar;
    internal static Var SeqPredVar;
    internal static Var NotEqVar;

    static HintMainCardsFn()
    {
        NextPosKey = Keyword.intern(null, "next-pos");
        PosKey = Keyword.intern(null, "pos");
        NotInActionPosKey = Keyword.intern(null, "not-in-action-pos");
        SeqVar = RT.var("clojure.core", "seq");
        SeqPredVar = RT.var("clojure.core", "seq?");
        NotEqVar = RT.var("clojure.core", "not=");
    }

    public HintMainCardsFn()
    {
    }

    private static object AsMap(object value)
    {
        return RT.booleanCast(((IFn)SeqPredVar.getRawRoot()).invoke(value))
            ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)value))
            : value;
    }

    public override object invoke(object state, object move)
    {
        // Both arguments go through AsMap here, so either one may be a key/value seq. For example,
        // state {:next-pos 2} with move {:pos 3} gives :not-in-action-pos, while :pos 2 gives nil.
        // If both keys are absent, both lookups give nil and the check passes.
        object nextPos = RT.get(AsMap(state), NextPosKey);
        object pos = RT.get(AsMap(move), PosKey);
        object notInPos = ((IFn)NotEqVar.getRawRoot()).invoke(pos, nextPos);
        return RT.booleanCast(notInPos) ? NotInActionPosKey : null;
    }

    public override bool HasArity(int arity)
    {
        return arity == 2;
    }
}

/// <summary>
/// This is the validate-move method for :declare-score. It forwards to admin-validate-move exactly
/// as AdminValidateMoveFn does, but as its own class and instance.
/// </summary>
public class DeclareScoreFn : AFunction
{
    internal static Var AdminValidateMoveVar;

    static DeclareScoreFn()
    {
        AdminValidateMoveVar = RT.var("nornerio.eqw.core", "admin-validate-move");
    }

    public DeclareScoreFn()
    {
    }

    public override object invoke(object state, object move)
    {
        return ((IFn)AdminValidateMoveVar.getRawRoot()).invoke(state, move);
    }

    public override bool HasArity(int arity)
    {
        return arity == 2;
    }
}

/// <summary>
/// This is the :default method of validate-move, used for every :next-act value that has no method
/// of its own.
/// </summary>
public class DefaultValidatorFn : AFunction
{
    internal static Keyword PlayValidatorsKey;
    internal static Var RunValidatorsVar;
    internal static Var SeqVar;
    internal static Var SeqPredVar;
    internal static Var ValidatorMapVar;

    static DefaultValidatorFn()
    {
        PlayValidatorsKey = Keyword.intern(null, "play-validators");
        RunValidatorsVar = RT.var("nornerio.eqw.core", "run-validators");
        SeqVar = RT.var("clojure.core", "seq");
        SeqPredVar = RT.var("clojure.core", "seq?");
        ValidatorMapVar = RT.var("nornerio.eqw.playing", "validator-map");
    }

    public DefaultValidatorFn()
    {
    }

    private static object AsMap(object value)
    {
        return RT.booleanCast(((IFn)SeqPredVar.getRawRoot()).invoke(value))
            ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)value))
            : value;
    }

    public override object invoke(object state, object move)
    {
        // The converted map, not the raw state, is what gets passed on to run-validators.
        object stateMap = AsMap(state);
        // Which checks to run comes from the state under :play-validators rather than being fixed
        // here. They are handed to run-validators together with validator-map, which maps
        // validator keywords to functions.
        object validators = RT.get(stateMap, PlayValidatorsKey);
        // validator-map is read at call time. It therefore has to be bound by playing_expr_49
        // before the first validation, but not before this method is registered.
        return ((IFn)RunValidatorsVar.getRawRoot()).invoke(ValidatorMapVar.getRawRoot(), validators, stateMap, move);
    }

    public override bool HasArity(int arity)
    {
        return arity == 2;
    }
}

/// <summary>
/// This is the root of advance-round. It folds one move into a round map, keeping track of the
/// moves, the score cards and the current winner.
/// </summary>
public class AdvanceRoundFn : AFunction
{
    internal static Keyword MovesKey;
    internal static Keyword ScoreCardsKey;
    internal static Keyword PosKey;
    internal static Keyword CardsKey;
    internal static Keyword WinnerPosKey;
    internal static Keyword WinnerCardsKey;
    internal static Var IntoVar;
    internal static Var MergeVar;
    internal static Var SeqVar;
    internal static Var FirstInRoundVar;
    internal static Var SeqPredVar;
    internal static Var ConjVar;

    static AdvanceRoundFn()
    {
        MovesKey = Keyword.intern(null, "moves");
        ScoreCardsKey = Keyword.intern(null, "score-cards");
        PosKey = Keyword.intern(null, "pos");
        CardsKey = Keyword.intern(null, "cards");
        WinnerPosKey = Keyword.intern(null, "winner-pos");
        WinnerCardsKey = Keyword.intern(null, "winner-cards");
        IntoVar = RT.var("clojure.core", "into");
        MergeVar = RT.var("clojure.core", "merge");
        SeqVar = RT.var("clojure.core", "seq");
        FirstInRoundVar = RT.var("nornerio.eqw.playing", "first-in-round?");
        SeqPredVar = RT.var("clojure.core", "seq?");
        ConjVar = RT.var("clojure.core", "conj");
    }

    public AdvanceRoundFn()
    {
    }

    private static object AsMap(object value)
    {
        return RT.booleanCast(((IFn)SeqPredVar.getRawRoot()).invoke(value))
            ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)value))
            : value;
    }

    /// <summary>
    /// scoreCardsFn maps a move's cards to the cards that count for score. beatFn is called as
    /// (beatFn new-cards current-winner-cards), and a truthy result means the new cards win.
    /// </summary>
    public override object invoke(object round, object playersNum, object scoreCardsFn, object beatFn, object move)
    {
        object roundMap = AsMap(round);
        // The defaults apply only when a key is absent, so a round without :score-cards or :moves
        // starts from an empty vector. :winner-cards has no default and is nil in that case.
        object scoreCards = RT.get(roundMap, ScoreCardsKey, PersistentVector.EMPTY);
        object winnerCards = RT.get(roundMap, WinnerCardsKey);
        object moves = RT.get(roundMap, MovesKey, PersistentVector.EMPTY);
        // The converted moveMap, not the raw move argument, is what gets stored in :moves.
        object moveMap = AsMap(move);
        object pos = RT.get(moveMap, PosKey);
        object cards = RT.get(moveMap, CardsKey);

        // When first-in-round? is truthy, the move opens the round. Winner, moves and score cards
        // are replaced rather than appended, dropping whatever the round map held for them, and
        // beatFn is not called. Other keys of the round survive, because merge keeps them.
        if (RT.booleanCast(((IFn)FirstInRoundVar.getRawRoot()).invoke(roundMap, playersNum)))
        {
            return ((IFn)MergeVar.getRawRoot()).invoke(roundMap, RT.mapUniqueKeys(
                WinnerPosKey, pos,
                WinnerCardsKey, cards,
                MovesKey, RT.vector(moveMap),
                ScoreCardsKey, ((IFn)IntoVar.getRawRoot()).invoke(PersistentVector.EMPTY, ((IFn)scoreCardsFn).invoke(cards))));
        }

        // For any later move, the move and its score cards are appended before the beat test, so
        // they are kept whether or not the move wins. Example: round {:moves [m1] :score-cards [5]
        // :winner-pos 0 :winner-cards c1}, move {:pos 1 :cards c2}, and scoreCardsFn gives [10]
        // for c2. The result has :moves [m1 m2] and :score-cards [5 10].
        object advanced = ((IFn)MergeVar.getRawRoot()).invoke(roundMap, RT.mapUniqueKeys(
            MovesKey, ((IFn)ConjVar.getRawRoot()).invoke(moves, moveMap),
            ScoreCardsKey, ((IFn)IntoVar.getRawRoot()).invoke(scoreCards, ((IFn)scoreCardsFn).invoke(cards))));
        // Continuing the example, if (beatFn c2 c1) is truthy the winner becomes pos 1 with c2.
        // Any falsy result keeps winner-pos 0 and c1.
        if (RT.booleanCast(((IFn)beatFn).invoke(cards, winnerCards)))
        {
            return ((IFn)MergeVar.getRawRoot()).invoke(advanced, RT.mapUniqueKeys(
                WinnerPosKey, pos,
                WinnerCardsKey, cards));
        }
        return advanced;
    }

    public override bool HasArity(int arity)
    {
        return arity == 5;
    }
}

/// <summary>
/// This is the root of last-round?. It returns true when the player who led the current round has
/// no cards left in hand.
/// </summary>
public class LastRoundFn : AFunction
{
    internal static Keyword MovesKey;
    internal static Keyword PosKey;
    internal static Keyword CurrentRoundKey;
    internal static Keyword PlayerCardsKey;
    internal static Var NthVar;
    internal static Var SeqVar;
    internal static Var GetInVar;
    internal static Var SeqPredVar;
    internal static Var EmptyVar;

    static LastRoundFn()
    {
        MovesKey = Keyword.intern(null, "moves");
        PosKey = Keyword.intern(null, "pos");
        CurrentRoundKey = Keyword.intern(null, "current-round");
        PlayerCardsKey = Keyword.intern(null, "player-cards");
        NthVar = RT.var("clojure.core", "nth");
        SeqVar = RT.var("clojure.core", "seq");
        GetInVar = RT.var("clojure.core", "get-in");
        SeqPredVar = RT.var("clojure.core", "seq?");
        EmptyVar = RT.var("clojure.core", "empty?");
    }

    public LastRoundFn()
    {
    }

    private static object AsMap(object value)
    {
        return RT.booleanCast(((IFn)SeqPredVar.getRawRoot()).invoke(value))
            ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)value))
            : value;
    }

    public override object invoke(object state)
    {
        object stateMap = AsMap(state);
        object currentRound = RT.get(stateMap, CurrentRoundKey);
        object playerCards = RT.get(stateMap, PlayerCardsKey);
        // The leader is taken to be the :pos of the first stored move, so the round must already
        // hold at least one move for this lookup to find a seat.
        object leaderPos = ((IFn)GetInVar.getRawRoot()).invoke(currentRound, RT.vector(MovesKey, 0L, PosKey));
        // player-cards is indexed by seat. nth without a default throws when leaderPos is outside
        // it. Example: with player-cards [[a b] [] [c] [d]], a first move from pos 1 gives [] and
        // returns true, and one from pos 0 returns false.
        return ((IFn)EmptyVar.getRawRoot()).invoke(((IFn)NthVar.getRawRoot()).invoke(playerCards, leaderPos));
    }

    public override bool HasArity(int arity)
    {
        return arity == 1;
    }
}

namespace nornerio.eqw
{
    public static class playing_expr_42
    {
        public static void eval()
        {
            // Binds end-phase? to a new BossGiveUpFn instance. setMeta then replaces the var's
            // metadata with the arglists, doc and source location shown, rather than adding to
            // earlier metadata.
            Var endPhase = RT.var("nornerio.eqw.playing", "end-phase?");
            endPhase.bindRoot(new BossGiveUpFn());
            endPhase.setMeta(RT.mapUniqueKeys(
                Keyword.intern(null, "arglists"), PersistentList.create(new object[]
                {
                    RT.vector(RT.mapUniqueKeys(
                        Keyword.intern(null, "keys"), RT.vector(Symbol.intern(null, "boss-give-up?"), Symbol.intern(null, "player-cards")),
                        Keyword.intern(null, "as"), Symbol.intern(null, "state")))
                }),
                Keyword.intern(null, "doc"), "打牌阶段是否结束",
                Keyword.intern(null, "source-span"), RT.mapUniqueKeys(
                    Keyword.intern(null, "start-line"), 621,
                    Keyword.intern(null, "start-column"), 2,
                    Keyword.intern(null, "end-line"), 626,
                    Keyword.intern(null, "end-column"), 37),
                Keyword.intern(null, "column"), 2,
                Keyword.intern(null, "line"), 621,
                Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/playing.cljc"));
        }
    }

    public static class playing_expr_43
    {
        public static void eval()
        {
        }
    }

    public static class playing_expr_44
    {
        public static void eval()
        {
            // This behaves like defmulti. The metadata is set on every run, but a new MultiFn is
            // created only when the var has no root or its root is not a MultiFn. Running this
            // step again therefore keeps the methods already added by the later steps.
            Var validateMove = RT.var("nornerio.eqw.playing", "validate-move");
            validateMove.setMeta(RT.mapUniqueKeys(
                Keyword.intern(null, "doc"), "检查行动 `move` 在 `state` 下是否有效",
                Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/playing.cljc"));
            bool alreadyDefined = validateMove.hasRoot() && validateMove.deref() is MultiFn;
            if (!alreadyDefined)
            {
                Var multiVar = RT.var("nornerio.eqw.playing", "validate-move");
                IFn dispatchFn = (IFn)new NextActFn().withMeta(RT.mapUniqueKeys(
                    Keyword.intern(null, "line"), 644,
                    Keyword.intern(null, "column"), 4,
                    Keyword.intern(null, "source-span"), RT.mapUniqueKeys(
                        Keyword.intern(null, "start-line"), 644,
                        Keyword.intern(null, "start-column"), 4,
                        Keyword.intern(null, "end-line"), 644,
                        Keyword.intern(null, "end-column"), 35)));
                // The dispatch function is NextActFn and the default dispatch value is :default,
                // the key playing_expr_50 registers DefaultValidatorFn under. Dispatch values are
                // matched through the global hierarchy.
                multiVar.bindRoot(new MultiFn("validate-move", dispatchFn, Keyword.intern(null, "default"), RT.var("clojure.core", "global-hierarchy")));
                multiVar.setMeta(RT.mapUniqueKeys(
                    Keyword.intern(null, "doc"), "检查行动 `move` 在 `state` 下是否有效",
                    Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/playing.cljc"));
            }
        }
    }

    public static class playing_expr_45
    {
        /// <summary>
        /// Registers AdminValidateMoveFn for :next-act :declare-throw-failed. The cast fails unless
        /// playing_expr_44 has already bound a MultiFn, and addMethod replaces any method stored
        /// earlier for this dispatch value.
        /// </summary>
        public static void eval()
        {
            ((MultiFn)RT.var("nornerio.eqw.playing", "validate-move").getRawRoot()).addMethod(Keyword.intern(null, "declare-throw-failed"), new AdminValidateMoveFn());
        }
    }

    public static class playing_expr_46
    {
        /// <summary>
        /// Registers ThrowFailedPlayFn for :throw-failed-play, with the same ordering requirement
        /// on playing_expr_44.
        /// </summary>
        public static void eval()
        {
            ((MultiFn)RT.var("nornerio.eqw.playing", "validate-move").getRawRoot()).addMethod(Keyword.intern(null, "throw-failed-play"), new ThrowFailedPlayFn());
        }
    }

    public static class playing_expr_47
    {
        /// <summary>
        /// Registers HintMainCardsFn for :hint-main-cards, with the same ordering requirement on
        /// playing_expr_44.
        /// </summary>
        public static void eval()
        {
            ((MultiFn)RT.var("nornerio.eqw.playing", "validate-move").getRawRoot()).addMethod(Keyword.intern(null, "hint-main-cards"), new HintMainCardsFn());
        }
    }

    public static class playing_expr_48
    {
        /// <summary>
        /// Registers DeclareScoreFn for :declare-score, with the same ordering requirement on
        /// playing_expr_44.
        /// </summary>
        public static void eval()
        {
            ((MultiFn)RT.var("nornerio.eqw.playing", "validate-move").getRawRoot()).addMethod(Keyword.intern(null, "declare-score"), new DeclareScoreFn());
        }
    }

    public static class playing_expr_49
    {
        public static void eval()
        {
            // Maps each validator keyword to the function currently rooted in the var of the same
            // name, in nornerio.eqw.playing or nornerio.eqw.core. The functions are captured as
            // values when this step runs. Each of those vars must be bound first, and a later
            // rebinding is not seen through this map until the step runs again.
            Var validatorMap = RT.var("nornerio.eqw.playing", "validator-map");
            validatorMap.bindRoot(RT.mapUniqueKeys(
                Keyword.intern(null, "cards-count-invalid?"), RT.var("nornerio.eqw.playing", "cards-count-invalid?").getRawRoot(),
                Keyword.intern(null, "same-type-not-priority?"), RT.var("nornerio.eqw.playing", "same-type-not-priority?").getRawRoot(),
                Keyword.intern(null, "cards-not-in-hand?"), RT.var("nornerio.eqw.core", "cards-not-in-hand?").getRawRoot(),
                Keyword.intern(null, "follow-throw-not-priority?"), RT.var("nornerio.eqw.playing", "follow-throw-not-priority?").getRawRoot(),
                Keyword.intern(null, "not-boss?"), RT.var("nornerio.eqw.core", "not-boss?").getRawRoot(),
                Keyword.intern(null, "first-cards-type-invalid?"), RT.var("nornerio.eqw.playing", "first-cards-type-invalid?").getRawRoot(),
                Keyword.intern(null, "same-suit-not-priority?"), RT.var("nornerio.eqw.playing", "same-suit-not-priority?").getRawRoot(),
                Keyword.intern(null, "not-in-action-pos?"), RT.var("nornerio.eqw.playing", "not-in-action-pos?").getRawRoot(),
                Keyword.intern(null, "cards-empty?"), RT.var("nornerio.eqw.playing", "cards-empty?").getRawRoot()));
            validatorMap.setMeta(RT.mapUniqueKeys(
                Keyword.intern(null, "private"), Magic.Constants.True,
                Keyword.intern(null, "doc"), "将 validator 关键字映射到对应的检查函数，用于替代 ns-resolve",
                Keyword.intern(null, "source-span"), RT.mapUniqueKeys(
                    Keyword.intern(null, "start-line"), 666,
                    Keyword.intern(null, "start-column"), 2,
                    Keyword.intern(null, "end-line"), 676,
                    Keyword.intern(null, "end-column"), 31),
                Keyword.intern(null, "column"), 2,
                Keyword.intern(null, "line"), 666,
                Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/playing.cljc"));
        }
    }

    public static class playing_expr_50
    {
        /// <summary>
        /// Installs DefaultValidatorFn under :default, the fallback dispatch value set in
        /// playing_expr_44.
        /// </summary>
        public static void eval()
        {
            ((MultiFn)RT.var("nornerio.eqw.playing", "validate-move").getRawRoot()).addMethod(Keyword.intern(null, "default"), new DefaultValidatorFn());
        }
    }

    public static class playing_expr_51
    {
        public static void eval()
        {
        }
    }

    public static class playing_expr_52
    {
        public static void eval()
        {
            // Binds advance-round to AdvanceRoundFn. The :or defaults in the arglists metadata
            // match the empty-vector defaults that AdvanceRoundFn applies to :score-cards and
            // :moves, though the metadata itself plays no part in calls.
            Var advanceRound = RT.var("nornerio.eqw.playing", "advance-round");
            advanceRound.bindRoot(new AdvanceRoundFn());
            advanceRound.setMeta(RT.mapUniqueKeys(
                Keyword.intern(null, "private"), Magic.Constants.True,
                Keyword.intern(null, "arglists"), PersistentList.create(new object[]
                {
                    RT.vector(
                        RT.mapUniqueKeys(
                            Keyword.intern(null, "keys"), RT.vector(Symbol.intern(null, "score-cards"), Symbol.intern(null, "winner-cards"), Symbol.intern(null, "moves")),
                            Keyword.intern(null, "or"), RT.mapUniqueKeys(
                                Symbol.intern(null, "score-cards"), RT.vector(),
                                Symbol.intern(null, "moves"), RT.vector()),
                            Keyword.intern(null, "as"), Symbol.intern(null, "round")),
                        Symbol.intern(null, "players-num"),
                        Symbol.intern(null, "f-score-cards"),
                        Symbol.intern(null, "f-beat?"),
                        RT.mapUniqueKeys(
                            Keyword.intern(null, "keys"), RT.vector(Symbol.intern(null, "pos"), Symbol.intern(null, "cards")),
                            Keyword.intern(null, "as"), Symbol.intern(null, "move")))
                }),
                Keyword.intern(null, "doc"), "演进一个回合 round. 回合是一个记录，包含以下字段:\n   - `:score-cards` 回合打出来的分牌\n   - `:winner-pos` 回家赢家的位置\n   - `:winner-cards` 回合中最大的牌\n\n  回合演进需要当前 `round`, `beat?` 函数比较第二手牌能否打败第一手, 以及打牌记录",
                Keyword.intern(null, "source-span"), RT.mapUniqueKeys(
                    Keyword.intern(null, "start-line"), 716,
                    Keyword.intern(null, "start-column"), 2,
                    Keyword.intern(null, "end-line"), 731,
                    Keyword.intern(null, "end-column"), 55),
                Keyword.intern(null, "column"), 2,
                Keyword.intern(null, "line"), 716,
                Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/playing.cljc"));
        }
    }

    public static class playing_expr_53
    {
        public static void eval()
        {
        }
    }

    public static class playing_expr_54
    {
        public static void eval()
        {
            // Binds last-round? to LastRoundFn with private metadata. The arglists destructure
            // current-round and player-cards, the two keys LastRoundFn reads from state.
            Var lastRound = RT.var("nornerio.eqw.playing", "last-round?");
            lastRound.bindRoot(new LastRoundFn());
            lastRound.setMeta(RT.mapUniqueKeys(
                Keyword.intern(null, "private"), Magic.Constants.True,
                Keyword.intern(null, "arglists"), PersistentList.create(new object[]
                {
                    RT.vector(RT.mapUniqueKeys(
                        Keyword.intern(null, "keys"), RT.vector(Symbol.intern(null, "current-round"), Symbol.intern(null, "player-cards"))))
                }),
                Keyword.intern(null, "doc"), "是否是最后一轮",
                Keyword.intern(null, "source-span"), RT.mapUniqueKeys(
                    Keyword.intern(null, "start-line"), 757,
                    Keyword.intern(null, "start-column"), 2,
                    Keyword.intern(null, "end-line"), 761,
                    Keyword.intern(null, "end-column"), 50),
                Keyword.intern(null, "column"), 2,
                Keyword.intern(null, "line"), 757,
                Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/playing.cljc"));
        }
    }
}
