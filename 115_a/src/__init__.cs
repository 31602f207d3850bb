/*
 * Sets up the nornerio.eqw.burying namespace in the Clojure runtime and binds the functions that
 * check, start, end and apply a burying move on a game-state map. Initialize runs the namespace
 * setup first: it switches namespace, loads nornerio.eqw.core under the alias core, and records
 * the library as loaded. The later eval steps then bind each var root to a function object and
 * attach its metadata. The function classes share one pattern: an argument that is a seq is turned
 * into a hash map before keys are read, and the static Var fields are resolved by name once.
 * validate-move and advance are meant to be called with the same state and move.
 */
using System;
using clojure.lang;

// ReSharper disable RedundantNameQualifier

public static class BuryingInitializer
{
    /// <summary>
    /// Order matters. eqw_expr_1 must run first so that the namespace exists and core is loaded.
    /// burying_expr_6 reads the current roots of bottom-cards-num-invalid? and already-buried?, so
    /// burying_expr_0 and burying_expr_1 must run before it.
    /// </summary>
    public static void Initialize()
    {
        // Switches to the burying namespace, refers clojure.core into it, requires
        // nornerio.eqw.core and adds the library to the loaded set.
        nornerio.eqw_expr_1.eval();
        nornerio.eqw.burying_expr_0.eval();
        nornerio.eqw.burying_expr_1.eval();
        nornerio.eqw.burying_expr_2.eval();
        nornerio.eqw.burying_expr_3.eval();
        nornerio.eqw.burying_expr_4.eval();
        nornerio.eqw.burying_expr_5.eval();
        nornerio.eqw.burying_expr_6.eval();
        nornerio.eqw.burying_expr_7.eval();
        nornerio.eqw.burying_expr_8.eval();
        nornerio.eqw.burying_expr_9.eval();
        nornerio.eqw.burying_expr_10.eval();
        nornerio.eqw.burying_expr_11.eval();
        nornerio.eqw.burying_expr_12.eval();
        nornerio.eqw.burying_expr_13.eval();
        nornerio.eqw.burying_expr_14.eval();
        nornerio.eqw.burying_expr_15.eval();
        nornerio.eqw.burying_expr_16.eval();
        nornerio.eqw.burying_expr_17.eval();
    }
}

/// <summary>
/// Refers clojure.core into the current namespace and requires nornerio.eqw.core with alias core.
/// Running it after in-ns makes the alias belong to the burying namespace.
/// </summary>
public class LoadCoreFunction : AFunction
{
    /// <summary>
    /// Both Var fields are looked up once in the static constructor. Each call then reads the
    /// current root, so a later rebinding of refer or require is still seen.
    /// </summary>
    internal static Var ReferVar;
    internal static Var RequireVar;
    public LoadCoreFunction()
    {
    }

    static LoadCoreFunction()
    {
        ReferVar = RT.var("clojure.core", "refer");
        RequireVar = RT.var("clojure.core", "require");
    }

    /// <summary>
    /// Returns whatever require returns, after refer has already run for its side effect.
    /// </summary>
    public override Object invoke()
    {
        // Pushes an empty binding frame so that refer and require run inside their own frame. The
        // pop in finally removes it even when either call throws, which keeps push and pop
        // balanced.
        Var.pushThreadBindings(PersistentArrayMap.EMPTY);

        try
        {
            ((IFn)(ReferVar.getRawRoot())).invoke(Symbol.intern(null, "clojure.core"));

            // The vector is the libspec [nornerio.eqw.core :as core], so core-qualified names
            // resolve in the current namespace after this returns.
            return ((IFn)(RequireVar.getRawRoot())).invoke((APersistentVector)(RT.vector(Symbol.intern(null, "nornerio.eqw.core"), Keyword.intern(null, "as"), Symbol.intern(null, "core"))));
        }
        finally
        {
            Var.popThreadBindings();
        }
    }
    /// <summary>
    /// Reports that only the zero-argument call is supported; any other count returns false.
    /// </summary>
    public override bool HasArity(int arity)
    {
        if (arity != 0) return false;
        return true;
    }
}

