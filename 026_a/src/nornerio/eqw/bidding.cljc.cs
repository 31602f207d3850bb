/*
 * Defines the bidding-phase checks and entry points of the nornerio.eqw.bidding namespace, each as
 * an AFunction subclass whose instance an eval step binds to a namespace Var and tags with
 * metadata. The functions reach each other and clojure.core only through Vars resolved in static
 * constructors and read with getRawRoot at call time, so a Var must be bound before the first call
 * that needs it. validate-move looks at the state's :next-act: :declare-start-bid runs the admin
 * check, :declare-dealer adds a dealer-consistency check, and anything else goes to validate-bid.
 * validate-bid picks the pass or bid validator list from state and hands it, with validator-map,
 * to run-validators. init-phase builds the starting state that puts the game on
 * :declare-start-bid, and several checks first turn a seq argument into a hash map, as keyword-map
 * destructuring does.
 */
using System.Collections;
using clojure.lang;
using Magic;

namespace nornerio.eqw
{
    public static class bidding_expr_25
    {
        public static void eval()
        {
            Var bidHigherSpecialMaxVar = RT.var("nornerio.eqw.bidding", "bid-higher-special-max?");
            // This binding must run before bidding_expr_28.eval, because validator-map copies this
            // Var's root value when it is built. If it ran later, the map would hold the Var's
            // unbound value instead of this function.
            bidHigherSpecialMaxVar.bindRoot(new BidHigherSpecialMaxCheck());
            // Marks the Var private and records arglists showing that it destructures
            // :high-num-main-max-bid from state and :point from move.
            bidHigherSpecialMaxVar.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "private"), Constants.True, Keyword.intern(null, "arglists"), PersistentList.create((IList)RT.vector(RT.vector(RT.mapUniqueKeys(Keyword.intern(null, "keys"), RT.vector(Symbol.intern(null, "high-num-main-max-bid")), Keyword.intern(null, "as"), Symbol.intern(null, "state")), RT.mapUniqueKeys(Keyword.intern(null, "keys"), RT.vector(Symbol.intern(null, "point")), Keyword.intern(null, "as"), Symbol.intern(null, "move"))))), Keyword.intern(null, "doc"), "在拥有 high-num-main-threshold 张及以上主牌时, 且有其他人叫分时,\n   检查是否叫 high-num-main-max-bid 分以上", Keyword.intern(null, "source-span"), RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 183, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 189, Keyword.intern(null, "end-column"), 36), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 183, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/bidding.cljc"));
        }
    }

    public static class bidding_expr_26
    {
        public static void eval()
        {
        }
    }
}

/// <summary>
/// Validator that returns :high-main-but-bid-higher-max only when other-bid-higher-special-max? is
/// truthy for the same state and move and the move's :point is greater than the state's
/// :high-num-main-max-bid; otherwise it returns null. Example: max bid 80, point 85 and a truthy
/// other check give the keyword, while point 75 gives null.
/// </summary>
public class BidHigherSpecialMaxCheck : AFunction
{
    internal static Keyword HighMainButBidHigherMaxKey;
    internal static Keyword HighNumMainMaxBidKey;
    internal static Keyword PointKey;
    internal static Var OtherBidHigherSpecialMaxVar;
    internal static Var GreaterThanVar;
    internal static Var SeqVar;
    internal static Var SeqPredVar;

    /// <summary>
    /// RT.var interns the Var if it does not exist yet, so resolving other-bid-higher-special-max?
    /// here does not depend on whether it is bound yet. Only the later getRawRoot call needs a
    /// bound root.
    /// </summary>
    static BidHigherSpecialMaxCheck()
    {
        HighMainButBidHigherMaxKey = Keyword.intern((string) null, "high-main-but-bid-higher-max");
        HighNumMainMaxBidKey = Keyword.intern((string) null, "high-num-main-max-bid");
        PointKey = Keyword.intern((string) null, "point");
        OtherBidHigherSpecialMaxVar = RT.var("nornerio.eqw.bidding", "other-bid-higher-special-max?");
        GreaterThanVar = RT.var("clojure.core", ">");
        SeqVar = RT.var("clojure.core", "seq");
        SeqPredVar = RT.var("clojure.core", "seq?");
    }

