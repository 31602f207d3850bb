/*
 * Implements raise moves and the checks around moves: validating a raise, recording it, filling in
 * a client hand that holds unknown cards, and turning a validator's reason or a wrong act into
 * ex-info. Each fn is an AFunction bound to a private nornerio.eqw var by an eqw_expr_* class.
 * Other namespace fns are reached through vars read at call time, so run-validators, raise-moves,
 * normalize-mul, close-raise-window-on-play, has-unknown-cards?, card-id-set and next-act must be
 * bound before the first move.
 */
using clojure.lang;

/// <summary>
/// Checks a raise move against the validators named in :raise-validators: the player's window must
/// be open, the player must not have chosen yet, and the multiplier must be one the player is
/// offered. Returns the first failing reason or nil.
/// </summary>
public class ValidateRaiseFn : AFunction {
    internal static Keyword RaiseValidatorsKey = Keyword.intern(null, "raise-validators");
    internal static Keyword CanRaiseKey = Keyword.intern(null, "can-raise?");
    internal static Keyword RaiseChoicesKey = Keyword.intern(null, "raise-choices");
    internal static Keyword PosKey = Keyword.intern(null, "pos");
    internal static Keyword MulKey = Keyword.intern(null, "mul");
    internal static Keyword NotInRaiseWindowKey = Keyword.intern(null, "not-in-raise-window?");
    internal static Keyword AlreadyRaisedKey = Keyword.intern(null, "already-raised?");
    internal static Keyword InvalidMulKey = Keyword.intern(null, "invalid-mul?");
    internal static Var RunValidatorsVar = RT.var("nornerio.eqw.core", "run-validators");
    internal static Var RaiseMovesVar = RT.var("nornerio.eqw", "raise-moves");
    public override object invoke(object state, object move) {
        // Each key is the reason its own check returns, so a failing check reports under the same
        // keyword it is registered by. The map is rebuilt on every call.
        IPersistentMap validators = RT.mapUniqueKeys(NotInRaiseWindowKey, new Check { Kind = 0 }, AlreadyRaisedKey, new Check { Kind = 1 }, InvalidMulKey, new Check { Kind = 2 });
        return ((IFn)RunValidatorsVar.getRawRoot()).invoke(validators, RT.get(state, RaiseValidatorsKey), state, move);
    }
    public override bool HasArity(int c) {
        return c == 2;
    }
    /// <summary>
    /// One class serves all three checks, chosen by Kind. Kind 0 checks that the window is open,
    /// Kind 1 that the player has not chosen yet, and any other value that the multiplier is
    /// offered. Each check returns nil to pass or its reason keyword.
    /// </summary>
    sealed class Check : AFunction {
        internal int Kind;
        public override object invoke(object state, object move) {
            object pos = RT.get(move, PosKey);
            switch (Kind) {
                case 0:
                    // Passes when pos is in :can-raise?, either as a set member or as a map key.
                    // For example, with :can-raise? #{2}, pos 2 passes and pos 3 gives
                    // :not-in-raise-window?.
                    return RT.booleanCast(RT.contains(RT.get(state, CanRaiseKey), pos)) ? (object)null : NotInRaiseWindowKey;
                case 1:
                    // Fails as soon as pos has any entry in :raise-choices, even one with a nil
                    // multiplier, because contains tests keys and not values.
                    return RT.booleanCast(RT.contains(RT.get(state, RaiseChoicesKey), pos)) ? AlreadyRaisedKey : null;
                default:
                    // Passes at the first offered option whose :mul equals the move's :mul by
                    // equiv, so an int 2 matches a long 2. Nil or empty options give
                    // :invalid-mul?.
                    for (ISeq s = RT.seq(((IFn)RaiseMovesVar.getRawRoot()).invoke(state, pos)); s != null; s = s.next()) {
                        if (Util.equiv(RT.get(s.first(), MulKey), RT.get(move, MulKey))) return null;
                    }
                    return InvalidMulKey;
            }
        }
    }
}

/// <summary>
/// Records the player's raise choice and closes the player's window the way a play does, which
/// also opens the next windows for the :dealer-first and :sequential orders.
/// </summary>
public class AdvanceRaiseFn : AFunction {
    internal static Keyword RaiseChoicesKey = Keyword.intern(null, "raise-choices");
    internal static Keyword PosKey = Keyword.intern(null, "pos");
    internal static Keyword MulKey = Keyword.intern(null, "mul");
    internal static Var AssocInVar = RT.var("clojure.core", "assoc-in");
    internal static Var NormalizeMulVar = RT.var("nornerio.eqw", "normalize-mul");
    internal static Var CloseRaiseWindowOnPlayVar = RT.var("nornerio.eqw.core", "close-raise-window-on-play");
    public override object invoke(object state, object move) {
        object pos = RT.get(move, PosKey);
        // What is stored is the :mul of the map that normalize-mul returns, not the raw value from
        // the move.
        object mul = RT.get(((IFn)NormalizeMulVar.getRawRoot()).invoke(RT.get(move, MulKey)), MulKey);
        // assoc-in creates :raise-choices when it is absent. A second raise from the same pos
        // overwrites the first choice.
        object chosen = ((IFn)AssocInVar.getRawRoot()).invoke(state, RT.vector(RaiseChoicesKey, pos), mul);
        // close-raise-window-on-play receives the state that already holds the choice.
        return ((IFn)CloseRaiseWindowOnPlayVar.getRawRoot()).invoke(chosen, pos);
    }
    public override bool HasArity(int c) {
        return c == 2;
    }
}