/// <summary>
/// Adds the burying namespace symbol, with its doc metadata, to the clojure.core *loaded-libs* set
/// so that a later require of that namespace does not load it again.
/// </summary>
public class RegisterBuryingLib : AFunction
{
    internal static Var DerefVar;
    internal static Var CommuteVar;
    internal static Var ConjVar;
    public RegisterBuryingLib()
    {
    }

    static RegisterBuryingLib()
    {
        DerefVar = RT.var("clojure.core", "deref");
        CommuteVar = RT.var("clojure.core", "commute");
        ConjVar = RT.var("clojure.core", "conj");
    }

    /// <summary>
    /// Calls commute on the ref held by *loaded-libs*. commute must run inside a transaction, which
    /// is why the caller passes this object to LockingTransaction.runInTransaction and does not
    /// invoke it directly.
    /// </summary>
    public override Object invoke()
    {
        // deref of the *loaded-libs* var yields the ref itself; commute then applies conj with the
        // symbol, giving for example #{a} becoming #{a nornerio.eqw.burying}.
        return ((IFn)(CommuteVar.getRawRoot())).invoke(((IFn)(DerefVar.getRawRoot())).invoke(RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), (Symbol)(Symbol.intern(null, "nornerio.eqw.burying")).withMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "doc"), "埋底模块")));
    }
    public override bool HasArity(int arity)
    {
        if (arity != 0) return false;
        return true;
    }
}

namespace nornerio
{
    public static class eqw_expr_1
    {
        /// <summary>
        /// in-ns creates the namespace if needed and makes it current. resetMeta then replaces the
        /// namespace's metadata with the same doc map that the symbol carries.
        /// </summary>
        public static void eval()
        {
            ((IFn)(RT.var("clojure.core", "in-ns").getRawRoot())).invoke((Symbol)(Symbol.intern(null, "nornerio.eqw.burying")).withMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "doc"), "埋底模块")));

            ((AReference)Namespace.find((Symbol)(Symbol.intern(null, "nornerio.eqw.burying")).withMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "doc"), "埋底模块")))).resetMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "doc"), "埋底模块"));

            ((IFn)(new LoadCoreFunction())).invoke();

            // Symbol equality compares only namespace and name and ignores metadata. The two fixed
            // symbols here differ, so the registration below runs; it is skipped only when the
            // namespace being set up is clojure.core itself.
            if (!((Symbol)(Symbol.intern(null, "nornerio.eqw.burying")).withMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "doc"), "埋底模块"))).Equals(Symbol.intern(null, "clojure.core")))
            {
                // Runs the commute inside a fresh transaction; conj onto a set leaves it unchanged
                // if the symbol is already there.
                LockingTransaction.runInTransaction(new RegisterBuryingLib());
            }
        }
    }
}

/// <summary>
/// Validator that compares the number of cards in a move with the state's :bottom-cards-num. It
/// returns the keyword :bottom-cards-num-invalid on a mismatch and null otherwise, so a non-null
/// result means the move fails.
/// </summary>
public class BottomCardsInvalidCheck : AFunction
{
    internal static Keyword BottomCardsNumKey;
    internal static Keyword CardsKey;
    internal static Keyword BottomCardsNumInvalidKey;
    internal static Var SeqVar;
    internal static Var CountVar;
    internal static Var SeqPredicateVar;
    internal static Var NotEqualVar;
    public BottomCardsInvalidCheck()
    {
    }

    static BottomCardsInvalidCheck()
    {
        BottomCardsNumKey = Keyword.intern(null, "bottom-cards-num");
        CardsKey = Keyword.intern(null, "cards");
        BottomCardsNumInvalidKey = Keyword.intern(null, "bottom-cards-num-invalid");
        SeqVar = RT.var("clojure.core", "seq");
        CountVar = RT.var("clojure.core", "count");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
        NotEqualVar = RT.var("clojure.core", "not=");
    }