    public BidHigherSpecialMaxCheck()
    {
    }

    public override object invoke(object stateArg, object moveArg)
    {
        // When state arrives as a seq of alternating keys and values, it is rebuilt into a hash
        // map so RT.get can look keys up. Any other value, usually a map already, is used
        // unchanged.
        object stateIsSeq = ((IFn) SeqPredVar.getRawRoot()).invoke(stateArg);
        object state = (stateIsSeq is bool ? (bool) stateIsSeq : stateIsSeq != null) ?
            (object) PersistentHashMap.create((ISeq) ((IFn) SeqVar.getRawRoot()).invoke((object) (ISeq) stateArg)) :
            stateArg;
        // A missing :high-num-main-max-bid key yields null here.
        object maxBid = RT.get(state, (object) HighNumMainMaxBidKey);
        // Same seq-to-map normalisation as for state, applied to the move.
        object moveIsSeq = ((IFn) SeqPredVar.getRawRoot()).invoke(moveArg);
        
        object move =
            (moveIsSeq is bool ? (bool) moveIsSeq : moveIsSeq != null) ?
                (object) PersistentHashMap.create((ISeq) ((IFn) SeqVar.getRawRoot()).invoke((object) (ISeq) moveArg)) :
                moveArg;
        object point = RT.get(move, (object) PointKey);
        // The other check receives the normalised state and move, so it never sees the seq form.
        object otherBidHigher = ((IFn) OtherBidHigherSpecialMaxVar.getRawRoot()).invoke(state, move);
        // Clojure truthiness: only null and false are falsy. If the other check is falsy, its own
        // value flows through and the comparison of point with maxBid is skipped entirely.
        object bidHigher = (otherBidHigher is bool ? (bool) otherBidHigher : otherBidHigher != null) ? (object) ((IFn) GreaterThanVar.getRawRoot()).invoke(point, maxBid) : otherBidHigher;
        // Maps a truthy comparison to the error keyword and everything else to null, which is the
        // "no error" value.
        return (bidHigher is bool ? (bool) bidHigher : bidHigher != null) ? HighMainButBidHigherMaxKey : null;
    }

    /// <summary>
    /// Only the two-argument (state, move) arity is reported as supported.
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

namespace nornerio.eqw
{
    public static class bidding_expr_27
    {
        public static void eval()
        {
            Var passBidVar = RT.var("nornerio.eqw.bidding", "pass-bid?");
            passBidVar.bindRoot(new PassBidCheck());
            passBidVar.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "private"), Constants.True, Keyword.intern(null, "arglists"), PersistentList.create((IList)RT.vector(RT.vector(RT.mapUniqueKeys(Keyword.intern(null, "keys"), RT.vector(Symbol.intern(null, "point")))))), Keyword.intern(null, "doc"), "是否不叫分", Keyword.intern(null, "source-span"), RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 206, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 209, Keyword.intern(null, "end-column"), 16), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 206, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/bidding.cljc"));
        }
    }
}

/// <summary>
/// Predicate that treats a move as a pass when its :point is absent or nil. It offers an unboxed
/// bool entry point (invokeTyped) and a boxed one (invoke). Example: {} and {:point nil} are
/// passes, but {:point 0} is a bid, because 0 is not null.
/// </summary>
public class PassBidCheck : AFunction, Function<bool, object>
{
    internal static Keyword PointKey;
    internal static Var SeqVar;
    internal static Var SeqPredVar;

    static PassBidCheck()
    {
        PointKey = Keyword.intern((string) null, "point");
        SeqVar = RT.var("clojure.core", "seq");
        SeqPredVar = RT.var("clojure.core", "seq?");
    }

    public PassBidCheck()
    {
    }