/// <summary>
/// Fills in what a client state with unknown cards lacks before a move is checked: when the mover's
/// hand holds unknown cards, the move's cards that the hand does not hold by :id take the place of
/// as many unknown cards. Any other state is returned as it is.
/// </summary>
public class CompensateStateFn : AFunction {
    internal static Keyword PlayerCardsKey = Keyword.intern(null, "player-cards");
    internal static Keyword PosKey = Keyword.intern(null, "pos");
    internal static Keyword CardsKey = Keyword.intern(null, "cards");
    internal static Keyword IdKey = Keyword.intern(null, "id");
    internal static Var HasUnknownCardsVar = RT.var("nornerio.eqw.core", "has-unknown-cards?");
    internal static Var UnknownCardVar = RT.var("norsavel.poker-utils.card", "unknown-card?");
    internal static Var CardIdSetVar = RT.var("nornerio.eqw.core", "card-id-set");
    internal static Var AssocInVar = RT.var("clojure.core", "assoc-in");
    public override object invoke(object state, object move) {
        object pos = RT.get(move, PosKey);
        object cards = RT.get(move, CardsKey);
        // A move without pos, or with no cards, leaves the state untouched.
        if (pos == null || RT.seq(cards) == null) return state;
        object hand = RT.get(RT.get(state, PlayerCardsKey), pos);
        if (!RT.booleanCast(((IFn)HasUnknownCardsVar.getRawRoot()).invoke(hand))) return state;
        object ids = ((IFn)CardIdSetVar.getRawRoot()).invoke(hand);
        ITransientCollection added = PersistentVector.EMPTY.asTransient();
        for (ISeq s = RT.seq(cards); s != null; s = s.next()) {
            // The missing cards are those whose :id is not in the hand's id set. Example: for a
            // hand of card A plus two unknown cards and move cards [A B], B is missing, so one
            // unknown card is dropped.
            if (!RT.booleanCast(RT.contains(ids, RT.get(s.first(), IdKey)))) added = added.conj(s.first());
        }
        IPersistentCollection missing = added.persistent();
        int unknownsToDrop = missing.count();
        // The rebuilt hand is always a set, whatever collection the hand was, so equal cards
        // collapse into one.
        ITransientCollection kept = PersistentHashSet.EMPTY.asTransient();
        for (ISeq s = RT.seq(hand); s != null; s = s.next()) {
            // Exactly as many unknown cards are dropped as there are missing cards. If the hand
            // holds fewer unknowns than that, all of them go, and every missing card is still
            // added.
            if (unknownsToDrop > 0 && RT.booleanCast(((IFn)UnknownCardVar.getRawRoot()).invoke(s.first()))) {
                unknownsToDrop--;
                continue;
            }
            kept = kept.conj(s.first());
        }
        for (ISeq s = RT.seq(missing); s != null; s = s.next()) kept = kept.conj(s.first());
        return ((IFn)AssocInVar.getRawRoot()).invoke(state, RT.vector(PlayerCardsKey, pos), kept.persistent());
    }
    public override bool HasArity(int c) {
        return c == 2;
    }
}

/// <summary>
/// Runs a validator on the state and move and throws ex-info with the reason it returns.
/// </summary>
public class ValidateOrThrowFn : AFunction {
    internal static Keyword ReasonKey = Keyword.intern(null, "reason");
    internal static Keyword StateKey = Keyword.intern(null, "state");
    internal static Keyword MoveKey = Keyword.intern(null, "move");
    internal static Var ExInfoVar = RT.var("clojure.core", "ex-info");
    public override object invoke(object validate, object state, object move) {
        object reason = ((IFn)validate).invoke(state, move);
        // Any truthy reason throws, so a validator must return nil or false to pass. The ex-info
        // data carries :reason, :state and :move.
        if (RT.booleanCast(reason)) {
            throw (System.Exception)((IFn)ExInfoVar.getRawRoot()).invoke("Invalid move", RT.mapUniqueKeys(ReasonKey, reason, StateKey, state, MoveKey, move));
        }
        return null;
    }
    public override bool HasArity(int c) {
        return c == 3;
    }
}