    /// <summary>
    /// Both arguments go through the same seq-to-map step before :bottom-cards-num and :cards are
    /// read.
    /// </summary>
    public override Object invoke(Object stateArg, Object moveArg)
    {
        Object stateValue = stateArg;
        Object stateIsSeq = ((IFn)(SeqPredicateVar.getRawRoot())).invoke(stateValue);
        // A seq argument, such as the list (:bottom-cards-num 8 :cards x), becomes a hash map of
        // its alternating keys and values. A map or null is used as is, and RT.get on null yields
        // null. The test counts a bool result by its value and any other result as true when it is
        // non-null.
        Object stateMap = ((stateIsSeq is bool ? (bool)stateIsSeq : stateIsSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)stateValue)) : stateValue);
        Object bottom_cards_num = RT.get(stateMap, BottomCardsNumKey);
        Object moveValue = moveArg;
        Object moveIsSeq = ((IFn)(SeqPredicateVar.getRawRoot())).invoke(moveValue);
        Object moveMap = ((moveIsSeq is bool ? (bool)moveIsSeq : moveIsSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)moveValue)) : moveValue);
        Object cards = RT.get(moveMap, CardsKey);
        // RT.count of a null cards value is 0. If :bottom-cards-num is missing it is null, and
        // not= of a number and null is true, so the check reports the move invalid.
        Object countDiffers = ((IFn)(NotEqualVar.getRawRoot())).invoke((Object)RT.count(cards), bottom_cards_num);
        // Example: with :bottom-cards-num 8 and 6 cards, not= gives true and the keyword is
        // returned; with 8 cards the result is null.
        return ((countDiffers is bool ? (bool)countDiffers : countDiffers != null) ? (Object)BottomCardsNumInvalidKey : (Object)null);
    }
    public override bool HasArity(int arity)
    {
        if (arity != 2) return false;
        return true;
    }
}

namespace nornerio.eqw
{
    public static class burying_expr_0
    {
        public static void eval()
        {
            Var result = RT.var("nornerio.eqw.burying", "bottom-cards-num-invalid?");
            // The var root becomes a new instance of the check. Metadata marks the var private and
            // records its destructuring arglist and doc string.
            result.bindRoot(new BottomCardsInvalidCheck());

            result.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "private"), Magic.Constants.True, Keyword.intern(null, "arglists"), PersistentList.create(new object[] { (APersistentVector)RT.vector((APersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "keys"), (APersistentVector)RT.vector(Symbol.intern(null, "bottom-cards-num"))), (APersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "keys"), (APersistentVector)RT.vector(Symbol.intern(null, "cards")))) }), Keyword.intern(null, "doc"), "检查新底牌数量是否不合法", Keyword.intern(null, "source-span"), (APersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 10, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 14, Keyword.intern(null, "end-column"), 32), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 10, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/burying.cljc"));
        }
    }
}

/// <summary>
/// Validator that rejects a burying move once the state already records a burial. The move argument
/// is accepted only to match the two-argument validator shape and is never read.
/// </summary>
public class AlreadyBuriedCheck : AFunction
{
    internal static Keyword AlreadyBuriedKey;
    internal static Keyword BuriedFlagKey;
    internal static Var BuriedSeqVar;
    internal static Var BuriedSeqPredicateVar;
    public AlreadyBuriedCheck()
    {
    }

    static AlreadyBuriedCheck()
    {
        AlreadyBuriedKey = Keyword.intern(null, "already-buried");
        BuriedFlagKey = Keyword.intern(null, "buried?");
        BuriedSeqVar = RT.var("clojure.core", "seq");
        BuriedSeqPredicateVar = RT.var("clojure.core", "seq?");
    }