    /// <summary>
    /// Typed entry that returns a primitive bool; invoke below wraps it in Constants.True or
    /// Constants.False.
    /// </summary>
    public bool invokeTyped(object moveArg)
    {
        // The move is normalised from a seq to a map here as well, since validate-bid passes the
        // raw move straight through.
        object moveIsSeq = ((IFn) SeqPredVar.getRawRoot()).invoke(moveArg);
        
        object move =
            (moveIsSeq is bool ? (bool) moveIsSeq : moveIsSeq != null) ?
                (object) PersistentHashMap.create((ISeq) ((IFn) SeqVar.getRawRoot()).invoke((object) (ISeq) moveArg)) :
                moveArg;
        object point = RT.get(move, (object) PointKey);
        // Tests reference identity with null, so only a missing or nil :point counts as a pass;
        // false or 0 do not.
        return Util.identical(point, (object) null);
    }

    public override object invoke(object moveArg)
    {
        return invokeTyped(moveArg) ? (object) Constants.True : (object) Constants.False;
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}

namespace nornerio.eqw
{
    public static class bidding_expr_28
    {
        public static void eval()
        {
            // validator-map lets a state name its checks by keyword, and run-validators uses those
            // keywords to find the functions.
            Var validatorMapVar = RT.var("nornerio.eqw.bidding", "validator-map");
            
            // Stores the current root value of each of the ten same-named Vars, not the Vars
            // themselves. All ten must be bound before this runs. Rebinding one of those Vars
            // later does not change the map, because the map keeps the function object it read
            // here.
            validatorMapVar.bindRoot(RT.mapUniqueKeys(Keyword.intern(null, "above-maximum-bid?"),
                RT.var("nornerio.eqw.bidding", "above-maximum-bid?").getRawRoot(),
                Keyword.intern(null, "bid-step-invalid?"),
                RT.var("nornerio.eqw.bidding", "bid-step-invalid?").getRawRoot(),
                Keyword.intern(null, "above-bid-point?"),
                RT.var("nornerio.eqw.bidding", "above-bid-point?").getRawRoot(),
                Keyword.intern(null, "passed-positions?"),
                RT.var("nornerio.eqw.bidding", "passed-positions?").getRawRoot(),
                Keyword.intern(null, "not-next-pos?"),
                RT.var("nornerio.eqw.bidding", "not-next-pos?").getRawRoot(),
                Keyword.intern(null, "first-pass-but-high-num-main?"),
                RT.var("nornerio.eqw.bidding", "first-pass-but-high-num-main?").getRawRoot(),
                Keyword.intern(null, "other-bid-higher-special-max?"),
                RT.var("nornerio.eqw.bidding", "other-bid-higher-special-max?").getRawRoot(),
                Keyword.intern(null, "pass-but-first?"),
                RT.var("nornerio.eqw.bidding", "pass-but-first?").getRawRoot(),
                Keyword.intern(null, "below-minimum-bid?"),
                RT.var("nornerio.eqw.bidding", "below-minimum-bid?").getRawRoot(),
                Keyword.intern(null, "bid-higher-special-max?"),
                RT.var("nornerio.eqw.bidding", "bid-higher-special-max?").getRawRoot()));
            // Marks the map private and attaches its doc string.
            validatorMapVar.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "private"), Constants.True, Keyword.intern(null, "doc"), "将 validator 关键字映射到对应的检查函数，用于替代 ns-resolve", Keyword.intern(null, "source-span"), RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 211, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 222, Keyword.intern(null, "end-column"), 54), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 211, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/bidding.cljc"));
        }
    }
}

/// <summary>
/// Chooses which validator list applies to a move and runs it: the state's :pass-validators when
/// pass-bid? is truthy for the move, otherwise :bid-validators. Its result is whatever
/// run-validators returns for that list.
/// </summary>
public class ValidateBidFunction : AFunction
{
    internal static Keyword PassValidatorsKey;
    internal static Keyword BidValidatorsKey;
    internal static Var PassBidVar;
    internal static Var ValidatorMapVar;
    internal static Var RunValidatorsVar;
    internal static Var SeqVar;
    internal static Var SeqPredVar;

