/*
 * Sets up the nornerio.eqw.core Clojure namespace on the CLR runtime and binds several of its vars
 * to function objects. Initialize runs step classes in a fixed order: bidding_expr_0 enters the
 * namespace, loads its libraries and records it in *loaded-libs*, and the Define steps in this
 * file then bind five vars with arglists and doc metadata. The function classes cache the keywords
 * and vars they use in static fields and read each var's root at call time, so rebinding a var
 * changes later calls. Validators take a state and a move and return a reason keyword on failure
 * or nil on success.
 */
using clojure.lang;

public static class CoreLoader
{
    /// <summary>
    /// Each step relies on the ones before it, so the listed order must be kept. Running Initialize
    /// again rebinds the same vars to fresh objects; *loaded-libs* holds a set, so the namespace
    /// symbol is not added twice.
    /// </summary>
    public static void Initialize()
    {
        // Runs first so the namespace has its metadata, refers and aliases in place and is
        // recorded as loaded before any of its vars are bound.
        nornerio.eqw.bidding_expr_0.Evaluate();
        // Binds not-boss?, card-id-set, cards-not-in-hand?, run-validators and admin-init-phase.
        // cards-not-in-hand? looks up card-id-set only when it is called, so card-id-set only
        // needs to be bound before that first call.
        nornerio.eqw.core_expr_0.Define();
        nornerio.eqw.core_expr_2.Define();
        nornerio.eqw.core_expr_4.Define();
        nornerio.eqw.core_expr_6.Define();
        nornerio.eqw.core_expr_8.Define();
        nornerio.eqw.core_expr_9.eval();
        nornerio.eqw.core_expr_10.eval();
        nornerio.eqw.core_expr_11.eval();
        nornerio.eqw.core_expr_12.eval();
        nornerio.eqw.core_expr_13.eval();
        nornerio.eqw.core_expr_14.eval();
        nornerio.eqw.core_expr_15.eval();
        nornerio.eqw.core_expr_16.eval();
        nornerio.eqw.core_expr_17.eval();
        nornerio.eqw.core_expr_18.eval();
        nornerio.eqw.core_expr_19.eval();
        nornerio.eqw.core_expr_20.eval();
        nornerio.eqw.core_expr_21.Register();
        nornerio.eqw.core_expr_22.Register();
        nornerio.eqw.core_expr_23.Register();
        nornerio.eqw.core_expr_24.Register();
        nornerio.eqw.core_expr_25.Register();
        nornerio.eqw.core_expr_26.Register();
        nornerio.eqw.core_expr_27.Register();
        nornerio.eqw.core_expr_28.Register();
        nornerio.eqw.core_expr_29.Register();
        nornerio.eqw.core_expr_30.Register();
        nornerio.eqw.core_expr_31.Register();
        nornerio.eqw.core_expr_32.Register();
        nornerio.eqw.core_expr_33.Register();
        nornerio.eqw.core_expr_34.Register();
        nornerio.eqw.core_expr_35.Register();
        nornerio.eqw.core_expr_36.Register();
        nornerio.eqw.core_expr_37.Register();
        nornerio.eqw.core_expr_38.Register();
        nornerio.eqw.core_expr_39.Register();
        nornerio.eqw.core_expr_40.Register();
        nornerio.eqw.core_expr_41.Register();
        nornerio.eqw.core_expr_42.Register();
        nornerio.eqw.core_expr_43.eval();
        nornerio.eqw.core_expr_44.eval();
        nornerio.eqw.core_expr_45.eval();
        nornerio.eqw.core_expr_46.eval();
        nornerio.eqw.core_expr_47.eval();
        nornerio.eqw.core_expr_48.eval();
        nornerio.eqw.core_expr_49.eval();
        nornerio.eqw.core_expr_50.eval();
        nornerio.eqw.core_expr_51.eval();
        nornerio.eqw.core_expr_52.ApplyTractorMetadata();
        nornerio.eqw.core_expr_53.Evaluate();
        nornerio.eqw.core_expr_54.eval();
        nornerio.eqw.core_expr_55.Evaluate();
        nornerio.eqw.core_expr_56.Evaluate();
        nornerio.eqw.core_expr_57.eval();
        nornerio.eqw.core_expr_58.eval();
        nornerio.eqw.core_expr_59.Define();
        nornerio.eqw.core_expr_60.Define();
        nornerio.eqw.core_expr_61.Define();
        nornerio.eqw.core_expr_62.Define();
        nornerio.eqw.core_expr_63.Define();
        nornerio.eqw.core_expr_64.Define();
        nornerio.eqw.core_expr_65.Define();
        nornerio.eqw.core_expr_66.Define();
        nornerio.eqw.core_expr_67.eval();
        nornerio.eqw.core_expr_68.eval();
        nornerio.eqw.core_expr_69.eval();
        nornerio.eqw.core_expr_70.eval();
        nornerio.eqw.core_expr_71.eval();
        nornerio.eqw.core_expr_72.eval();
        nornerio.eqw.core_expr_73.eval();
        nornerio.eqw.core_expr_74.eval();
        nornerio.eqw.core_expr_75.eval();
        nornerio.eqw.core_expr_76.eval();
        nornerio.eqw.core_expr_77.DeclareCoreVarMeta();
        nornerio.eqw.core_expr_78.DeclareTractorLevelMeta();
        nornerio.eqw.core_expr_79.DeclareIntersectionTreeMeta();
        nornerio.eqw.core_expr_80.ApplyNothing();
        nornerio.eqw.core_expr_81.DeclareOneTractorTreeMeta();
        nornerio.eqw.core_expr_82.ApplyNothingB();
        nornerio.eqw.core_expr_83.eval();
        nornerio.eqw.core_expr_84.eval();
        nornerio.eqw.core_expr_85.eval();
        nornerio.eqw.core_expr_86.eval();
        nornerio.eqw.core_expr_87.eval();
        nornerio.eqw.core_expr_88.eval();
        nornerio.eqw.core_expr_89.eval();
        nornerio.eqw.core_expr_90.eval();
        nornerio.eqw.core_expr_91.eval();
        nornerio.eqw.core_expr_92.eval();
        nornerio.eqw.core_expr_93.eval();
        nornerio.eqw.core_expr_94.eval();
        nornerio.eqw.core_expr_95.eval();
        nornerio.eqw.core_expr_96.eval();
        nornerio.eqw.core_expr_97.eval();
        nornerio.eqw.core_expr_98.eval();
        nornerio.eqw.core_expr_99.eval();
        nornerio.eqw.core_expr_100.eval();
        nornerio.eqw.core_expr_101.eval();
        nornerio.eqw.core_expr_102.eval();
        nornerio.eqw.core_expr_103.eval();
        nornerio.eqw.core_expr_104.eval();
        nornerio.eqw.core_expr_105.eval();
        nornerio.eqw.core_expr_106.eval();
        nornerio.eqw.core_expr_107.eval();
        nornerio.eqw.core_expr_108.eval();
        nornerio.eqw.core_expr_109.eval();
        nornerio.eqw.core_expr_110.eval();
        nornerio.eqw.core_expr_111.eval();
        nornerio.eqw.core_expr_112.eval();
        nornerio.eqw.core_expr_113.eval();
        nornerio.eqw.core_expr_114.eval();
        nornerio.eqw.core_expr_115.eval();
        nornerio.eqw.core_expr_116.eval();
        nornerio.eqw.core_expr_117.eval();
        nornerio.eqw.core_expr_118.eval();
        nornerio.eqw.core_expr_119.eval();
        nornerio.eqw.core_expr_120.eval();
        nornerio.eqw.core_expr_121.eval();
        nornerio.eqw.core_expr_122.eval();
        nornerio.eqw.core_expr_123.eval();
        nornerio.eqw.core_expr_124.eval();
        nornerio.eqw.core_expr_125.eval();
        nornerio.eqw.core_expr_126.eval();
        nornerio.eqw.core_expr_127.eval();
        nornerio.eqw.core_expr_128.eval();
        nornerio.eqw.core_expr_129.eval();
        nornerio.eqw.core_expr_130.eval();
        nornerio.eqw.core_expr_131.eval();
        nornerio.eqw.core_expr_132.eval();
        nornerio.eqw.core_expr_133.eval();
        nornerio.eqw.core_expr_134.eval();
        nornerio.eqw.core_expr_135.eval();
        nornerio.eqw.core_expr_136.eval();
        nornerio.eqw.core_expr_137.eval();
        nornerio.eqw.core_expr_138.eval();
    }
}