    /// <summary>
    /// The state is converted from a seq to a map the same way as in the other functions, then
    /// :buried? is read.
    /// </summary>
    public override Object invoke(Object stateArg, Object _)
    {
        Object stateValue = stateArg;
        Object stateIsSeq = ((IFn)(BuriedSeqPredicateVar.getRawRoot())).invoke(stateValue);
        Object stateMap = ((stateIsSeq is bool ? (bool)stateIsSeq : stateIsSeq != null) ? PersistentHashMap.create((ISeq)((IFn)BuriedSeqVar.getRawRoot()).invoke((ISeq)stateValue)) : stateValue);
        Object buried = RT.get(stateMap, BuriedFlagKey);
        Object buriedValue = buried;
        // Any truthy :buried? value, not only true, yields :already-buried. A missing key, false
        // or null yields null, which means this check passes.
        return (((buriedValue is bool ? (bool)buriedValue : buriedValue != null)) ? (Object)AlreadyBuriedKey : (Object)null);
    }
    public override bool HasArity(int arity)
    {
        if (arity != 2) return false;
        return true;
    }
}

namespace nornerio.eqw
{
    public static class burying_expr_1
    {
        public static void eval()
        {
            Var result = RT.var("nornerio.eqw.burying", "already-buried?");
            result.bindRoot(new AlreadyBuriedCheck());

            result.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "private"), Magic.Constants.True, Keyword.intern(null, "arglists"), PersistentList.create(new object[] { (APersistentVector)RT.vector((APersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "keys"), (APersistentVector)RT.vector(Symbol.intern(null, "buried?"))), Symbol.intern(null, "_")) }), Keyword.intern(null, "doc"), "检查是否已经埋过底牌", Keyword.intern(null, "source-span"), (APersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 16, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 19, Keyword.intern(null, "end-column"), 34), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 16, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/burying.cljc"));
        }
    }

    public static class burying_expr_2
    {
        public static void eval()
        {
        }
    }
}

/// <summary>
/// Builds the initial state for the phase from spec. The state is spec itself, converted to a map
/// if it was a seq. A raise window is opened only when the raise configuration's timing is
/// :from-bury.
/// </summary>
public class InitPhaseFunction : AFunction
{
    internal static Keyword RaiseConfigKey;
    internal static Keyword TimingKey;
    internal static Keyword FromBuryKey;
    internal static Var MergeVar;
    internal static Var OpenRaiseWindowVar;
    internal static Var InitSeqVar;
    internal static Var EqualsVar;
    internal static Var InitSeqPredicateVar;
    public InitPhaseFunction()
    {
    }

    static InitPhaseFunction()
    {
        RaiseConfigKey = Keyword.intern(null, "raise-config");
        TimingKey = Keyword.intern(null, "timing");
        FromBuryKey = Keyword.intern(null, "from-bury");
        MergeVar = RT.var("clojure.core", "merge");
        OpenRaiseWindowVar = RT.var("nornerio.eqw.core", "open-raise-window");
        InitSeqVar = RT.var("clojure.core", "seq");
        EqualsVar = RT.var("clojure.core", "=");
        InitSeqPredicateVar = RT.var("clojure.core", "seq?");
    }

    /// <summary>
    /// state and action_state both refer to the same converted map, so the no-window branch returns
    /// the input map unchanged.
    /// </summary>
    public override Object invoke(Object specArg)
    {
        Object specValue = specArg;
        Object specIsSeq = ((IFn)(InitSeqPredicateVar.getRawRoot())).invoke(specValue);
        Object specMap = ((specIsSeq is bool ? (bool)specIsSeq : specIsSeq != null) ? PersistentHashMap.create((ISeq)((IFn)InitSeqVar.getRawRoot()).invoke((ISeq)specValue)) : specValue);
        Object state = specMap;
        Object raise_config = RT.get(specMap, RaiseConfigKey);
        Object action_state = state;
        // The keyword is invoked as a function on raise_config. A missing :raise-config gives
        // null, :timing of null is null, and = with :from-bury is then false.
        Object fromBury = ((IFn)(EqualsVar.getRawRoot())).invoke(FromBuryKey, ((IFn)(TimingKey)).invoke(raise_config));
        // On the :from-bury path, the map returned by core's open-raise-window is merged over the
        // state. Its keys replace the state's own, and a null result leaves the state unchanged.
        return (((fromBury is bool ? (bool)fromBury : fromBury != null)) ? (Object)((IFn)(MergeVar.getRawRoot())).invoke(action_state, ((IFn)(OpenRaiseWindowVar.getRawRoot())).invoke(state)) : (Object)action_state);
    }
    public override bool HasArity(int arity)
    {
        if (arity != 1) return false;
        return true;
    }
}

