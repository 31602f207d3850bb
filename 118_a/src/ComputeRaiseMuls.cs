/*
 * Adds a :raise-muls map to the state's :summary, keyed by [boss position] vectors for every
 * position except the boss. It reads the raise choices, boss, player count and the raise config's
 * type and mul mode. It then decides which positions count as having acted by calling a
 * PositiveLookup built over the raise choices, and asks calc-raise-muls for the per-pair results
 * unless coop mode is blocked. The captured values go to LazyPairSeqFactory, whose lazy seq of
 * entries is poured into an empty map.
 */
using clojure.lang;

public class ComputeRaiseMuls : AFunction {

    internal static Keyword PerPairKey;
    internal static Keyword ElseKey;
    internal static Keyword BossKeyword;
    internal static Keyword RaiseConfigKey;
    internal static Keyword TypeKey;
    internal static Keyword RaiseChoicesKey;
    internal static Keyword MulModeKey;
    internal static Keyword SummaryKey;
    internal static Keyword ResultKey;
    internal static Keyword RaiseMulsKey;
    internal static Keyword CoopKey;
    internal static Keyword MulsKey;
    internal static Keyword PlayersNumKey;
    internal static Var ChunkRestVar;
    internal static Var IntoVar;
    internal static Var CalcRaiseMulsVar;
    internal static Var ChunkFirstVar;
    internal static Var FirstVar;
    internal static Var ChunkVar;
    internal static Var MergeVar;
    internal static Var RestVar;
    internal static Var ChunkedSeqPredicateVar;
    internal static Var ChunkAppendVar;
    internal static Var IntVar;
    internal static Var NotVar;
    internal static Var UpdateVar;
    internal static Var UncheckedIncVar;
    internal static Var ChunkConsVar;
    internal static Var SomeVar;
    internal static Var AssocVar;
    internal static Var SeqVar;
    internal static Var ChallengerOrderVar;
    internal static Var CountVar;
    internal static Var EqualsVar;
    internal static Var SeqPredicateVar;
    internal static Var RangeVar;
    internal static Var NotEqualsVar;
    internal static Var ConsVar;
    internal static Var ChunkBufferVar;
    internal static Var LessThanVar;

    static ComputeRaiseMuls() {
        PerPairKey = Keyword.intern((string) null, "per-pair");
        ElseKey = Keyword.intern((string) null, "else");
        BossKeyword = Keyword.intern((string) null, "boss");
        RaiseConfigKey = Keyword.intern((string) null, "raise-config");
        TypeKey = Keyword.intern((string) null, "type");
        RaiseChoicesKey = Keyword.intern((string) null, "raise-choices");
        MulModeKey = Keyword.intern((string) null, "mul-mode");
        SummaryKey = Keyword.intern((string) null, "summary");
        ResultKey = Keyword.intern((string) null, "result");
        RaiseMulsKey = Keyword.intern((string) null, "raise-muls");
        CoopKey = Keyword.intern((string) null, "coop");
        MulsKey = Keyword.intern((string) null, "muls");
        PlayersNumKey = Keyword.intern((string) null, "players-num");
        ChunkRestVar = RT.var("clojure.core", "chunk-rest");
        IntoVar = RT.var("clojure.core", "into");
        CalcRaiseMulsVar = RT.var("nornerio.eqw.core", "calc-raise-muls");
        ChunkFirstVar = RT.var("clojure.core", "chunk-first");
        FirstVar = RT.var("clojure.core", "first");
        ChunkVar = RT.var("clojure.core", "chunk");
        MergeVar = RT.var("clojure.core", "merge");
        RestVar = RT.var("clojure.core", "rest");
        ChunkedSeqPredicateVar = RT.var("clojure.core", "chunked-seq?");
        ChunkAppendVar = RT.var("clojure.core", "chunk-append");
        IntVar = RT.var("clojure.core", "int");
        NotVar = RT.var("clojure.core", "not");
        UpdateVar = RT.var("clojure.core", "update");
        UncheckedIncVar = RT.var("clojure.core", "unchecked-inc");
        ChunkConsVar = RT.var("clojure.core", "chunk-cons");
        SomeVar = RT.var("clojure.core", "some");
        AssocVar = RT.var("clojure.core", "assoc");
        SeqVar = RT.var("clojure.core", "seq");
        ChallengerOrderVar = RT.var("nornerio.eqw.core", "challenger-order");
        CountVar = RT.var("clojure.core", "count");
        EqualsVar = RT.var("clojure.core", "=");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
        RangeVar = RT.var("clojure.core", "range");
        NotEqualsVar = RT.var("clojure.core", "not=");
        ConsVar = RT.var("clojure.core", "cons");
        ChunkBufferVar = RT.var("clojure.core", "chunk-buffer");
        LessThanVar = RT.var("clojure.core", "<");
    }
    public ComputeRaiseMuls() {}