/// <summary>
/// Carries out the namespace's refer and require clauses: it refers clojure.core, aliases
/// clojure.set as set and the card namespace as card, and refers four names from
/// nornerio.eqw.utils.
/// </summary>
public class RequireCoreLibs : AFunction
{
    internal static Var ReferVar;
    internal static Var RequireVar;

    static RequireCoreLibs()
    {
        ReferVar = RT.var("clojure.core", "refer");
        RequireVar = RT.var("clojure.core", "require");
    }

    public RequireCoreLibs()
    {
    }

    public override object invoke()
    {
        // The empty frame is matched by the pop in finally, which runs even if refer or require
        // throws, so the thread's binding stack stays balanced.
        Var.pushThreadBindings(PersistentArrayMap.EMPTY);
        try
        {
            ((IFn)ReferVar.getRawRoot()).invoke(Symbol.intern(null, "clojure.core"));
            // Each vector is a libspec; for example, the clojure.set vector lets code in this
            // namespace write set/subset?. The return value is whatever require returns.
            return ((IFn)RequireVar.getRawRoot()).invoke(
                RT.vector(Symbol.intern(null, "clojure.set"), Keyword.intern(null, "as"), Symbol.intern(null, "set")),
                RT.vector(Symbol.intern(null, "norsavel.poker-utils.card"), Keyword.intern(null, "as"), Symbol.intern(null, "card")),
                RT.vector(Symbol.intern(null, "nornerio.eqw.utils"), Keyword.intern(null, "refer"),
                    RT.vector(
                        Symbol.intern(null, "combinations"),
                        Symbol.intern(null, "cards-type->combi"),
                        Symbol.intern(null, "sub-map?"),
                        Symbol.intern(null, "find-multiplier"))));
        }
        finally
        {
            Var.popThreadBindings();
        }
    }