namespace nornerio.eqw
{
    public static class burying_expr_3
    {
        public static void eval()
        {
            Var result = RT.var("nornerio.eqw.burying", "init-phase");
            result.bindRoot(new InitPhaseFunction());

            result.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] { (APersistentVector)RT.vector((APersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "keys"), (APersistentVector)RT.vector(Symbol.intern(null, "raise-config")), Keyword.intern(null, "as"), Symbol.intern(null, "spec"))) }), Keyword.intern(null, "doc"), "使用 map `spec` 返回初始化状态.\n   本阶段需要使用的字段为:\n   - `:bottom-cards-num` 底牌数量\n   - `:boss` 庄家的位置\n   - `:player-cards` 玩家手牌\n   - `:bury-validators` 埋底的有效性检查函数\n   其中 `:bury-validators` 必须由外部输入, 不会由前面的阶段生成.", Keyword.intern(null, "source-span"), (APersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 32, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 43, Keyword.intern(null, "end-column"), 44), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 32, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/burying.cljc"));
        }
    }

    public static class burying_expr_4
    {
        public static void eval()
        {
        }
    }
}

/// <summary>
/// Reports whether the phase has ended, which is true exactly when :buried? in the state is truthy.
/// It also implements the typed bool interface.
/// </summary>
public class EndPhaseCheck : AFunction, Magic.Function<bool, object>
{
    internal static Keyword BuriedKey;
    public EndPhaseCheck()
    {
    }

    static EndPhaseCheck()
    {
        BuriedKey = Keyword.intern(null, "buried?");
    }

    /// <summary>
    /// Invokes :buried? as a keyword on the state. booleanCast turns null and false into false and
    /// any other value into true; a non-map state yields null and so false.
    /// </summary>
    public bool invokeTyped(Object state)
    {
        return RT.booleanCast(((IFn)(BuriedKey)).invoke(state));
    }
    public override Object invoke(Object state)
    {
        // The object call boxes the typed result into the shared True or False constants.
        return invokeTyped(state) ? ((Object)(Magic.Constants.True)) : ((Object)(Magic.Constants.False));
    }
    public override bool HasArity(int arity)
    {
        if (arity != 1) return false;
        return true;
    }
}

namespace nornerio.eqw
{
    public static class burying_expr_5
    {
        public static void eval()
        {
            // The var is public, unlike the two validators, and its metadata gives the single
            // state argument.
            Var result = RT.var("nornerio.eqw.burying", "end-phase?");
            result.bindRoot(new EndPhaseCheck());

            result.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] { (APersistentVector)RT.vector(Symbol.intern(null, "state")) }), Keyword.intern(null, "doc"), "判断阶段是否结束", Keyword.intern(null, "source-span"), (APersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 60, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 63, Keyword.intern(null, "end-column"), 30), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 60, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/burying.cljc"));
        }
    }

    public static class burying_expr_6
    {
        public static void eval()
        {
            // Binds a private map from validator keywords to check functions. This lets
            // run-validators look up functions by keyword without resolving symbols in a
            // namespace.
            Var result = RT.var("nornerio.eqw.burying", "validator-map");
            // Each function is read with getRawRoot at load time, so the map holds the values
            // current then. Rebinding any of these vars later does not change the map. The
            // not-boss? and cards-not-in-hand? entries require core to have been loaded by the
            // namespace setup first.
            result.bindRoot((APersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "not-boss?"), RT.var("nornerio.eqw.core", "not-boss?").getRawRoot(), Keyword.intern(null, "bottom-cards-num-invalid?"), RT.var("nornerio.eqw.burying", "bottom-cards-num-invalid?").getRawRoot(), Keyword.intern(null, "cards-not-in-hand?"), RT.var("nornerio.eqw.core", "cards-not-in-hand?").getRawRoot(), Keyword.intern(null, "already-buried?"), RT.var("nornerio.eqw.burying", "already-buried?").getRawRoot()));

            // The doc string records that the map takes the place of resolving validator names
            // through namespace lookup.
            result.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "private"), Magic.Constants.True, Keyword.intern(null, "doc"), "将 validator 关键字映射到对应的检查函数，用于替代 ns-resolve", Keyword.intern(null, "source-span"), (APersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 65, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 70, Keyword.intern(null, "end-column"), 38), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 65, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/burying.cljc"));
        }
    }
}

