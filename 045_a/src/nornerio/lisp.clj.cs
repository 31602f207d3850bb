/*
 * Defines five functions of the nornerio.eqw namespace as AFunction subclasses that work on a game
 * state map. The eval methods of the eqw_expr classes bind each function to its var root and
 * attach arglists, doc and source-span metadata. update-compatible writes a compatible-effects map
 * into the state. advance-new-version-move checks a move against the state and then delegates to
 * update-compatible, and validate-give-up uses can-give-up? to return an error keyword or nil.
 * Each function calls others through their vars' raw roots at call time, so a var's eval must run
 * before any caller uses it.
 */
using System;
using clojure.lang;
using Magic;

/// <summary>
/// Takes the state and a compatible-effects map and returns the state with the effects applied.
/// :next-act and :next-pos are always written, even as nil. :phase is written only when its key is
/// present. A non-empty :merge map is conj'd in last, so its entries win over everything set before
/// it.
/// </summary>
public class UpdateCompatibleFunction : AFunction {
    readonly static Keyword NextPosKey = Keyword.intern(null, "next-pos");
    readonly static Keyword PhaseKey = Keyword.intern(null, "phase");
    readonly static Keyword MergeKey = Keyword.intern(null, "merge");
    readonly static Keyword NextActKey = Keyword.intern(null, "next-act");
    /// <summary>
    /// Vars are interned once when the class loads, but their roots are read on each call, so
    /// rebinding a core function's root takes effect without reloading.
    /// </summary>
    internal static Var ContainsVar = RT.var("clojure.core", "contains?");
    internal static Var AssocVar = RT.var("clojure.core", "assoc");
    internal static Var SeqVar = RT.var("clojure.core", "seq");
    internal static Var IsSeqVar = RT.var("clojure.core", "seq?");
    internal static Var ConjVar = RT.var("clojure.core", "conj");
    public override object invoke(object state, object compatibleEffects) {
        object effects = compatibleEffects;
        // A seq argument, as given by keyword-style arguments, is turned into a hash map before
        // lookup; a map or nil is used as is.
        object isSeq = ((IFn) IsSeqVar.getRawRoot()).invoke(effects);
        // The truthiness test used throughout follows Clojure: a boolean is taken at its value,
        // and any other object counts as true unless it is null.
        object effectsMap = (isSeq is bool ? (bool) isSeq : isSeq != null) ? PersistentHashMap.create((ISeq) ((IFn) SeqVar.getRawRoot()).invoke((ISeq) effects)) : effects;
        object merge = RT.get(effectsMap, (object) MergeKey);
        object nextAct = RT.get(effectsMap, (object) NextActKey);
        object nextPos = RT.get(effectsMap, (object) NextPosKey);
        object phase = RT.get(effectsMap, (object) PhaseKey);
        // assoc runs with nil values too, so omitting :next-act clears the state's :next-act
        // rather than keeping the old one.
        object updated = ((IFn) AssocVar.getRawRoot()).invoke(state, (object) NextActKey, nextAct, (object) NextPosKey, nextPos);
        // contains? tests for the key, not its value, so {:phase nil} sets the phase to nil while
        // a missing :phase leaves the state's phase unchanged.
        object hasPhase = ((IFn) ContainsVar.getRawRoot()).invoke(compatibleEffects, (object) PhaseKey);
        object withPhase = (hasPhase is bool ? (bool) hasPhase : hasPhase != null) ? (object) ((IFn) AssocVar.getRawRoot()).invoke(updated, (object) PhaseKey, phase) : updated;
        // seq of nil or an empty map is nil, so the conj is skipped. Example: state {:phase :bid}
        // with effects {:next-act :declare-end :next-pos 100 :merge {:x 1}} gives {:phase :bid
        // :next-act :declare-end :next-pos 100 :x 1}.
        return (object) (ISeq) ((IFn) SeqVar.getRawRoot()).invoke(merge) != null ? (object) ((IFn) ConjVar.getRawRoot()).invoke(withPhase, merge) : withPhase;
    }
    /// <summary>
    /// Only the two-argument form is implemented, so callers reflecting on arity see 2 as the sole
    /// valid count.
    /// </summary>
    public override bool HasArity(int arity) {
        if (arity != 2)
            return false;
        return true;
    }
}
namespace nornerio {
    public static class eqw_expr_15 {
        public static void eval() {
            // Creates or finds the var and replaces its root with a fresh instance.
            // advance-new-version-move calls through this var, so this eval must run before any
            // move is advanced.
            Var functionVar = RT.var("nornerio.eqw", "update-compatible");
            functionVar.bindRoot((object) new UpdateCompatibleFunction());
            // The metadata only describes the function, with its parameter names and doc text.
            // Nothing in the functions reads it.
            functionVar.setMeta((IPersistentMap) (APersistentMap) RT.mapUniqueKeys(new object[] { Keyword.intern(null, "arglists"), PersistentList.create(new object[] { (APersistentVector) RT.vector(new object[] { Symbol.intern(null, "state"), Symbol.intern(null, "compatible-effects") }) }), Keyword.intern(null, "doc"), "对游戏状态进行兼容数据的更新。\n   compatible-effects 格式：\n   {:next-act  :declare-end   ;; 必选 - 下一个动作（nil 表示清除 inline action）\n    :next-pos  100            ;; 必选 - 下一个行动位置\n    :phase     :end           ;; 可选 - 改变阶段\n    :merge     {:key val}}    ;; 可选 - 合并到 state", Keyword.intern(null, "source-span"), (APersistentMap) RT.mapUniqueKeys(new object[] { Keyword.intern(null, "start-line"), 69, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 80, Keyword.intern(null, "end-column"), 44 }), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 69, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw.cljc" }));
        }
    }
    public static class eqw_expr_16 {
        public static void eval() {
        }
    }
}
/// <summary>
/// Advances the state with a new-style move map holding :act and :compatible-effects. It checks the
/// move first and throws ex-info on failure. If both checks pass, the effects go straight to
/// update-compatible.
/// </summary>
public class AdvanceNewVersionMoveFunction : AFunction {
    readonly static Keyword MissingEffectsKey = Keyword.intern(null, "missing-compatible-effects");
    readonly static Keyword ActKey = Keyword.intern(null, "act");
    readonly static Keyword AllowActsKey = Keyword.intern(null, "allow-acts");
    readonly static Keyword CompatibleEffectsKey = Keyword.intern(null, "compatible-effects");
    readonly static Keyword ReasonKey = Keyword.intern(null, "reason");
    readonly static Keyword NextActKey = Keyword.intern(null, "next-act");
    readonly static Keyword UnknownActKey = Keyword.intern(null, "unknown-act");
    /// <summary>
    /// Resolved by name, so the call reaches whatever function is bound at call time, here
    /// UpdateCompatibleFunction once eqw_expr_15.eval has run.
    /// </summary>
    internal static Var UpdateCompatibleVar = RT.var("nornerio.eqw", "update-compatible");
    internal static Var ContainsVar = RT.var("clojure.core", "contains?");
    internal static Var ExInfoVar = RT.var("clojure.core", "ex-info");
    internal static Var SeqVar = RT.var("clojure.core", "seq");
    internal static Var IsSeqVar = RT.var("clojure.core", "seq?");
    public override object invoke(object state, object move) {
        object moveArg = move;
        object isSeq = ((IFn) IsSeqVar.getRawRoot()).invoke(moveArg);
        object moveMap = (isSeq is bool ? (bool) isSeq : isSeq != null) ? PersistentHashMap.create((ISeq) ((IFn) SeqVar.getRawRoot()).invoke((ISeq) moveArg)) : moveArg;
        object act = RT.get(moveMap, (object) ActKey);
        object effects = RT.get(moveMap, (object) CompatibleEffectsKey);
        // (:allow-acts state) is looked up with act as the key, so a map of act to truthy value or
        // a set of acts both work. A missing act, or one mapped to nil or false, is rejected.
        object allowed = RT.get(((IFn) AllowActsKey).invoke(state), act);
        // Throws with {:reason :unknown-act :act act} as data, so callers can tell this failure
        // apart from a missing-effects failure by :reason.
        if (! (allowed is bool ? (bool) allowed : allowed != null))
            throw (Exception) ((IFn) ExInfoVar.getRawRoot()).invoke((object) "unknown act", (object) (APersistentMap) RT.mapUniqueKeys(new object[] { ReasonKey, UnknownActKey, ActKey, act }));
        // Only the presence of :next-act is checked, so {:next-act nil} passes and clears the
        // inline action through update-compatible. Other keys such as :next-pos are not checked
        // here.
        object hasNextAct = ((IFn) ContainsVar.getRawRoot()).invoke(effects, (object) NextActKey);
        if (! (hasNextAct is bool ? (bool) hasNextAct : hasNextAct != null))
            throw (Exception) ((IFn) ExInfoVar.getRawRoot()).invoke((object) "missing compatible-effects", (object) (APersistentMap) RT.mapUniqueKeys(new object[] { ReasonKey, MissingEffectsKey, ActKey, act }));
        // The result is whatever update-compatible returns; the act itself is not written into the
        // state here.
        return ((IFn) UpdateCompatibleVar.getRawRoot()).invoke(state, effects);
    }
    public override bool HasArity(int arity) {
        if (arity != 2)
            return false;
        return true;
    }
}
namespace nornerio {
    public static class eqw_expr_17 {
        public static void eval() {
            // The var's root is bound to a new instance each time this eval runs; the arglists
            // record a state and a move destructured by :act and :compatible-effects.
            Var functionVar = RT.var("nornerio.eqw", "advance-new-version-move");
            functionVar.bindRoot((object) new AdvanceNewVersionMoveFunction());
            functionVar.setMeta((IPersistentMap) (APersistentMap) RT.mapUniqueKeys(new object[] { Keyword.intern(null, "arglists"), PersistentList.create(new object[] { (APersistentVector) RT.vector(new object[] { Symbol.intern(null, "state"), (APersistentMap) RT.mapUniqueKeys(new object[] { Keyword.intern(null, "keys"), (APersistentVector) RT.vector(new object[] { Symbol.intern(null, "act"), Symbol.intern(null, "compatible-effects") }) }) }) }), Keyword.intern(null, "doc"), "使用新版本的 move 推进游戏。跳过 multimethod，直接用 compatible-effects 更新。", Keyword.intern(null, "source-span"), (APersistentMap) RT.mapUniqueKeys(new object[] { Keyword.intern(null, "start-line"), 109, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 116, Keyword.intern(null, "end-column"), 48 }), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 109, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw.cljc" }));
        }
    }
    public static class eqw_expr_18 {
        public static void eval() {
        }
    }
}
/// <summary>
/// Returns true only when the state has a non-nil :give-up-min-bid and a non-nil :boss-bid, the bid
/// is strictly above the threshold, and neither :boss-give-up? nor :boss-played? is truthy.
/// Otherwise it returns false.
/// </summary>
public class CanGiveUpFunction : AFunction {
    readonly static Keyword BossPlayedKey = Keyword.intern(null, "boss-played?");
    readonly static Keyword BossGiveUpKey = Keyword.intern(null, "boss-give-up?");
    readonly static Keyword GiveUpMinBidKey = Keyword.intern(null, "give-up-min-bid");
    readonly static Keyword BossBidKey = Keyword.intern(null, "boss-bid");
    internal static Var NotVar = RT.var("clojure.core", "not");
    internal static Var GreaterVar = RT.var("clojure.core", ">");
    internal static Var IsSomeVar = RT.var("clojure.core", "some?");
    internal static Var SeqVar = RT.var("clojure.core", "seq");
    internal static Var IsSeqVar = RT.var("clojure.core", "seq?");
    public override object invoke(object state) {
        object stateArg = state;
        object isSeq = ((IFn) IsSeqVar.getRawRoot()).invoke(stateArg);
        object stateMap = (isSeq is bool ? (bool) isSeq : isSeq != null) ? PersistentHashMap.create((ISeq) ((IFn) SeqVar.getRawRoot()).invoke((ISeq) stateArg)) : stateArg;
        object bossBid = RT.get(stateMap, (object) BossBidKey);
        object minBid = RT.get(stateMap, (object) GiveUpMinBidKey);
        object bossGaveUp = RT.get(stateMap, (object) BossGiveUpKey);
        object bossPlayed = RT.get(stateMap, (object) BossPlayedKey);
        // some? is true for any non-nil value, including false and 0. A threshold of 0 therefore
        // still enables the comparison.
        object minBidSome = ((IFn) IsSomeVar.getRawRoot()).invoke(minBid);
        bool hasMinBid = minBidSome is bool ? (bool) minBidSome : minBidSome != null;
        object result;
        if (! hasMinBid)
            result = hasMinBid ? (object) Constants.True : (object) Constants.False;
        else {
            object bidSome = ((IFn) IsSomeVar.getRawRoot()).invoke(bossBid);
            bool hasBid = bidSome is bool ? (bool) bidSome : bidSome != null;
            if (! hasBid)
                result = hasBid ? (object) Constants.True : (object) Constants.False;
            else {
                // The comparison is strict. Example: boss-bid 80 with threshold 60 passes, while
                // 60 with 60 returns false and the flags are never read.
                object above = ((IFn) GreaterVar.getRawRoot()).invoke(bossBid, minBid);
                object aboveValue = above;
                // When > is false its own boolean result is returned, so the result is false.
                if (! (above is bool ? (bool) aboveValue : aboveValue != null))
                    result = above;
                else {
                    object gaveUpValue = bossGaveUp;
                    // Checked before :boss-played?; if the boss already gave up, the played flag
                    // is not consulted and the result is false.
                    bool notGaveUp = ! (bossGaveUp is bool ? (bool) gaveUpValue : gaveUpValue != null);
                    bool allowed;
                    if (! notGaveUp)
                        allowed = notGaveUp;
                    else {
                        object playedValue = bossPlayed;
                        // Example: bid 80, threshold 60, :boss-give-up? nil and :boss-played?
                        // false gives allowed true and the result true.
                        allowed = ! (bossPlayed is bool ? (bool) playedValue : playedValue != null);
                    }
                    result = allowed ? (object) Constants.True : (object) Constants.False;
                }
            }
        }
        return result;
    }
    public override bool HasArity(int arity) {
        if (arity != 1)
            return false;
        return true;
    }
}
namespace nornerio {
    public static class eqw_expr_19 {
        public static void eval() {
            Var functionVar = RT.var("nornerio.eqw", "can-give-up?");
            functionVar.bindRoot((object) new CanGiveUpFunction());
            functionVar.setMeta((IPersistentMap) (APersistentMap) RT.mapUniqueKeys(new object[] { Keyword.intern(null, "arglists"), PersistentList.create(new object[] { (APersistentVector) RT.vector(new object[] { (APersistentMap) RT.mapUniqueKeys(new object[] { Keyword.intern(null, "keys"), (APersistentVector) RT.vector(new object[] { Symbol.intern(null, "boss-bid"), Symbol.intern(null, "give-up-min-bid"), Symbol.intern(null, "boss-give-up?"), Symbol.intern(null, "boss-played?") }) }) }) }), Keyword.intern(null, "doc"), "庄家是否可以投降：叫分超过门槛、未投降、且庄家未出过牌", Keyword.intern(null, "source-span"), (APersistentMap) RT.mapUniqueKeys(new object[] { Keyword.intern(null, "start-line"), 141, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 148, Keyword.intern(null, "end-column"), 28 }), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 141, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw.cljc" }));
        }
    }
    public static class eqw_expr_20 {
        public static void eval() {
        }
    }
}
/// <summary>
/// Validates a give-up move and returns nil when it is legal, or an error keyword. :not-boss means
/// the move's :pos differs from the state's :boss. :cannot-give-up means the boss is the mover but
/// can-give-up? is falsy.
/// </summary>
public class ValidateGiveUpFunction : AFunction {
    readonly static Keyword BossKey = Keyword.intern(null, "boss");
    readonly static Keyword PosKey = Keyword.intern(null, "pos");
    readonly static Keyword CannotGiveUpKey = Keyword.intern(null, "cannot-give-up");
    readonly static Keyword NotBossKey = Keyword.intern(null, "not-boss");
    internal static Var CanGiveUpVar = RT.var("nornerio.eqw", "can-give-up?");
    internal static Var NotVar = RT.var("clojure.core", "not");
    internal static Var SeqVar = RT.var("clojure.core", "seq");
    internal static Var IsSeqVar = RT.var("clojure.core", "seq?");
    internal static Var NotEqualVar = RT.var("clojure.core", "not=");
    public override object invoke(object state, object move) {
        object stateArg = state;
        object stateIsSeq = ((IFn) IsSeqVar.getRawRoot()).invoke(stateArg);
        // The destructured map is kept as fullState and passed whole to can-give-up?, which reads
        // the bid and flag keys from it.
        object stateMap = (stateIsSeq is bool ? (bool) stateIsSeq : stateIsSeq != null) ? PersistentHashMap.create((ISeq) ((IFn) SeqVar.getRawRoot()).invoke((ISeq) stateArg)) : stateArg;
        object fullState = stateMap;
        object boss = RT.get(stateMap, (object) BossKey);
        object moveArg = move;
        object moveIsSeq = ((IFn) IsSeqVar.getRawRoot()).invoke(moveArg);
        object moveMap = (moveIsSeq is bool ? (bool) moveIsSeq : moveIsSeq != null) ? PersistentHashMap.create((ISeq) ((IFn) SeqVar.getRawRoot()).invoke((ISeq) moveArg)) : moveArg;
        object pos = RT.get(moveMap, (object) PosKey);
        // not= uses Clojure equality, so a nil :pos matches a nil :boss and goes on to the
        // can-give-up? check.
        object notBoss = ((IFn) NotEqualVar.getRawRoot()).invoke(pos, boss);
        Keyword error;
        // The seat check comes first; can-give-up? is only called when the mover is the boss.
        if (! (notBoss is bool ? (bool) notBoss : notBoss != null)) {
            object canGiveUp = ((IFn) CanGiveUpVar.getRawRoot()).invoke(fullState);
            error = ! (canGiveUp is bool ? (bool) canGiveUp : canGiveUp != null) ? CannotGiveUpKey : null;
        }
        else
            error = NotBossKey;
        // A null return means no error, so callers must treat nil as success rather than as a
        // failure.
        return error;
    }
    public override bool HasArity(int arity) {
        if (arity != 2)
            return false;
        return true;
    }
}
namespace nornerio {
    public static class eqw_expr_21 {
        public static void eval() {
            Var functionVar = RT.var("nornerio.eqw", "validate-give-up");
            functionVar.bindRoot((object) new ValidateGiveUpFunction());
            functionVar.setMeta((IPersistentMap) (APersistentMap) RT.mapUniqueKeys(new object[] { Keyword.intern(null, "private"), Constants.True, Keyword.intern(null, "arglists"), PersistentList.create(new object[] { (APersistentVector) RT.vector(new object[] { (APersistentMap) RT.mapUniqueKeys(new object[] { Keyword.intern(null, "keys"), (APersistentVector) RT.vector(new object[] { Symbol.intern(null, "boss") }), Keyword.intern(null, "as"), Symbol.intern(null, "state") }), (APersistentMap) RT.mapUniqueKeys(new object[] { Keyword.intern(null, "keys"), (APersistentVector) RT.vector(new object[] { Symbol.intern(null, "pos") }) }) }) }), Keyword.intern(null, "doc"), "校验投降行动是否合法", Keyword.intern(null, "source-span"), (APersistentMap) RT.mapUniqueKeys(new object[] { Keyword.intern(null, "start-line"), 164, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 169, Keyword.intern(null, "end-column"), 49 }), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 164, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw.cljc" }));
        }
    }
    public static class eqw_expr_22 {
        public static void eval() {
        }
    }
}
/// <summary>
/// Applies a give-up to the state. It passes the state through close-raise-window, sets
/// :boss-give-up? true, and merges {:dealer-give-up? true} into :summary. In the trump phase it
/// also records the player cards as :init-cards.
/// </summary>
public class AdvanceGiveUpFunction : AFunction {
    readonly static Keyword InitCardsKey = Keyword.intern(null, "init-cards");
    readonly static Keyword DealerGiveUpKey = Keyword.intern(null, "dealer-give-up?");
    readonly static Keyword BossGiveUpKey = Keyword.intern(null, "boss-give-up?");
    readonly static Keyword TrumpKey = Keyword.intern(null, "trump");
    readonly static Keyword PhaseKey = Keyword.intern(null, "phase");
    readonly static Keyword PlayerCardsKey = Keyword.intern(null, "player-cards");
    readonly static Keyword SummaryKey = Keyword.intern(null, "summary");
    internal static Var MergeVar = RT.var("clojure.core", "merge");
    internal static Var UpdateVar = RT.var("clojure.core", "update");
    internal static Var CloseRaiseWindowVar = RT.var("nornerio.eqw.core", "close-raise-window");
    internal static Var AssocVar = RT.var("clojure.core", "assoc");
    internal static Var SeqVar = RT.var("clojure.core", "seq");
    internal static Var EqualVar = RT.var("clojure.core", "=");
    internal static Var IsSeqVar = RT.var("clojure.core", "seq?");
    public override object invoke(object state) {
        object stateArg = state;
        object isSeq = ((IFn) IsSeqVar.getRawRoot()).invoke(stateArg);
        object stateMap = (isSeq is bool ? (bool) isSeq : isSeq != null) ? PersistentHashMap.create((ISeq) ((IFn) SeqVar.getRawRoot()).invoke((ISeq) stateArg)) : stateArg;
        object fullState = stateMap;
        object phase = RT.get(stateMap, (object) PhaseKey);
        // Order matters: close-raise-window runs on the input state first, then assoc and update
        // work on its result. merge with a nil summary gives {:dealer-give-up? true}, and an
        // existing summary keeps its other keys.
        object updated = ((IFn) UpdateVar.getRawRoot()).invoke((object) ((IFn) AssocVar.getRawRoot()).invoke((object) ((IFn) CloseRaiseWindowVar.getRawRoot()).invoke(fullState), (object) BossGiveUpKey, (object) Constants.True), (object) SummaryKey, (object) MergeVar.getRawRoot(), (object) (APersistentMap) RT.mapUniqueKeys(new object[] { DealerGiveUpKey, Constants.True }));
        // Phase is read from the input state, not from the state close-raise-window returns, so a
        // phase change made there does not affect this test.
        object isTrump = ((IFn) EqualVar.getRawRoot()).invoke((object) TrumpKey, phase);
        // :player-cards is also taken from the input state, so :init-cards holds the cards as they
        // were before close-raise-window ran.
        return (isTrump is bool ? (bool) isTrump : isTrump != null) ? (object) ((IFn) AssocVar.getRawRoot()).invoke(updated, (object) InitCardsKey, (object) PlayerCardsKey.invoke(fullState)) : updated;
    }
    public override bool HasArity(int arity) {
        if (arity != 1)
            return false;
        return true;
    }
}
namespace nornerio {
    public static class eqw_expr_23 {
        public static void eval() {
            Var functionVar = RT.var("nornerio.eqw", "advance-give-up");
            functionVar.bindRoot((object) new AdvanceGiveUpFunction());
            functionVar.setMeta((IPersistentMap) (APersistentMap) RT.mapUniqueKeys(new object[] { Keyword.intern(null, "private"), Constants.True, Keyword.intern(null, "arglists"), PersistentList.create(new object[] { (APersistentVector) RT.vector(new object[] { (APersistentMap) RT.mapUniqueKeys(new object[] { Keyword.intern(null, "keys"), (APersistentVector) RT.vector(new object[] { Symbol.intern(null, "phase") }), Keyword.intern(null, "as"), Symbol.intern(null, "state") }) }) }), Keyword.intern(null, "doc"), "执行投降，关闭加注窗口，设置必要的状态，并将 :dealer-give-up? true 写入 summary", Keyword.intern(null, "source-span"), (APersistentMap) RT.mapUniqueKeys(new object[] { Keyword.intern(null, "start-line"), 179, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 187, Keyword.intern(null, "end-column"), 48 }), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 179, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw.cljc" }));
        }
    }
    public static class eqw_expr_24 {
        public static void eval() {
        }
    }
}
/// <summary>
/// Makes a mul config entry a map. A map is returned unchanged, and any other value is wrapped
/// under :mul. Example: 3 becomes {:mul 3}, 0 becomes {:mul 0}, and nil becomes {:mul nil}.
/// </summary>
public class NormalizeMulFunction : AFunction {
    readonly static Keyword MulKey = Keyword.intern(null, "mul");
    internal static Var IsMapVar = RT.var("clojure.core", "map?");
    public override object invoke(object mulEntry) {
        object isMap = ((IFn) IsMapVar.getRawRoot()).invoke(mulEntry);
        // map? is false for nil and for vectors, so those are wrapped too rather than passed
        // through.
        return (isMap is bool ? (bool) isMap : isMap != null) ? mulEntry : (APersistentMap) RT.mapUniqueKeys(new object[] { MulKey, mulEntry });
    }
    public override bool HasArity(int arity) {
        if (arity != 1)
            return false;
        return true;
    }
}
namespace nornerio {
    public static class eqw_expr_25 {
        public static void eval() {
            Var functionVar = RT.var("nornerio.eqw", "normalize-mul");
            functionVar.bindRoot((object) new NormalizeMulFunction());
            // The :private true entry in this metadata marks the var as private to nornerio.eqw,
            // as in the metadata for validate-give-up and advance-give-up.
            functionVar.setMeta((IPersistentMap) (APersistentMap) RT.mapUniqueKeys(new object[] { Keyword.intern(null, "private"), Constants.True, Keyword.intern(null, "arglists"), PersistentList.create(new object[] { (APersistentVector) RT.vector(new object[] { Symbol.intern(null, "mul-entry") }) }), Keyword.intern(null, "doc"), "将 mul 配置项统一为 map 形式。\n   整数或 0 → {:mul v}，map → 原样返回。", Keyword.intern(null, "source-span"), (APersistentMap) RT.mapUniqueKeys(new object[] { Keyword.intern(null, "start-line"), 221, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 225, Keyword.intern(null, "end-column"), 52 }), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 221, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw.cljc" }));
        }
    }
    public static class eqw_expr_26 {
        public static void eval() {
        }
    }
}