    public override bool HasArity(int n) => n == 0;
}

/// <summary>
/// Adds the namespace symbol, carrying the same doc metadata, to the *loaded-libs* ref so that
/// require treats the namespace as already loaded.
/// </summary>
public class RegisterLoadedLib : AFunction
{
    internal static Var DerefVar;
    internal static Var CommuteVar;
    internal static Var ConjVar;

    static RegisterLoadedLib()
    {
        DerefVar = RT.var("clojure.core", "deref");
        CommuteVar = RT.var("clojure.core", "commute");
        ConjVar = RT.var("clojure.core", "conj");
    }

    public RegisterLoadedLib()
    {
    }

    public override object invoke()
    {
        // Dereferencing the var yields the ref stored in *loaded-libs*, and commute updates that
        // ref. commute only works inside a running transaction, which is why bidding_expr_0 runs
        // this object through LockingTransaction.runInTransaction.
        object loadedLibs = ((IFn)DerefVar.getRawRoot()).invoke(RT.var("clojure.core", "*loaded-libs*"));
        object libName = ((IObj)Symbol.intern(null, "nornerio.eqw.core")).withMeta(
            RT.mapUniqueKeys(Keyword.intern(null, "doc"), "eqw系列游戏核心逻辑模块"));
        // commute applies conj to the ref's set, so registering the same symbol a second time
        // leaves the set unchanged.
        return ((IFn)CommuteVar.getRawRoot()).invoke(loadedLibs, ConjVar.getRawRoot(), libName);
    }