/// <summary>
/// Checks a move by passing the state's own list of validator keywords to core's run-validators
/// along with validator-map. The result is whatever run-validators returns.
/// </summary>
public class ValidateMoveFunction : AFunction
{
    internal static Keyword BuryValidatorsKey;
    internal static Var RunValidatorsVar;
    internal static Var ValidateSeqVar;
    internal static Var ValidateSeqPredicateVar;
    internal static Var ValidatorMapLookupVar;
    public ValidateMoveFunction()
    {
    }

    static ValidateMoveFunction()
    {
        BuryValidatorsKey = Keyword.intern(null, "bury-validators");
        RunValidatorsVar = RT.var("nornerio.eqw.core", "run-validators");
        ValidateSeqVar = RT.var("clojure.core", "seq");
        ValidateSeqPredicateVar = RT.var("clojure.core", "seq?");
        ValidatorMapLookupVar = RT.var("nornerio.eqw.burying", "validator-map");
    }

    public override Object invoke(Object stateArg, Object move)
    {
        Object stateValue = stateArg;
        Object stateIsSeq = ((IFn)(ValidateSeqPredicateVar.getRawRoot())).invoke(stateValue);
        Object stateMap = ((stateIsSeq is bool ? (bool)stateIsSeq : stateIsSeq != null) ? PersistentHashMap.create((ISeq)((IFn)ValidateSeqVar.getRawRoot()).invoke((ISeq)stateValue)) : stateValue);
        Object state = stateMap;
        // :bury-validators must be supplied in the state itself; per the init-phase doc it is not
        // produced by earlier phases. A missing key passes null as the validator list.
        Object validators = RT.get(stateMap, BuryValidatorsKey);
        // The validator map is read from its var on every call, so rebinding validator-map's root
        // changes which functions the keywords reach.
        return ((IFn)(RunValidatorsVar.getRawRoot())).invoke(ValidatorMapLookupVar.getRawRoot(), validators, state, move);
    }
    public override bool HasArity(int arity)
    {
        if (arity != 2) return false;
        return true;
    }
}

namespace nornerio.eqw
{
    public static class burying_expr_7
    {
        public static void eval()
        {
            Var result = RT.var("nornerio.eqw.burying", "validate-move");
            result.bindRoot(new ValidateMoveFunction());

            result.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] { (APersistentVector)RT.vector((APersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "keys"), (APersistentVector)RT.vector(Symbol.intern(null, "bury-validators")), Keyword.intern(null, "as"), Symbol.intern(null, "state")), Symbol.intern(null, "move")) }), Keyword.intern(null, "doc"), "检查行动 `move` 在 `state` 下是否有效", Keyword.intern(null, "source-span"), (APersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 72, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 75, Keyword.intern(null, "end-column"), 66), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 72, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/burying.cljc"));
        }
    }
}

/// <summary>
/// Applies a burying move to the state. It removes the move's cards from the boss's hand, stores
/// them as the bottom cards and marks the state as buried. It runs no validation itself, so a
/// caller is expected to run validate-move first.
/// </summary>
public class AdvanceFunction : AFunction
{
    internal static Keyword BossKey;
    internal static Keyword BuriedStateKey;
    internal static Keyword BottomCardsKey;
    internal static Keyword PlayerCardsKey;
    internal static Keyword MovedCardsKey;
    internal static Var AdvanceMergeVar;
    internal static Var AdvanceSeqVar;
    internal static Var AdvanceSeqPredicateVar;
    internal static Var UpdateInVar;
    internal static Var RemoveCardsFromHandVar;
    public AdvanceFunction()
    {
    }