    static ValidateBidFunction()
    {
        PassValidatorsKey = Keyword.intern((string) null, "pass-validators");
        BidValidatorsKey = Keyword.intern((string) null, "bid-validators");
        PassBidVar = RT.var("nornerio.eqw.bidding", "pass-bid?");
        ValidatorMapVar = RT.var("nornerio.eqw.bidding", "validator-map");
        RunValidatorsVar = RT.var("nornerio.eqw.core", "run-validators");
        SeqVar = RT.var("clojure.core", "seq");
        SeqPredVar = RT.var("clojure.core", "seq?");
    }

    public ValidateBidFunction()
    {
    }

    public override object invoke(object stateArg, object move)
    {
        // Only state is normalised here; the move goes unchanged to pass-bid? and run-validators.
        object stateIsSeq = ((IFn) SeqPredVar.getRawRoot()).invoke(stateArg);
        
        object state =
            (stateIsSeq is bool ? (bool) stateIsSeq : stateIsSeq != null) ?
                (object) PersistentHashMap.create((ISeq) ((IFn) SeqVar.getRawRoot()).invoke((object) (ISeq) stateArg)) :
                stateArg;
        // Both lists come from state, so each game can configure its own checks. A missing key
        // yields null as the list handed to run-validators.
        object bidValidators = RT.get(state, (object) BidValidatorsKey);
        object passValidators = RT.get(state, (object) PassValidatorsKey);
        IFn runValidators = (IFn) RunValidatorsVar.getRawRoot();
        // validator-map is read at call time, so a rebound validator-map Var takes effect on the
        // next call.
        object validatorMap = ValidatorMapVar.getRawRoot();
        object isPass = ((IFn) PassBidVar.getRawRoot()).invoke(move);
        // Argument order is validator map, chosen keyword list, state, move.
        return runValidators.invoke(validatorMap, (isPass is bool ? (bool) isPass : isPass != null) ? passValidators : bidValidators, state, move);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 2)
        {
            return false;
        }
        return true;
    }
}

namespace nornerio.eqw
{
    public static class bidding_expr_29
    {
        public static void eval()
        {
            Var validateBidVar = RT.var("nornerio.eqw.bidding", "validate-bid");
            // validate-bid is bound after validator-map and pass-bid?, but it reads both Vars only
            // when called, so the binding order among them matters only at call time.
            validateBidVar.bindRoot(new ValidateBidFunction());
            validateBidVar.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "private"), Constants.True, Keyword.intern(null, "arglists"), PersistentList.create((IList)RT.vector(RT.vector(RT.mapUniqueKeys(Keyword.intern(null, "keys"), RT.vector(Symbol.intern(null, "bid-validators"), Symbol.intern(null, "pass-validators")), Keyword.intern(null, "as"), Symbol.intern(null, "state")), Symbol.intern(null, "move")))), Keyword.intern(null, "doc"), "执行所有叫分的有效性检查", Keyword.intern(null, "source-span"), RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 224, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 229, Keyword.intern(null, "end-column"), 36), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 224, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/bidding.cljc"));
        }
    }
}

/// <summary>
/// Validator for the :declare-dealer action that returns :dealer-info-mismatch when the move's
/// :dealer-pos differs from the state's :boss, or its :dealer-bid differs from :boss-bid. It
/// returns null when both pairs are equal under not=, including when a key is missing on both
/// sides. Example: boss 2 with boss-bid 60 against dealer-pos 2 with dealer-bid 65 is a mismatch.
/// </summary>
public class DealerInfoMismatchCheck : AFunction
{
    internal static Keyword DealerPosKey;
    internal static Keyword DealerBidKey;
    internal static Keyword BossKey;
    internal static Keyword BossBidKey;
    internal static Keyword DealerInfoMismatchKey;
    internal static Var SeqVar;
    internal static Var SeqPredVar;
    internal static Var NotEqualVar;

    static DealerInfoMismatchCheck()
    {
        DealerPosKey = Keyword.intern((string) null, "dealer-pos");
        DealerBidKey = Keyword.intern((string) null, "dealer-bid");
        BossKey = Keyword.intern((string) null, "boss");
        BossBidKey = Keyword.intern((string) null, "boss-bid");
        DealerInfoMismatchKey = Keyword.intern((string) null, "dealer-info-mismatch");
        SeqVar = RT.var("clojure.core", "seq");
        SeqPredVar = RT.var("clojure.core", "seq?");
        NotEqualVar = RT.var("clojure.core", "not=");
    }