    public override bool HasArity(int n) => n == 0;
}

/// <summary>
/// Validator that returns :not-boss when the move's :pos differs from the state's :boss, and nil
/// when they match.
/// </summary>
public class NotBossPredicate : AFunction
{
    internal static Keyword BossKeyword;
    internal static Keyword PosKeyword;
    internal static Keyword NotBossKeyword;
    internal static Var SeqVar;
    internal static Var SeqPredicateVar;
    internal static Var NotEqVar;

    static NotBossPredicate()
    {
        BossKeyword = Keyword.intern(null, "boss");
        PosKeyword = Keyword.intern(null, "pos");
        NotBossKeyword = Keyword.intern(null, "not-boss");
        SeqVar = RT.var("clojure.core", "seq");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
        NotEqVar = RT.var("clojure.core", "not=");
    }

    public NotBossPredicate()
    {
    }

    public override object invoke(object state, object move)
    {
        object stateIsSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(state);
        // Mirrors map destructuring: if state is a seq, such as the list (:boss 2), it is turned
        // into the map {:boss 2}; otherwise it is used as given. A bool result is used directly
        // and any other non-null value counts as true, matching Clojure truthiness where only nil
        // and false are false.
        object stateMap = (stateIsSeq is bool stateSeqFlag ? stateSeqFlag : stateIsSeq != null)
            ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(state))
            : state;
        object boss = RT.get(stateMap, BossKeyword);
        object moveIsSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(move);
        object moveMap = (moveIsSeq is bool moveSeqFlag ? moveSeqFlag : moveIsSeq != null)
            ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(move))
            : move;
        object pos = RT.get(moveMap, PosKeyword);
        // Example: :boss 1 with :pos 3 gives :not-boss, and :pos 1 gives nil. A state without
        // :boss yields a nil boss, so any non-nil :pos then fails the check.
        object differs = ((IFn)NotEqVar.getRawRoot()).invoke(pos, boss);
        return (differs is bool differsFlag ? differsFlag : differs != null) ? NotBossKeyword : null;
    }

    public override bool HasArity(int n) => n == 2;
}

/// <summary>
/// Implements (set (map :id cards)), so cards are compared by id alone. Example: cards with ids 4,
/// 4 and 7 give #{4 7}. Nil or empty input gives an empty set, and a card without :id adds nil.
/// </summary>
public class CardIdSetFn : AFunction
{
    internal static Keyword IdKeyword;
    internal static Var SetVar;
    internal static Var MapVar;

    static CardIdSetFn()
    {
        IdKeyword = Keyword.intern(null, "id");
        SetVar = RT.var("clojure.core", "set");
        MapVar = RT.var("clojure.core", "map");
    }

    public CardIdSetFn()
    {
    }

    public override object invoke(object cards)
    {
        return ((IFn)SetVar.getRawRoot()).invoke(((IFn)MapVar.getRawRoot()).invoke(IdKeyword, cards));
    }

    public override bool HasArity(int n) => n == 1;
}

/// <summary>
/// Validator that returns :cards-not-in-hand unless every card in the move is, by id, in the hand
/// of the player at the move's :pos.
/// </summary>
public class CardsNotInHandPredicate : AFunction
{
    internal static Keyword CardsNotInHandKeyword;
    internal static Keyword PosKeyword;
    internal static Keyword PlayerCardsKeyword;
    internal static Keyword CardsKeyword;
    /// <summary>
    /// Resolved by name here but dereferenced on each call, so card-id-set must be bound by
    /// core_expr_2 before this predicate runs.
    /// </summary>
    internal static Var CardIdSetVar;
    internal static Var SubsetVar;
    internal static Var SeqVar;
    internal static Var SeqPredicateVar;

    static CardsNotInHandPredicate()
    {
        CardsNotInHandKeyword = Keyword.intern(null, "cards-not-in-hand");
        PosKeyword = Keyword.intern(null, "pos");
        PlayerCardsKeyword = Keyword.intern(null, "player-cards");
        CardsKeyword = Keyword.intern(null, "cards");
        CardIdSetVar = RT.var("nornerio.eqw.core", "card-id-set");
        SubsetVar = RT.var("clojure.set", "subset?");
        SeqVar = RT.var("clojure.core", "seq");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
    }