/// <summary>
/// Throws ex-info with :reason :invalid-act when the move's act is not the state's next act;
/// :give-up and :raise may come at any time.
/// </summary>
public class ActValidation : AFunction {
    internal static Keyword ActKey = Keyword.intern(null, "act");
    internal static Keyword GiveUpKey = Keyword.intern(null, "give-up");
    internal static Keyword RaiseKey = Keyword.intern(null, "raise");
    internal static Keyword ReasonKey = Keyword.intern(null, "reason");
    internal static Keyword InvalidActKey = Keyword.intern(null, "invalid-act");
    internal static Keyword StateKey = Keyword.intern(null, "state");
    internal static Keyword MoveKey = Keyword.intern(null, "move");
    internal static Var NextActVar = RT.var("nornerio.eqw", "next-act");
    internal static Var ExInfoVar = RT.var("clojure.core", "ex-info");
    public override object invoke(object state, object move) {
        object act = RT.get(move, ActKey);
        // Keywords are interned, so identity with == is enough for :give-up and :raise, and
        // next-act is only called for other acts. Example: when the next act is :play, a move with
        // :bid throws and a move with :raise passes.
        if (act == GiveUpKey || act == RaiseKey || Util.equiv(act, ((IFn)NextActVar.getRawRoot()).invoke(state))) {
            return null;
        }
        throw (System.Exception)((IFn)ExInfoVar.getRawRoot()).invoke("Invalid act", RT.mapUniqueKeys(ReasonKey, InvalidActKey, StateKey, state, MoveKey, move));
    }
    public override bool HasArity(int c) {
        return c == 2;
    }
}

namespace nornerio {
    public static class eqw_expr_27 {
        /// <summary>
        /// Binds validate-raise.
        /// </summary>
        public static void eval() {
            Var v = RT.var("nornerio.eqw", "validate-raise");
            v.bindRoot(new ValidateRaiseFn());
            // The metadata marks the var private and gives the arglist [state move] and a doc.
            // Unlike the other eqw vars, it records no source position.
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "private"), Magic.Constants.True, Keyword.intern(null, "arglists"), RT.list(RT.vector(Symbol.intern(null, "state"), Symbol.intern(null, "move"))), Keyword.intern(null, "doc"), "按 :raise-validators 校验加注行动"));
        }
    }
    public static class eqw_expr_28 {
        public static void eval() {
        }
    }
    public static class eqw_expr_29 {
        /// <summary>
        /// Binds advance-raise.
        /// </summary>
        public static void eval() {
            Var v = RT.var("nornerio.eqw", "advance-raise");
            v.bindRoot(new AdvanceRaiseFn());
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "private"), Magic.Constants.True, Keyword.intern(null, "arglists"), RT.list(RT.vector(Symbol.intern(null, "state"), Symbol.intern(null, "move"))), Keyword.intern(null, "doc"), "记录加注选择并关闭该玩家的加注窗口"));
        }
    }
    public static class eqw_expr_30 {
        public static void eval() {
        }
    }
    public static class eqw_expr_31 {
        /// <summary>
        /// Binds compensate-state.
        /// </summary>
        public static void eval() {
            Var v = RT.var("nornerio.eqw", "compensate-state");
            v.bindRoot(new CompensateStateFn());
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "private"), Magic.Constants.True, Keyword.intern(null, "arglists"), RT.list(RT.vector(Symbol.intern(null, "state"), Symbol.intern(null, "move"))), Keyword.intern(null, "doc"), "手牌含未知牌时，用 move 中的牌替换等量的未知牌"));
        }
    }
    public static class eqw_expr_32 {
        public static void eval() {
        }
    }
    public static class eqw_expr_33 {
        /// <summary>
        /// Binds validate-or-throw!.
        /// </summary>
        public static void eval() {
            Var v = RT.var("nornerio.eqw", "validate-or-throw!");
            v.bindRoot(new ValidateOrThrowFn());
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "private"), Magic.Constants.True, Keyword.intern(null, "arglists"), RT.list(RT.vector(Symbol.intern(null, "validate"), Symbol.intern(null, "state"), Symbol.intern(null, "move"))), Keyword.intern(null, "doc"), "校验失败时抛出带 :reason 的异常"));
        }
    }
    public static class eqw_expr_34 {
        public static void eval() {
        }
    }
    public static class eqw_expr_35 {
        public static void eval() {
        }
    }
    public static class eqw_expr_88 {
        public static void Register() {
        }
    }
    public static class eqw_expr_90 {
        public static void Register() {
        }
    }
    public static class eqw_expr_96 {
        public static void Register() {
        }
    }
    public static class eqw_expr_97 {
        public static void Register() {
        }
    }
}