    public DealerInfoMismatchCheck()
    {
    }

    public override object invoke(object stateArg, object moveArg)
    {
        object stateIsSeq = ((IFn) SeqPredVar.getRawRoot()).invoke(stateArg);
        
        object state = (stateIsSeq is bool ? (bool) stateIsSeq : stateIsSeq != null) ?
            (object) PersistentHashMap.create((ISeq) ((IFn) SeqVar.getRawRoot()).invoke((object) (ISeq) stateArg)) :
            stateArg;
        
        // Both values are read from state before the move is normalised; missing keys yield null.
        object boss = RT.get(state, (object) BossKey);
        object bossBid = RT.get(state, (object) BossBidKey);
        object moveIsSeq = ((IFn) SeqPredVar.getRawRoot()).invoke(moveArg);
        
        object move =
            (moveIsSeq is bool ? (bool) moveIsSeq : moveIsSeq != null) ?
                (object) PersistentHashMap.create((ISeq) ((IFn) SeqVar.getRawRoot()).invoke((object) (ISeq) moveArg)) :
                moveArg;
        
        // Reads the dealer fields from the normalised move, which may be the original map or one
        // rebuilt from a seq.
        object dealerPos = RT.get(move, (object) DealerPosKey);
        object dealerBid = RT.get(move, (object) DealerBidKey);
        object posDiffers = ((IFn) NotEqualVar.getRawRoot()).invoke(dealerPos, boss);
        // Short-circuits: when the positions differ, the bids are not compared at all. Otherwise
        // the result rests on the bid comparison, cast to bool with RT.booleanCast.
        bool mismatch = (posDiffers is bool ? (bool) posDiffers : posDiffers != null) ? true : RT.booleanCast(((IFn) NotEqualVar.getRawRoot()).invoke(dealerBid, bossBid));
        return mismatch ? DealerInfoMismatchKey : null;
    }

    public override bool HasArity(int arity)
    {
        if (arity != 2)
        {
            return false;
        }
        return true;
    }
}

namespace nornerio.eqw
{
    public static class bidding_expr_30
    {
        public static void eval()
        {
            Var dealerInfoMismatchVar = RT.var("nornerio.eqw.bidding", "dealer-info-mismatch?");
            dealerInfoMismatchVar.bindRoot(new DealerInfoMismatchCheck());
            dealerInfoMismatchVar.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "private"), Constants.True, Keyword.intern(null, "arglists"), PersistentList.create((IList)RT.vector(RT.vector(RT.mapUniqueKeys(Keyword.intern(null, "keys"), RT.vector(Symbol.intern(null, "boss"), Symbol.intern(null, "boss-bid"))), RT.mapUniqueKeys(Keyword.intern(null, "keys"), RT.vector(Symbol.intern(null, "dealer-pos"), Symbol.intern(null, "dealer-bid")))))), Keyword.intern(null, "doc"), "校验 move 中的庄家信息与 state 是否一致", Keyword.intern(null, "source-span"), RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 231, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 235, Keyword.intern(null, "end-column"), 28), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 231, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/bidding.cljc"));
        }
    }
}

/// <summary>
/// Public move validator for the bidding phase that branches on the state's :next-act. It returns
/// the first error value found, or whatever the chosen check returns when there is none.
/// </summary>
public class ValidateMoveFunction : AFunction
{
    internal static Keyword DeclareStartBidKey;
    internal static Keyword NextActKey;
    internal static Keyword DeclareDealerKey;
    internal static Var DealerInfoMismatchVar;
    internal static Var AdminValidateMoveVar;
    internal static Var ValidateBidVar;