    public CardsNotInHandPredicate()
    {
    }

    public override object invoke(object state, object move)
    {
        object stateIsSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(state);
        object stateMap = (stateIsSeq is bool stateSeqFlag ? stateSeqFlag : stateIsSeq != null)
            ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(state))
            : state;
        object playerCards = RT.get(stateMap, PlayerCardsKeyword);
        object moveIsSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(move);
        object moveMap = (moveIsSeq is bool moveSeqFlag ? moveSeqFlag : moveIsSeq != null)
            ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(move))
            : move;
        object pos = RT.get(moveMap, PosKeyword);
        object cards = RT.get(moveMap, CardsKeyword);
        // RT.get looks up pos in :player-cards whether that is a map keyed by position or a vector
        // indexed by it. A position with no entry gives nil, and so an empty hand id set.
        object handIds = ((IFn)CardIdSetVar.getRawRoot()).invoke(RT.get(playerCards, pos));
        object playedIds = ((IFn)CardIdSetVar.getRawRoot()).invoke(cards);
        // Example: hand ids #{1 2 3} with played ids #{2 3} give true, so nil is returned; played
        // ids #{4} give :cards-not-in-hand. An empty move is an empty set, which is a subset of
        // any hand, so it passes. Playing the same id twice collapses to one id, so it passes if
        // that id is in the hand.
        object inHand = ((IFn)SubsetVar.getRawRoot()).invoke(playedIds, handIds);
        // The sense is inverted compared with the subset test, because a validator returns a
        // reason only when its check fails.
        return (inHand is bool inHandFlag ? inHandFlag : inHand != null) ? null : CardsNotInHandKeyword;
    }

    public override bool HasArity(int n) => n == 2;
}

/// <summary>
/// Function object for #(% state move): RunValidators fills in state and move after construction
/// and then passes this object to map, which calls it once per validator.
/// </summary>
public class ValidatorInvoker : AFunction
{
    /// <summary>
    /// Set once before the object is handed to the lazy map and not changed afterward, so the
    /// sequence sees the same values whenever it is realized.
    /// </summary>
    internal object state;
    internal object move;

    public ValidatorInvoker()
    {
    }

    public override object invoke(object validator)
    {
        // The validator is cast to IFn, so every key in validator-keys must be present in
        // validator-map; a nil found here cannot be invoked.
        return ((IFn)validator).invoke(state, move);
    }

    public override bool HasArity(int n) => n == 1;
}

/// <summary>
/// Runs the validators named by a list of keys against one state and move, and returns the first
/// reason any of them gives.
/// </summary>
public class RunValidators : AFunction
{
    internal static Var IdentityVar;
    internal static Var SomeVar;
    internal static Var MapVar;

    static RunValidators()
    {
        IdentityVar = RT.var("clojure.core", "identity");
        SomeVar = RT.var("clojure.core", "some");
        MapVar = RT.var("clojure.core", "map");
    }

    public RunValidators()
    {
    }

    public override object invoke(object validatorMap, object validatorKeys, object state, object move)
    {
        IFn some = (IFn)SomeVar.getRawRoot();
        object identity = IdentityVar.getRawRoot();
        IFn map = (IFn)MapVar.getRawRoot();
        // Because map is lazy and some stops at the first truthy value, validators after the first
        // failure need not run. Chunked input, such as a vector of keys, can still realize them in
        // chunks.
        ValidatorInvoker invoker = new ValidatorInvoker();
        invoker.state = state;
        invoker.move = move;
        // Computes (some identity (map invoker (map validator-map validator-keys))). Calling the
        // map as a function looks up each key, the invoker runs each validator, and some returns
        // the first truthy reason or nil. Example: with keys [:a :b], where :a returns nil and :b
        // returns :not-boss, the result is :not-boss. Empty keys give nil, and a validator that
        // returns false is skipped, just as one that returns nil.
        return some.invoke(identity, map.invoke(invoker, ((IFn)MapVar.getRawRoot()).invoke(validatorMap, validatorKeys)));
    }