    static AdvanceFunction()
    {
        BossKey = Keyword.intern(null, "boss");
        BuriedStateKey = Keyword.intern(null, "buried?");
        BottomCardsKey = Keyword.intern(null, "bottom-cards");
        PlayerCardsKey = Keyword.intern(null, "player-cards");
        MovedCardsKey = Keyword.intern(null, "cards");
        AdvanceMergeVar = RT.var("clojure.core", "merge");
        AdvanceSeqVar = RT.var("clojure.core", "seq");
        AdvanceSeqPredicateVar = RT.var("clojure.core", "seq?");
        UpdateInVar = RT.var("clojure.core", "update-in");
        RemoveCardsFromHandVar = RT.var("nornerio.eqw.core", "remove-cards-from-hand");
    }

    /// <summary>
    /// State and move are each converted from a seq to a map before :boss and :cards are read.
    /// </summary>
    public override Object invoke(Object stateArg, Object moveArg)
    {
        Object stateValue = stateArg;
        Object stateIsSeq = ((IFn)(AdvanceSeqPredicateVar.getRawRoot())).invoke(stateValue);
        Object stateMap = ((stateIsSeq is bool ? (bool)stateIsSeq : stateIsSeq != null) ? PersistentHashMap.create((ISeq)((IFn)AdvanceSeqVar.getRawRoot()).invoke((ISeq)stateValue)) : stateValue);
        Object state = stateMap;
        Object boss = RT.get(stateMap, BossKey);
        Object moveValue = moveArg;
        Object moveIsSeq = ((IFn)(AdvanceSeqPredicateVar.getRawRoot())).invoke(moveValue);
        Object moveMap = ((moveIsSeq is bool ? (bool)moveIsSeq : moveIsSeq != null) ? PersistentHashMap.create((ISeq)((IFn)AdvanceSeqVar.getRawRoot()).invoke((ISeq)moveValue)) : moveValue);
        Object cards = RT.get(moveMap, MovedCardsKey);
        // update-in applies core's remove-cards-from-hand to the entry at [:player-cards boss]
        // with cards as the extra argument. merge then sets :bottom-cards to the move's cards,
        // replacing any earlier value, and sets :buried? to true. Example: with boss 2, the hand
        // at index 2 of :player-cards loses the moved cards, and already-buried? and end-phase?
        // then report true.
        return ((IFn)(AdvanceMergeVar.getRawRoot())).invoke(((IFn)(UpdateInVar.getRawRoot())).invoke(state, ((APersistentVector)(RT.vector(PlayerCardsKey, boss))), RemoveCardsFromHandVar.getRawRoot(), cards), ((APersistentMap)(RT.mapUniqueKeys(BottomCardsKey, cards, BuriedStateKey, Magic.Constants.True))));
    }
    public override bool HasArity(int arity)
    {
        if (arity != 2) return false;
        return true;
    }
}

namespace nornerio.eqw
{
    public static class burying_expr_8
    {
        public static void eval()
        {
            // Binds the public advance var; its arglist metadata shows the state destructured for
            // :boss and the move for :cards.
            Var result = RT.var("nornerio.eqw.burying", "advance");
            result.bindRoot(new AdvanceFunction());

            result.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] { (APersistentVector)RT.vector((APersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "keys"), (APersistentVector)RT.vector(Symbol.intern(null, "boss")), Keyword.intern(null, "as"), Symbol.intern(null, "state")), (APersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "keys"), (APersistentVector)RT.vector(Symbol.intern(null, "cards")))) }), Keyword.intern(null, "doc"), "用行动 `move` 推进游戏状态 `state` 进展. 返回新的游戏状态.\n  埋底:\n  - `:bottom-cards` 所埋的底牌  是一个牌张集合\n  - `:player-cards` 玩家手牌集合的 vector\n  - `:buried?` 记录已经埋底的 boolean 值", Keyword.intern(null, "source-span"), (APersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 77, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 85, Keyword.intern(null, "end-column"), 52), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 77, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/burying.cljc"));
        }
    }

    public static class burying_expr_9
    {
        public static void eval()
        {
        }
    }
}