    static ValidateMoveFunction()
    {
        DeclareStartBidKey = Keyword.intern((string) null, "declare-start-bid");
        NextActKey = Keyword.intern((string) null, "next-act");
        DeclareDealerKey = Keyword.intern((string) null, "declare-dealer");
        DealerInfoMismatchVar = RT.var("nornerio.eqw.bidding", "dealer-info-mismatch?");
        AdminValidateMoveVar = RT.var("nornerio.eqw.core", "admin-validate-move");
        ValidateBidVar = RT.var("nornerio.eqw.bidding", "validate-bid");
    }

    public ValidateMoveFunction()
    {
    }

    public override object invoke(object state, object move)
    {
        // A keyword invoked with a map looks itself up in it. state is not normalised here, so
        // this lookup is used directly on what the caller passed.
        object nextAct = NextActKey.invoke(state);
        object result;
        // Reference comparison is enough, because keywords are interned and equal keywords are the
        // same object.
        if (nextAct == (object) DeclareDealerKey)
        {
            object adminError = ((IFn) AdminValidateMoveVar.getRawRoot()).invoke(state, move);
            // The admin check runs first; the dealer-consistency check runs only when the admin
            // check returns a falsy value, so at most one error is reported.
            result = (adminError is bool ? (bool) adminError : adminError != null) ? adminError : ((IFn) DealerInfoMismatchVar.getRawRoot()).invoke(state, move);
        }
        else if (nextAct == (object) DeclareStartBidKey)
        {
            // During :declare-start-bid only the admin identity is checked; bid and pass
            // validators do not run.
            result = ((IFn) AdminValidateMoveVar.getRawRoot()).invoke(state, move);
        }
        else
        {
            // Every other :next-act, including a missing one, is treated as an ordinary bid or
            // pass.
            result = ((IFn) ValidateBidVar.getRawRoot()).invoke(state, move);
        }
        return result;
    }

    public override bool HasArity(int arity)
    {
        if (arity != 2)
        {
            return false;
        }
        return true;
    }
}

namespace nornerio.eqw
{
    public static class bidding_expr_31
    {
        public static void eval()
        {
            Var validateMoveVar = RT.var("nornerio.eqw.bidding", "validate-move");
            validateMoveVar.bindRoot(new ValidateMoveFunction());
            // Unlike the helpers above, this Var carries no private flag, so it is the entry point
            // for code outside this namespace.
            validateMoveVar.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create((IList)RT.vector(RT.vector(Symbol.intern(null, "state"), Symbol.intern(null, "move")))), Keyword.intern(null, "doc"), "执行所有叫分的有效性检查。\n   :declare-start-bid 行内行动时校验管理员身份。\n   :declare-dealer 行内行动时校验管理员身份和庄家信息一致性。", Keyword.intern(null, "source-span"), RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 237, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 246, Keyword.intern(null, "end-column"), 32), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 237, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/bidding.cljc"));
        }
    }

    public static class bidding_expr_32
    {
        public static void eval()
        {
        }
    }
}

/// <summary>
/// Turns a state spec into the starting bidding state by merging three fields over it. bid-records
/// becomes an empty vector, next-act becomes :declare-start-bid, and next-pos becomes the spec's
/// admin-pos.
/// </summary>
public class InitPhaseFunction : AFunction
{
    internal static Keyword NextPosKey;
    internal static Keyword AdminPosKey;
    internal static Keyword BidRecordsKey;
    internal static Keyword DeclareStartBidKey;
    internal static Keyword NextActKey;
    internal static Var MergeVar;
    internal static Var SeqVar;
    internal static Var SeqPredVar;

    static InitPhaseFunction()
    {
        NextPosKey = Keyword.intern((string) null, "next-pos");
        AdminPosKey = Keyword.intern((string) null, "admin-pos");
        BidRecordsKey = Keyword.intern((string) null, "bid-records");
        DeclareStartBidKey = Keyword.intern((string) null, "declare-start-bid");
        NextActKey = Keyword.intern((string) null, "next-act");
        MergeVar = RT.var("clojure.core", "merge");
        SeqVar = RT.var("clojure.core", "seq");
        SeqPredVar = RT.var("clojure.core", "seq?");
    }

    public InitPhaseFunction()
    {
    }