    public override bool HasArity(int n) => n == 4;
}

/// <summary>
/// Starts the admin's turn by copying the state's :admin-pos into :next-pos and returning the
/// updated state.
/// </summary>
public class AdminInitPhase : AFunction
{
    internal static Keyword NextPosKeyword;
    internal static Keyword AdminPosKeyword;
    internal static Var AssocVar;
    internal static Var SeqVar;
    internal static Var SeqPredicateVar;

    static AdminInitPhase()
    {
        NextPosKeyword = Keyword.intern(null, "next-pos");
        AdminPosKeyword = Keyword.intern(null, "admin-pos");
        AssocVar = RT.var("clojure.core", "assoc");
        SeqVar = RT.var("clojure.core", "seq");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
    }

    public AdminInitPhase()
    {
    }

    public override object invoke(object state)
    {
        object stateIsSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(state);
        object stateMap = (stateIsSeq is bool stateSeqFlag ? stateSeqFlag : stateIsSeq != null)
            ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(state))
            : state;
        object adminPos = RT.get(stateMap, AdminPosKeyword);
        // Example: {:admin-pos 2 :next-pos 0} becomes {:admin-pos 2 :next-pos 2}. Without
        // :admin-pos, :next-pos is set to nil. When state was a seq, the map built from it is what
        // gets returned.
        return ((IFn)AssocVar.getRawRoot()).invoke(stateMap, NextPosKeyword, adminPos);
    }

    public override bool HasArity(int n) => n == 1;
}

/// <summary>
/// Follows the same pattern as not-boss?, but compares the move's :pos with the state's :admin-pos.
/// Example: :admin-pos 0 with :pos 2 gives :not-admin, and :pos 0 gives nil.
/// </summary>
public class NotAdminPredicate : AFunction
{
    internal static Keyword NotAdminKeyword;
    internal static Keyword AdminPosKeyword;
    internal static Keyword PosKeyword;
    internal static Var SeqVar;
    internal static Var SeqPredicateVar;
    internal static Var NotEqVar;

    static NotAdminPredicate()
    {
        NotAdminKeyword = Keyword.intern(null, "not-admin");
        AdminPosKeyword = Keyword.intern(null, "admin-pos");
        PosKeyword = Keyword.intern(null, "pos");
        SeqVar = RT.var("clojure.core", "seq");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
        NotEqVar = RT.var("clojure.core", "not=");
    }

    public NotAdminPredicate()
    {
    }

    public override object invoke(object state, object move)
    {
        object stateIsSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(state);
        object stateMap = (stateIsSeq is bool stateSeqFlag ? stateSeqFlag : stateIsSeq != null)
            ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(state))
            : state;
        object adminPos = RT.get(stateMap, AdminPosKeyword);
        object moveIsSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(move);
        object moveMap = (moveIsSeq is bool moveSeqFlag ? moveSeqFlag : moveIsSeq != null)
            ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(move))
            : move;
        object pos = RT.get(moveMap, PosKeyword);
        object differs = ((IFn)NotEqVar.getRawRoot()).invoke(pos, adminPos);
        return (differs is bool differsFlag ? differsFlag : differs != null) ? NotAdminKeyword : null;
    }

    public override bool HasArity(int n) => n == 2;
}