    public override object invoke(object stateArg) {
        object state = stateArg;
        // A state that arrives as a flat seq of keys and values is turned into a hash map so that
        // RT.get finds the keys; the returned state is built from this map.
        if (RT.booleanCast(((IFn) SeqPredicateVar.getRawRoot()).invoke(state))) {
            state = PersistentHashMap.create((ISeq) ((IFn) SeqVar.getRawRoot()).invoke((object) (ISeq) state));
        }
        object raiseChoices = RT.get(state, (object) RaiseChoicesKey);
        object raiseConfig = RT.get(state, (object) RaiseConfigKey);
        object boss = RT.get(state, (object) BossKeyword);
        object playersNum = RT.get(state, (object) PlayersNumKey);

        object config = raiseConfig;
        // The nested :raise-config gets the same seq-to-map step before its :type and :mul-mode
        // are read.
        if (RT.booleanCast(((IFn) SeqPredicateVar.getRawRoot()).invoke(config))) {
            config = PersistentHashMap.create((ISeq) ((IFn) SeqVar.getRawRoot()).invoke((object) (ISeq) config));
        }
        object type = RT.get(config, (object) TypeKey);
        object mulMode = RT.get(config, (object) MulModeKey);

        // coop drives every branch below; outside coop mode it is false, and bossActed and
        // coopBlocked reuse that false value instead of computing anything.
        object coop = ((IFn) EqualsVar.getRawRoot()).invoke((object) CoopKey, type);
        PositiveLookup lookup = new PositiveLookup();
        lookup.Settings = raiseChoices;
        IFn acted = (IFn) lookup;

        // Only coop mode asks the lookup about the boss at this point.
        object bossActed = RT.booleanCast(coop) ? acted.invoke(boss) : coop;

        object coopBlocked;
        if (!RT.booleanCast(coop)) {
            coopBlocked = coop;
        } else {
            // Coop proceeds only when the boss acted and at least one position from
            // challenger-order also acted; some stops at the first truthy lookup.
            object bothActed = RT.booleanCast(bossActed)
                ? ((IFn) SomeVar.getRawRoot()).invoke((object) acted, ((IFn) ChallengerOrderVar.getRawRoot()).invoke(boss, playersNum))
                : bossActed;
            // Example: in coop mode the boss acted but no challenger did, so bothActed is nil,
            // coopBlocked is true, raiseResult stays nil, and no pair gets a :result.
            coopBlocked = RT.booleanCast(bothActed) ? (object) false : (object) true;
        }

        // Outside coop mode this is the first truthy lookup over all positions, boss included, and
        // it becomes the shared fallback for every pair when the mul mode is not :per-pair; in
        // coop mode it is nil.
        object anyActed = RT.booleanCast(coop)
            ? null
            : ((IFn) SomeVar.getRawRoot()).invoke((object) acted, ((IFn) RangeVar.getRawRoot()).invoke(playersNum));

        // calc-raise-muls runs once per call and is skipped only in blocked coop mode; its result
        // is later read with [boss position] vector keys.
        object raiseResult = RT.booleanCast(coopBlocked)
            ? null
            : ((IFn) CalcRaiseMulsVar.getRawRoot()).invoke(mulMode, raiseChoices, boss, playersNum);

        LazyPairSeqFactory pairs = new LazyPairSeqFactory();
        pairs.ModeValue = coop;
        pairs.AltModeValue = bossActed;
        pairs.ChallengerMuls = anyActed;
        pairs.boss = boss;
        pairs.MulFn = acted;
        pairs.MulMode = mulMode;
        pairs.RaiseResult = raiseResult;
        pairs.RaiseChoices = raiseChoices;

        // into realizes the lazy seq, and each [pair entry] vector becomes one map entry; for
        // example, boss 1 with playersNum 3 gives keys [1 0] and [1 2].
        object raiseMuls = ((IFn) IntoVar.getRawRoot()).invoke(
            (object) PersistentArrayMap.EMPTY,
            ((IFn) pairs).invoke(((IFn) RangeVar.getRawRoot()).invoke(playersNum)));
        // update with merge keeps the other :summary keys and replaces only :raise-muls; a missing
        // :summary becomes this one-key map, because merge treats nil as empty.
        return ((IFn) UpdateVar.getRawRoot()).invoke(state, (object) SummaryKey, (object) MergeVar.getRawRoot(), (object) (APersistentMap) RT.mapUniqueKeys((object) RaiseMulsKey, raiseMuls));
    }

    public override bool HasArity(int c) {
        switch (c) {
            case 1: return true;
        }
        return false;
    }

}