    public override object invoke(object stateSpecArg)
    {
        // A spec given as a seq of alternating keys and values is rebuilt into a hash map before
        // merging.
        object specIsSeq = ((IFn) SeqPredVar.getRawRoot()).invoke(stateSpecArg);
        
        object stateSpec = (specIsSeq is bool ? (bool) specIsSeq : specIsSeq != null) ?
            (object) PersistentHashMap.create((ISeq) ((IFn) SeqVar.getRawRoot()).invoke((object) (ISeq) stateSpecArg)) :
            stateSpecArg;
        
        // A missing :admin-pos gives null, so next-pos is set to null rather than left out.
        object adminPos = RT.get(stateSpec, (object) AdminPosKey);
        // merge lets the later map win, so any existing :bid-records, :next-act or :next-pos in
        // the spec is replaced. Example: {:admin-pos 0, :next-act :bid} becomes {:admin-pos 0,
        // :next-act :declare-start-bid, :next-pos 0, :bid-records []}, and validate-move then
        // routes the first move to the admin check.
        return ((IFn) MergeVar.getRawRoot()).invoke(stateSpec, RT.mapUniqueKeys(BidRecordsKey, PersistentVector.EMPTY, NextActKey, DeclareStartBidKey, NextPosKey, adminPos));
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}

namespace nornerio.eqw
{
    public static class bidding_expr_33
    {
        public static void eval()
        {
            Var initPhaseVar = RT.var("nornerio.eqw.bidding", "init-phase");
            // Binds the public init-phase entry; its doc string lists the spec fields the phase
            // expects from outside.
            initPhaseVar.bindRoot(new InitPhaseFunction());
            initPhaseVar.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create((IList)RT.vector(RT.vector(RT.mapUniqueKeys(Keyword.intern(null, "keys"), RT.vector(Symbol.intern(null, "admin-pos")), Keyword.intern(null, "as"), Symbol.intern(null, "state-spec"))))), Keyword.intern(null, "doc"), "使用特定规则 `state-spec` 返回一个牌局状态。\n   设置 :next-act :declare-start-bid 作为叫分前的过渡行动，\n   延迟展示叫分面板，给客户端播放发牌动画的时间。\n   本阶段需要外部输入的字段为:\n   - `:start-pos`: 初始行动的位置\n   - `:players-num`: 玩家数量\n   - `:minimum-bid`: 最小叫分, 一旦到达则叫分立即终止\n   - `:maximum-bid`: 最高起叫\n   - `:bid-step`: 叫分步长\n   - `:bid-validators`: 叫分的有效性检查器列表\n   - `:pass-validators`: 叫 pass （不叫）的有效性检查器列表", Keyword.intern(null, "source-span"), RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 278, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 291, Keyword.intern(null, "end-column"), 89), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 278, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/bidding.cljc"));
        }
    }

    public static class bidding_expr_34
    {
        public static void eval()
        {
        }
    }
}

/// <summary>
/// One-argument predicate that is true when its argument is not= to the instance's Expected value.
/// Example: with Expected 3, the value 3 gives false and 4 gives true.
/// </summary>
public class NotEqualPredicate : AFunction, Function<bool, object>
{
    internal static Var NotEqualVar;
    /// <summary>
    /// The value every call compares against; the predicate reads it on each call rather than
    /// capturing it once.
    /// </summary>
    internal object Expected;

    static NotEqualPredicate()
    {
        NotEqualVar = RT.var("clojure.core", "not=");
    }

    public NotEqualPredicate()
    {
    }

    /// <summary>
    /// Expected is passed first and the argument second; not= is symmetric, so the order does not
    /// change the result.
    /// </summary>
    public bool invokeTyped(object value)
    {
        object differs = ((IFn) NotEqualVar.getRawRoot()).invoke(Expected, value);
        // Treats any non-null, non-false result as true, matching Clojure truthiness.
        return differs is bool ? (bool) differs : differs != null;
    }

    /// <summary>
    /// Boxed entry for callers that use the IFn interface; it wraps the typed result in
    /// Constants.True or Constants.False.
    /// </summary>
    public override object invoke(object value)
    {
        return invokeTyped(value) ? (object) Constants.True : (object) Constants.False;
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}