namespace nornerio.eqw
{
    /// <summary>
    /// Namespace setup step: switches to nornerio.eqw.core, gives it its doc metadata, loads its
    /// dependencies and registers it as loaded.
    /// </summary>
    public static class bidding_expr_0
    {
        public static void Evaluate()
        {
            // The same doc map is attached to the symbol passed to in-ns, and is then set on the
            // namespace object itself with resetMeta.
            IPersistentMap nsMeta = RT.mapUniqueKeys(Keyword.intern(null, "doc"), "eqw系列游戏核心逻辑模块");
            Symbol nsName = (Symbol)((IObj)Symbol.intern(null, "nornerio.eqw.core")).withMeta(nsMeta);
            ((IFn)RT.var("clojure.core", "in-ns").getRawRoot()).invoke(nsName);
            Namespace.find(nsName).resetMeta(nsMeta);
            // Runs with the new namespace current, so the aliases and refers go into it.
            new RequireCoreLibs().invoke();
            // Registration is skipped only for clojure.core. Symbol equality ignores metadata, and
            // nsName is fixed here as nornerio.eqw.core, so registration runs.
            if (!nsName.Equals(Symbol.intern(null, "clojure.core")))
            {
                // Supplies the transaction that commute inside RegisterLoadedLib requires.
                LockingTransaction.runInTransaction(new RegisterLoadedLib());
            }
        }
    }

    /// <summary>
    /// Binds not-boss? to a new NotBossPredicate and sets its metadata: an arglist showing the
    /// :boss key taken from the state and the :pos key taken from the move, a doc string, and
    /// source position entries.
    /// </summary>
    public static class core_expr_0
    {
        public static void Define()
        {
            Var notBoss = RT.var("nornerio.eqw.core", "not-boss?");
            // Each run creates a new predicate object and rebinds the root to it. Code that reads
            // the var at call time gets the new object.
            notBoss.bindRoot(new NotBossPredicate());
            notBoss.setMeta(RT.mapUniqueKeys(
                Keyword.intern(null, "arglists"), PersistentList.create(new object[]
                {
                    RT.vector(
                        RT.mapUniqueKeys(Keyword.intern(null, "keys"), RT.vector(Symbol.intern(null, "boss"))),
                        RT.mapUniqueKeys(Keyword.intern(null, "keys"), RT.vector(Symbol.intern(null, "pos"))))
                }),
                Keyword.intern(null, "doc"), "检查定主者是否不是庄家",
                Keyword.intern(null, "source-span"), RT.mapUniqueKeys(
                    Keyword.intern(null, "start-line"), 8,
                    Keyword.intern(null, "start-column"), 2,
                    Keyword.intern(null, "end-line"), 11,
                    Keyword.intern(null, "end-column"), 36),
                Keyword.intern(null, "column"), 2,
                Keyword.intern(null, "line"), 8,
                Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/core.cljc"));
        }
    }

    /// <summary>
    /// Binds card-id-set to a CardIdSetFn, with a one-argument arglist and a doc string.
    /// </summary>
    public static class core_expr_2
    {
        public static void Define()
        {
            // This is the var that cards-not-in-hand? reads at call time, so it must be bound
            // before that predicate is first invoked.
            Var cardIdSet = RT.var("nornerio.eqw.core", "card-id-set");
            cardIdSet.bindRoot(new CardIdSetFn());
            cardIdSet.setMeta(RT.mapUniqueKeys(
                Keyword.intern(null, "arglists"), PersistentList.create(new object[]
                {
                    RT.vector(Symbol.intern(null, "cards"))
                }),
                Keyword.intern(null, "doc"), "提取一组牌的 :id 集合，用于 id-based 比较以兼容 unknown-card",
                Keyword.intern(null, "source-span"), RT.mapUniqueKeys(
                    Keyword.intern(null, "start-line"), 19,
                    Keyword.intern(null, "start-column"), 2,
                    Keyword.intern(null, "end-line"), 22,
                    Keyword.intern(null, "end-column"), 25),
                Keyword.intern(null, "column"), 2,
                Keyword.intern(null, "line"), 19,
                Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/core.cljc"));
        }
    }

    /// <summary>
    /// Binds cards-not-in-hand? to a CardsNotInHandPredicate. Its arglist records the :player-cards
    /// key taken from the state and the :pos and :cards keys taken from the move.
    /// </summary>
    public static class core_expr_4
    {
        public static void Define()
        {
            Var cardsNotInHand = RT.var("nornerio.eqw.core", "cards-not-in-hand?");
            cardsNotInHand.bindRoot(new CardsNotInHandPredicate());
            cardsNotInHand.setMeta(RT.mapUniqueKeys(
                Keyword.intern(null, "arglists"), PersistentList.create(new object[]
                {
                    RT.vector(
                        RT.mapUniqueKeys(Keyword.intern(null, "keys"), RT.vector(Symbol.intern(null, "player-cards"))),
                        RT.mapUniqueKeys(Keyword.intern(null, "keys"), RT.vector(Symbol.intern(null, "pos"), Symbol.intern(null, "cards"))))
                }),
                Keyword.intern(null, "doc"), "检查行动中的牌是否不在手牌中，使用 :id 匹配以兼容 unknown-card",
                Keyword.intern(null, "source-span"), RT.mapUniqueKeys(
                    Keyword.intern(null, "start-line"), 31,
                    Keyword.intern(null, "start-column"), 2,
                    Keyword.intern(null, "end-line"), 37,
                    Keyword.intern(null, "end-column"), 28),
                Keyword.intern(null, "column"), 2,
                Keyword.intern(null, "line"), 31,
                Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/core.cljc"));
        }
    }

    /// <summary>
    /// Binds run-validators to a RunValidators, with a four-argument arglist in the order
    /// validator-map, validator-keys, state, move, which matches the invoke signature.
    /// </summary>
    public static class core_expr_6
    {
        public static void Define()
        {
            Var runValidators = RT.var("nornerio.eqw.core", "run-validators");
            runValidators.bindRoot(new RunValidators());
            runValidators.setMeta(RT.mapUniqueKeys(
                Keyword.intern(null, "arglists"), PersistentList.create(new object[]
                {
                    RT.vector(
                        Symbol.intern(null, "validator-map"),
                        Symbol.intern(null, "validator-keys"),
                        Symbol.intern(null, "state"),
                        Symbol.intern(null, "move"))
                }),
                Keyword.intern(null, "doc"), "依次运行 validator-map 中由 validator-keys 指定的校验函数，返回第一个失败原因或 nil",
                Keyword.intern(null, "source-span"), RT.mapUniqueKeys(
                    Keyword.intern(null, "start-line"), 49,
                    Keyword.intern(null, "start-column"), 2,
                    Keyword.intern(null, "end-line"), 55,
                    Keyword.intern(null, "end-column"), 25),
                Keyword.intern(null, "column"), 2,
                Keyword.intern(null, "line"), 49,
                Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/core.cljc"));
        }
    }

    /// <summary>
    /// Binds admin-init-phase to an AdminInitPhase. Its arglist shows :admin-pos being destructured
    /// while the whole map is kept as state, which is the map the function returns after the assoc.
    /// </summary>
    public static class core_expr_8
    {
        public static void Define()
        {
            Var adminInitPhase = RT.var("nornerio.eqw.core", "admin-init-phase");
            adminInitPhase.bindRoot(new AdminInitPhase());
            adminInitPhase.setMeta(RT.mapUniqueKeys(
                Keyword.intern(null, "arglists"), PersistentList.create(new object[]
                {
                    RT.vector(
                        RT.mapUniqueKeys(
                            Keyword.intern(null, "keys"), RT.vector(Symbol.intern(null, "admin-pos")),
                            Keyword.intern(null, "as"), Symbol.intern(null, "state")))
                }),
                Keyword.intern(null, "doc"), "初始化管理员行动阶段，设置 :next-pos 为 :admin-pos",
                Keyword.intern(null, "source-span"), RT.mapUniqueKeys(
                    Keyword.intern(null, "start-line"), 63,
                    Keyword.intern(null, "start-column"), 2,
                    Keyword.intern(null, "end-line"), 66,
                    Keyword.intern(null, "end-column"), 37),
                Keyword.intern(null, "column"), 2,
                Keyword.intern(null, "line"), 63,
                Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/core.cljc"));
        }
    }
}
