/*
 * Builds raise multipliers keyed by [boss position] pairs for nornerio.eqw.core. DealerXSumFn,
 * added to the calc-raise-muls multimethod under :dealer-x-sum, and NoRaiseMuls, bound to the
 * private no-raise-muls, return a map with a key for every position from 0 to players-num − 1
 * except the boss. StackRaiseMuls, added under :stack, multiplies effective-mul over all positions
 * and pours GlobalPairsSeq's output into a map. MatchingPairsSeq and UnitPairsSeq each drive an
 * enumerator that builds a lazy seq of [[boss position] value] entries. The core_expr classes need
 * calc-raise-muls to hold a MultiFn before they run.
 */
using System.Collections;
using Magic;

using APersistentMap = clojure.lang.APersistentMap;
using AFunction = clojure.lang.AFunction;
using ChunkBuffer = clojure.lang.ChunkBuffer;
using Indexed = clojure.lang.Indexed;
using IChunk = clojure.lang.IChunk;
using IFn = clojure.lang.IFn;
using ISeq = clojure.lang.ISeq;
using Keyword = clojure.lang.Keyword;
using LazySeq = clojure.lang.LazySeq;
using MultiFn = clojure.lang.MultiFn;
using Numbers = clojure.lang.Numbers;
using PersistentArrayMap = clojure.lang.PersistentArrayMap;
using PersistentList = clojure.lang.PersistentList;
using RT = clojure.lang.RT;
using Symbol = clojure.lang.Symbol;
using Var = clojure.lang.Var;

/// <summary>
/// The :stack method computes one product over every position's multiplier. It then collects the
/// entries that GlobalPairsSeq yields from the positions into a map.
/// </summary>
public class StackRaiseMuls : clojure.lang.AFunction {
    internal static Var ChunkRestVar;
    internal static Var IntoVar;
    internal static Var ChunkFirstVar;
    internal static Var FirstVar;
    internal static Var ChunkVar;
    internal static Var RestVar;
    internal static Var ChunkedSeqPredVar;
    internal static Var ChunkAppendVar;
    internal static Var IntVar;
    internal static Var ReduceVar;
    internal static Var UncheckedIncVar;
    internal static Var ChunkConsVar;
    internal static Var SeqVar;
    internal static Var EffectiveMulVar;
    internal static Var MapVar;
    internal static Var CountVar;
    internal static Var RangeVar;
    internal static Var NotEqualVar;
    internal static Var MultiplyVar;
    internal static Var ConsVar;
    internal static Var ChunkBufferVar;
    internal static Var LessThanVar;
    /// <summary>
    /// Vars are resolved by name once, on first use of the class. getRawRoot at call time then
    /// picks up the current root binding. The other classes in this file do the same.
    /// </summary>
    static StackRaiseMuls() {
        ChunkRestVar = clojure.lang.RT.var("clojure.core", "chunk-rest");
        IntoVar = clojure.lang.RT.var("clojure.core", "into");
        ChunkFirstVar = clojure.lang.RT.var("clojure.core", "chunk-first");
        FirstVar = clojure.lang.RT.var("clojure.core", "first");
        ChunkVar = clojure.lang.RT.var("clojure.core", "chunk");
        RestVar = clojure.lang.RT.var("clojure.core", "rest");
        ChunkedSeqPredVar = clojure.lang.RT.var("clojure.core", "chunked-seq?");
        ChunkAppendVar = clojure.lang.RT.var("clojure.core", "chunk-append");
        IntVar = clojure.lang.RT.var("clojure.core", "int");
        ReduceVar = clojure.lang.RT.var("clojure.core", "reduce");
        UncheckedIncVar = clojure.lang.RT.var("clojure.core", "unchecked-inc");
        ChunkConsVar = clojure.lang.RT.var("clojure.core", "chunk-cons");
        SeqVar = clojure.lang.RT.var("clojure.core", "seq");
        EffectiveMulVar = clojure.lang.RT.var("nornerio.eqw.core", "effective-mul");
        MapVar = clojure.lang.RT.var("clojure.core", "map");
        CountVar = clojure.lang.RT.var("clojure.core", "count");
        RangeVar = clojure.lang.RT.var("clojure.core", "range");
        NotEqualVar = clojure.lang.RT.var("clojure.core", "not=");
        MultiplyVar = clojure.lang.RT.var("clojure.core", "*");
        ConsVar = clojure.lang.RT.var("clojure.core", "cons");
        ChunkBufferVar = clojure.lang.RT.var("clojure.core", "chunk-buffer");
        LessThanVar = clojure.lang.RT.var("clojure.core", "<");
    }
    public StackRaiseMuls() {
    }
    /// <summary>
    /// boss and playersNum are positions. range over playersNum gives 0 to playersNum − 1.
    /// </summary>
    public override object invoke(object mode, object raiseState, object boss, object playersNum) {
        IFn reduce = (IFn) ReduceVar.getRawRoot();
        object multiply = MultiplyVar.getRawRoot();
        IFn map = (IFn) MapVar.getRawRoot();
        // EffectiveMulBound carries raiseState and is mapped over each position.
        EffectiveMulBound bound = new EffectiveMulBound();
        bound.RaiseState = raiseState;
        // reduce with * over the mapped values gives their product, e.g. values 1, 2, 1, 3 give 6.
        // With no positions, reduce calls (*) with no arguments and gets 1. With one position, it
        // returns that single value unchanged.
        object product = reduce.invoke(multiply, map.invoke(bound, ((IFn) RangeVar.getRawRoot()).invoke(playersNum)));
        IFn into = (IFn) IntoVar.getRawRoot();
        PersistentArrayMap empty = PersistentArrayMap.EMPTY;
        // GlobalPairsSeq gets the boss and the product as its fields before it is called on the
        // positions.
        GlobalPairsSeq pairs = new GlobalPairsSeq();
        pairs.boss = boss;
        pairs.global = product;
        IFn pairsFn = pairs;
        // into {} turns each [key value] entry into a map entry. A later entry with the same key
        // overwrites an earlier one.
        return into.invoke(empty, ((IFn) pairsFn).invoke(((IFn) RangeVar.getRawRoot()).invoke(playersNum)));
    }
    /// <summary>
    /// Only the four-argument call (mode, raiseState, boss, playersNum) is accepted.
    /// </summary>
    public override bool HasArity(int arity) {
        if (arity != 4) {
            return false;
        }
        return true;
    }
}

namespace nornerio.eqw {
/// <summary>
/// Adds StackRaiseMuls to calc-raise-muls under :stack. The cast fails if the Var's root is not a
/// MultiFn, so the multimethod must be defined first.
/// </summary>
public static class core_expr_120 {
    public static void eval() {
        ((MultiFn) RT.var("nornerio.eqw.core", "calc-raise-muls").getRawRoot()).addMethod(
            Keyword.intern(null, "stack"), new StackRaiseMuls());
    }
}
}

/// <summary>
/// Calls effective-mul with the stored Base, one position and 0L as the third argument.
/// </summary>
public class EffectiveMulOrZeroFn : clojure.lang.AFunction {
    internal static Var EffectiveMulVar;
    /// <summary>
    /// Base must be set by whoever builds the function; it is passed as effective-mul's first
    /// argument.
    /// </summary>
    internal object Base;
    static EffectiveMulOrZeroFn() {
        EffectiveMulVar = RT.var("nornerio.eqw.core", "effective-mul");
    }
    public EffectiveMulOrZeroFn() {
    }
    public override object invoke(object index) {
        return ((IFn) EffectiveMulVar.getRawRoot()).invoke(Base, index, 0L);
    }
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Body of one lazy step of MatchingPairsSeq. It yields [[boss item] global] for each item not
/// equal to boss, in order, and hands the rest of Items back to Iterator for the next step. E.g.
/// Items (0 1 2 3) with boss 2 and global 6 give ([[2 0] 6] [[2 1] 6] [[2 3] 6]).
/// </summary>
public class MatchingPairsEnumerator : clojure.lang.AFunction {
    internal static Var ChunkRestVar;
    internal static Var ChunkFirstVar;
    internal static Var FirstVar;
    internal static Var ChunkVar;
    internal static Var RestVar;
    internal static Var ChunkedSeqPredVar;
    internal static Var ChunkAppendVar;
    internal static Var IntVar;
    internal static Var UncheckedIncVar;
    internal static Var ChunkConsVar;
    internal static Var SeqVar;
    internal static Var CountVar;
    internal static Var NotEqualVar;
    internal static Var ConsVar;
    internal static Var ChunkBufferVar;
    internal static Var LessThanVar;
    /// <summary>
    /// Items is the seq still to walk. boss and global are copied from the MatchingPairsSeq that
    /// built this enumerator.
    /// </summary>
    internal object Items;
    internal object boss;
    internal object global;
    /// <summary>
    /// Iterator is that MatchingPairsSeq. Invoking it on the rest makes a new lazy seq, so each
    /// step realises at most one chunk or one kept element.
    /// </summary>
    internal object Iterator;
    static MatchingPairsEnumerator() {
        ChunkRestVar = RT.var("clojure.core", "chunk-rest");
        ChunkFirstVar = RT.var("clojure.core", "chunk-first");
        FirstVar = RT.var("clojure.core", "first");
        ChunkVar = RT.var("clojure.core", "chunk");
        RestVar = RT.var("clojure.core", "rest");
        ChunkedSeqPredVar = RT.var("clojure.core", "chunked-seq?");
        ChunkAppendVar = RT.var("clojure.core", "chunk-append");
        IntVar = RT.var("clojure.core", "int");
        UncheckedIncVar = RT.var("clojure.core", "unchecked-inc");
        ChunkConsVar = RT.var("clojure.core", "chunk-cons");
        SeqVar = RT.var("clojure.core", "seq");
        CountVar = RT.var("clojure.core", "count");
        NotEqualVar = RT.var("clojure.core", "not=");
        ConsVar = RT.var("clojure.core", "cons");
        ChunkBufferVar = RT.var("clojure.core", "chunk-buffer");
        LessThanVar = RT.var("clojure.core", "<");
    }
    public MatchingPairsEnumerator() {
    }
    public override object invoke() {
        object remaining = Items;
        while (true) {
            // seq of an empty or nil rest is nil, and returning nil ends the lazy seq.
            ISeq seq = (ISeq) ((IFn) SeqVar.getRawRoot()).invoke(remaining);
            object result;
            if (seq == null) {
                result = null;
                return result;
            } else {
                ISeq current = seq;
                // A chunked seq is handled a whole chunk at a time, so chunked input stays chunked
                // in the output.
                object chunked = ((IFn) ChunkedSeqPredVar.getRawRoot()).invoke(current);
                if (chunked is bool ? (bool) chunked : chunked != null) {
                    IChunk chunk = (IChunk) ((IFn) ChunkFirstVar.getRawRoot()).invoke(current);
                    int size = RT.count(chunk);
                    // The buffer is sized to the whole chunk, but items equal to boss are skipped.
                    // The chunk built from it may therefore be smaller, or empty when the chunk
                    // held only the boss.
                    ChunkBuffer buffer = (ChunkBuffer) ((IFn) ChunkBufferVar.getRawRoot()).invoke(size);
                    int index = 0;
                    int done;
                    while (true) {
                        if (!(index < size)) {
                            done = 1;
                            break;
                        }
                        {
                            object item = ((Indexed) chunk).nth(index);
                            // not= uses Clojure equality, so 2 and 2L count as equal. If boss
                            // matches no item, as with nil or -1, every item is paired.
                            object matches = ((IFn) NotEqualVar.getRawRoot()).invoke(item, boss);
                            if (!(matches is bool ? (bool) matches : matches != null)) {
                                index += 1;
                            } else {
                                ((IFn) ChunkAppendVar.getRawRoot()).invoke(buffer, RT.vector(new object[]{RT.vector(new object[]{boss, item}), global}));
                                index += 1;
                            }
                        }
                    }
                    // The built chunk is consed before the lazy seq that Iterator makes of
                    // chunk-rest. chunk-cons drops an empty chunk and returns that lazy rest
                    // directly.
                    result = done != 0 ? ((IFn) ChunkConsVar.getRawRoot()).invoke(((IFn) ChunkVar.getRawRoot()).invoke(buffer), ((IFn) Iterator).invoke(((IFn) ChunkRestVar.getRawRoot()).invoke(current))) : ((IFn) ChunkConsVar.getRawRoot()).invoke(((IFn) ChunkVar.getRawRoot()).invoke(buffer), null);
                    return result;
                } else {
                    {
                        // On the unchunked path, an element equal to boss is skipped by looping on
                        // the rest without building a lazy step. The first other element is consed
                        // before the lazy rest.
                        object first = ((IFn) FirstVar.getRawRoot()).invoke(current);
                        object matches = ((IFn) NotEqualVar.getRawRoot()).invoke(first, boss);
                        if (matches is bool ? (bool) matches : matches != null) {
                            result = ((IFn) ConsVar.getRawRoot()).invoke(RT.vector(new object[]{RT.vector(new object[]{boss, first}), global}), ((IFn) Iterator).invoke(((IFn) RestVar.getRawRoot()).invoke(current)));
                            return result;
                        } else {
                            remaining = (ISeq) ((IFn) RestVar.getRawRoot()).invoke(current);
                            continue;
                        }
                    }
                }
            }
        }
    }
    public override bool HasArity(int arity) {
        if (arity != 0) {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Lazy seq of [[boss item] global] entries over any items. boss and global must be set on the
/// instance before it is called.
/// </summary>
public class MatchingPairsSeq : clojure.lang.AFunction, Function<LazySeq, object> {
    internal static Var ChunkRestVar;
    internal static Var ChunkFirstVar;
    internal static Var FirstVar;
    internal static Var ChunkVar;
    internal static Var RestVar;
    internal static Var ChunkedSeqPredVar;
    internal static Var ChunkAppendVar;
    internal static Var IntVar;
    internal static Var UncheckedIncVar;
    internal static Var ChunkConsVar;
    internal static Var SeqVar;
    internal static Var CountVar;
    internal static Var NotEqualVar;
    internal static Var ConsVar;
    internal static Var ChunkBufferVar;
    internal static Var LessThanVar;
    internal object boss;
    internal object global;
    static MatchingPairsSeq() {
        ChunkRestVar = RT.var("clojure.core", "chunk-rest");
        ChunkFirstVar = RT.var("clojure.core", "chunk-first");
        FirstVar = RT.var("clojure.core", "first");
        ChunkVar = RT.var("clojure.core", "chunk");
        RestVar = RT.var("clojure.core", "rest");
        ChunkedSeqPredVar = RT.var("clojure.core", "chunked-seq?");
        ChunkAppendVar = RT.var("clojure.core", "chunk-append");
        IntVar = RT.var("clojure.core", "int");
        UncheckedIncVar = RT.var("clojure.core", "unchecked-inc");
        ChunkConsVar = RT.var("clojure.core", "chunk-cons");
        SeqVar = RT.var("clojure.core", "seq");
        CountVar = RT.var("clojure.core", "count");
        NotEqualVar = RT.var("clojure.core", "not=");
        ConsVar = RT.var("clojure.core", "cons");
        ChunkBufferVar = RT.var("clojure.core", "chunk-buffer");
        LessThanVar = RT.var("clojure.core", "<");
    }
    public MatchingPairsSeq() {
    }
    /// <summary>
    /// Each call builds a fresh enumerator for these items and passes itself as Iterator, so
    /// nothing is computed until the LazySeq is first realised.
    /// </summary>
    public LazySeq invokeTyped(object items) {
        MatchingPairsEnumerator enumerator = new MatchingPairsEnumerator();
        enumerator.Items = items;
        enumerator.boss = boss;
        enumerator.global = global;
        enumerator.Iterator = this;
        return new LazySeq((IFn) enumerator);
    }
    /// <summary>
    /// Untyped entry point; it returns the same LazySeq as invokeTyped.
    /// </summary>
    public override object invoke(object items) {
        return invokeTyped(items);
    }
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}

/// <summary>
/// The :dealer-x-sum method builds its map eagerly, with two passes over the positions instead of a
/// lazy seq.
/// </summary>
public class DealerXSumFn : clojure.lang.AFunction {
    internal static Var ChunkRestVar;
    internal static Var IntoVar;
    internal static Var ChunkFirstVar;
    internal static Var FirstVar;
    internal static Var ChunkVar;
    internal static Var RestVar;
    internal static Var ChunkedSeqPredVar;
    internal static Var ChunkAppendVar;
    internal static Var IntVar;
    internal static Var ReduceVar;
    internal static Var UncheckedIncVar;
    internal static Var ChunkConsVar;
    internal static Var RemoveVar;
    internal static Var SeqVar;
    internal static Var EffectiveMulVar;
    internal static Var MapVar;
    internal static Var CountVar;
    internal static Var AddVar;
    internal static Var RangeVar;
    internal static Var NotEqualVar;
    internal static Var MultiplyVar;
    internal static Var ConsVar;
    internal static Var ChunkBufferVar;
    internal static Var LessThanVar;
    static DealerXSumFn() {
        ChunkRestVar = RT.var("clojure.core", "chunk-rest");
        IntoVar = RT.var("clojure.core", "into");
        ChunkFirstVar = RT.var("clojure.core", "chunk-first");
        FirstVar = RT.var("clojure.core", "first");
        ChunkVar = RT.var("clojure.core", "chunk");
        RestVar = RT.var("clojure.core", "rest");
        ChunkedSeqPredVar = RT.var("clojure.core", "chunked-seq?");
        ChunkAppendVar = RT.var("clojure.core", "chunk-append");
        IntVar = RT.var("clojure.core", "int");
        ReduceVar = RT.var("clojure.core", "reduce");
        UncheckedIncVar = RT.var("clojure.core", "unchecked-inc");
        ChunkConsVar = RT.var("clojure.core", "chunk-cons");
        RemoveVar = RT.var("clojure.core", "remove");
        SeqVar = RT.var("clojure.core", "seq");
        EffectiveMulVar = RT.var("nornerio.eqw.core", "effective-mul");
        MapVar = RT.var("clojure.core", "map");
        CountVar = RT.var("clojure.core", "count");
        AddVar = RT.var("clojure.core", "+");
        RangeVar = RT.var("clojure.core", "range");
        NotEqualVar = RT.var("clojure.core", "not=");
        MultiplyVar = RT.var("clojure.core", "*");
        ConsVar = RT.var("clojure.core", "cons");
        ChunkBufferVar = RT.var("clojure.core", "chunk-buffer");
        LessThanVar = RT.var("clojure.core", "<");
    }
    public DealerXSumFn() {
    }
    /// <summary>
    /// The boss's multiplier times the sum of the challengers' multipliers, given to every
    /// boss-challenger pairing: boss 2 with challengers 1 and 3 gives 8 for each pairing.
    /// </summary>
    public override object invoke(object mode, object raiseChoices, object boss, object playersNum) {
        // sum starts at 0L. With no challengers it stays 0, and no pair is written.
        object sum = 0L;
        object pairs = PersistentArrayMap.EMPTY;
        // First pass: only positions not= to boss add their effective-mul to sum.
        for (ISeq s = RT.seq(((IFn)RangeVar.getRawRoot()).invoke(playersNum)); s != null; s = s.next()) {
            if (RT.booleanCast(((IFn)NotEqualVar.getRawRoot()).invoke(s.first(), boss))) {
                sum = ((IFn)AddVar.getRawRoot()).invoke(sum, ((IFn)EffectiveMulVar.getRawRoot()).invoke(raiseChoices, s.first()));
            }
        }
        // The boss's own effective-mul is read once, here, and multiplies the challengers' sum.
        object product = ((IFn)MultiplyVar.getRawRoot()).invoke(((IFn)EffectiveMulVar.getRawRoot()).invoke(raiseChoices, boss), sum);
        for (ISeq s = RT.seq(((IFn)RangeVar.getRawRoot()).invoke(playersNum)); s != null; s = s.next()) {
            if (RT.booleanCast(((IFn)NotEqualVar.getRawRoot()).invoke(s.first(), boss))) {
                // The second pass writes the same product under each [boss position] key. RT.assoc
                // returns a new map each time, so pairs is reassigned.
                pairs = RT.assoc(pairs, RT.vector(boss, s.first()), product);
            }
        }
        return pairs;
    }
    public override bool HasArity(int arity) {
        if (arity != 4) {
            return false;
        }
        return true;
    }
}

namespace nornerio.eqw {
/// <summary>
/// Adds DealerXSumFn under :dealer-x-sum. As with :stack, calc-raise-muls must already hold a
/// MultiFn.
/// </summary>
public static class core_expr_121 {
    public static void eval() {
        ((MultiFn) RT.var("nornerio.eqw.core", "calc-raise-muls").getRawRoot()).addMethod(
            Keyword.intern(null, "dealer-x-sum"), new DealerXSumFn());
    }
}
}

/// <summary>
/// Does the same walk as MatchingPairsEnumerator, but every entry's value is 1L. E.g. Items (0 1 2
/// 3) with boss 0 give ([[0 1] 1] [[0 2] 1] [[0 3] 1]).
/// </summary>
public class UnitPairsEnumerator : clojure.lang.AFunction {
    internal static Var ChunkRestVar;
    internal static Var ChunkFirstVar;
    internal static Var FirstVar;
    internal static Var ChunkVar;
    internal static Var RestVar;
    internal static Var ChunkedSeqPredVar;
    internal static Var ChunkAppendVar;
    internal static Var IntVar;
    internal static Var UncheckedIncVar;
    internal static Var ChunkConsVar;
    internal static Var SeqVar;
    internal static Var CountVar;
    internal static Var NotEqualVar;
    internal static Var ConsVar;
    internal static Var ChunkBufferVar;
    internal static Var LessThanVar;
    internal object Items;
    internal object boss;
    internal object Iterator;
    static UnitPairsEnumerator() {
        ChunkRestVar = RT.var("clojure.core", "chunk-rest");
        ChunkFirstVar = RT.var("clojure.core", "chunk-first");
        FirstVar = RT.var("clojure.core", "first");
        ChunkVar = RT.var("clojure.core", "chunk");
        RestVar = RT.var("clojure.core", "rest");
        ChunkedSeqPredVar = RT.var("clojure.core", "chunked-seq?");
        ChunkAppendVar = RT.var("clojure.core", "chunk-append");
        IntVar = RT.var("clojure.core", "int");
        UncheckedIncVar = RT.var("clojure.core", "unchecked-inc");
        ChunkConsVar = RT.var("clojure.core", "chunk-cons");
        SeqVar = RT.var("clojure.core", "seq");
        CountVar = RT.var("clojure.core", "count");
        NotEqualVar = RT.var("clojure.core", "not=");
        ConsVar = RT.var("clojure.core", "cons");
        ChunkBufferVar = RT.var("clojure.core", "chunk-buffer");
        LessThanVar = RT.var("clojure.core", "<");
    }
    public UnitPairsEnumerator() {
    }
    public override object invoke() {
        object remaining = Items;
        while (true) {
            ISeq seq = (ISeq) ((IFn) SeqVar.getRawRoot()).invoke(remaining);
            object result;
            if (seq == null) {
                result = null;
                return result;
            } else {
                ISeq current = seq;
                object chunked = ((IFn) ChunkedSeqPredVar.getRawRoot()).invoke(current);
                if (chunked is bool ? (bool) chunked : chunked != null) {
                    IChunk chunk = (IChunk) ((IFn) ChunkFirstVar.getRawRoot()).invoke(current);
                    int size = RT.count(chunk);
                    ChunkBuffer buffer = (ChunkBuffer) ((IFn) ChunkBufferVar.getRawRoot()).invoke(size);
                    int index = 0;
                    int done;
                    while (true) {
                        if (!(index < size)) {
                            done = 1;
                            break;
                        }
                        {
                            object item = ((Indexed) chunk).nth(index);
                            // Items not= to boss are kept. A boss missing from the items leaves
                            // every item paired.
                            object matches = ((IFn) NotEqualVar.getRawRoot()).invoke(item, boss);
                            if (!(matches is bool ? (bool) matches : matches != null)) {
                                index += 1;
                            } else {
                                ((IFn) ChunkAppendVar.getRawRoot()).invoke(buffer, RT.vector(new object[]{RT.vector(new object[]{boss, item}), 1L}));
                                index += 1;
                            }
                        }
                    }
                    // The built chunk goes before the lazy remainder from Iterator. For an empty
                    // chunk, chunk-cons returns the remainder alone.
                    result = done != 0 ? ((IFn) ChunkConsVar.getRawRoot()).invoke(((IFn) ChunkVar.getRawRoot()).invoke(buffer), ((IFn) Iterator).invoke(((IFn) ChunkRestVar.getRawRoot()).invoke(current))) : ((IFn) ChunkConsVar.getRawRoot()).invoke(((IFn) ChunkVar.getRawRoot()).invoke(buffer), null);
                    return result;
                } else {
                    {
                        object first = ((IFn) FirstVar.getRawRoot()).invoke(current);
                        object matches = ((IFn) NotEqualVar.getRawRoot()).invoke(first, boss);
                        if (matches is bool ? (bool) matches : matches != null) {
                            result = ((IFn) ConsVar.getRawRoot()).invoke(RT.vector(new object[]{RT.vector(new object[]{boss, first}), 1L}), ((IFn) Iterator).invoke(((IFn) RestVar.getRawRoot()).invoke(current)));
                            return result;
                        } else {
                            // A boss element is skipped by looping in place rather than building a
                            // lazy step for it.
                            remaining = (ISeq) ((IFn) RestVar.getRawRoot()).invoke(current);
                            continue;
                        }
                    }
                }
            }
        }
    }
    public override bool HasArity(int arity) {
        if (arity != 0) {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Lazy seq of [[boss item] 1] entries; boss must be set before the call.
/// </summary>
public class UnitPairsSeq : clojure.lang.AFunction, Function<LazySeq, object> {
    internal static Var ChunkRestVar;
    internal static Var ChunkFirstVar;
    internal static Var FirstVar;
    internal static Var ChunkVar;
    internal static Var RestVar;
    internal static Var ChunkedSeqPredVar;
    internal static Var ChunkAppendVar;
    internal static Var IntVar;
    internal static Var UncheckedIncVar;
    internal static Var ChunkConsVar;
    internal static Var SeqVar;
    internal static Var CountVar;
    internal static Var NotEqualVar;
    internal static Var ConsVar;
    internal static Var ChunkBufferVar;
    internal static Var LessThanVar;
    internal object boss;
    static UnitPairsSeq() {
        ChunkRestVar = RT.var("clojure.core", "chunk-rest");
        ChunkFirstVar = RT.var("clojure.core", "chunk-first");
        FirstVar = RT.var("clojure.core", "first");
        ChunkVar = RT.var("clojure.core", "chunk");
        RestVar = RT.var("clojure.core", "rest");
        ChunkedSeqPredVar = RT.var("clojure.core", "chunked-seq?");
        ChunkAppendVar = RT.var("clojure.core", "chunk-append");
        IntVar = RT.var("clojure.core", "int");
        UncheckedIncVar = RT.var("clojure.core", "unchecked-inc");
        ChunkConsVar = RT.var("clojure.core", "chunk-cons");
        SeqVar = RT.var("clojure.core", "seq");
        CountVar = RT.var("clojure.core", "count");
        NotEqualVar = RT.var("clojure.core", "not=");
        ConsVar = RT.var("clojure.core", "cons");
        ChunkBufferVar = RT.var("clojure.core", "chunk-buffer");
        LessThanVar = RT.var("clojure.core", "<");
    }
    public UnitPairsSeq() {
    }
    /// <summary>
    /// Builds a new UnitPairsEnumerator per call, with this instance as Iterator so that each lazy
    /// step continues through invokeTyped.
    /// </summary>
    public LazySeq invokeTyped(object items) {
        UnitPairsEnumerator enumerator = new UnitPairsEnumerator();
        enumerator.Items = items;
        enumerator.boss = boss;
        enumerator.Iterator = this;
        return new LazySeq((IFn) enumerator);
    }
    public override object invoke(object items) {
        return invokeTyped(items);
    }
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Gives multiplier 1 to every [boss position] pair, for the positions 0 to players-num − 1 other
/// than boss.
/// </summary>
public class NoRaiseMuls : clojure.lang.AFunction {
    internal static Var ChunkRestVar;
    internal static Var IntoVar;
    internal static Var ChunkFirstVar;
    internal static Var FirstVar;
    internal static Var ChunkVar;
    internal static Var RestVar;
    internal static Var ChunkedSeqPredVar;
    internal static Var ChunkAppendVar;
    internal static Var IntVar;
    internal static Var UncheckedIncVar;
    internal static Var ChunkConsVar;
    internal static Var SeqVar;
    internal static Var CountVar;
    internal static Var RangeVar;
    internal static Var NotEqualVar;
    internal static Var ConsVar;
    internal static Var ChunkBufferVar;
    internal static Var LessThanVar;
    static NoRaiseMuls() {
        ChunkRestVar = RT.var("clojure.core", "chunk-rest");
        IntoVar = RT.var("clojure.core", "into");
        ChunkFirstVar = RT.var("clojure.core", "chunk-first");
        FirstVar = RT.var("clojure.core", "first");
        ChunkVar = RT.var("clojure.core", "chunk");
        RestVar = RT.var("clojure.core", "rest");
        ChunkedSeqPredVar = RT.var("clojure.core", "chunked-seq?");
        ChunkAppendVar = RT.var("clojure.core", "chunk-append");
        IntVar = RT.var("clojure.core", "int");
        UncheckedIncVar = RT.var("clojure.core", "unchecked-inc");
        ChunkConsVar = RT.var("clojure.core", "chunk-cons");
        SeqVar = RT.var("clojure.core", "seq");
        CountVar = RT.var("clojure.core", "count");
        RangeVar = RT.var("clojure.core", "range");
        NotEqualVar = RT.var("clojure.core", "not=");
        ConsVar = RT.var("clojure.core", "cons");
        ChunkBufferVar = RT.var("clojure.core", "chunk-buffer");
        LessThanVar = RT.var("clojure.core", "<");
    }
    public NoRaiseMuls() {
    }
    /// <summary>
    /// E.g. boss 0 and playersNum 4 give {[0 1] 1, [0 2] 1, [0 3] 1}, and playersNum 0 gives {}.
    /// </summary>
    public override object invoke(object boss, object playersNum) {
        IFn into = (IFn) IntoVar.getRawRoot();
        PersistentArrayMap empty = PersistentArrayMap.EMPTY;
        UnitPairsSeq pairs = new UnitPairsSeq();
        pairs.boss = boss;
        IFn pairsFn = pairs;
        // into realises the whole lazy seq, so the returned map holds no pending work.
        return into.invoke(empty, ((IFn) pairsFn).invoke(((IFn) RangeVar.getRawRoot()).invoke(playersNum)));
    }
    public override bool HasArity(int arity) {
        if (arity != 2) {
            return false;
        }
        return true;
    }
}

namespace nornerio.eqw {
public static class core_expr_122 {
    public static void eval() {
        // Binds no-raise-muls and marks it :private in its metadata, along with its two-argument
        // arglist and doc.
        Var core1893Var;
        (core1893Var = RT.var("nornerio.eqw.core", "no-raise-muls")).bindRoot(new NoRaiseMuls());
        core1893Var.setMeta(((APersistentMap) RT.mapUniqueKeys(
            Keyword.intern(null, "private"), Constants.True, 
            Keyword.intern(null, "arglists"), PersistentList.create((IList) new object[]{
            RT.vector(new object[]{Symbol.intern(null, "boss"), Symbol.intern(null, "players-num")})
            }), 
            Keyword.intern(null, "doc"), "coop 模式下庄家未参与时的默认结果：所有对的倍数为 1。", 
            Keyword.intern(null, "source-span"), ((APersistentMap) RT.mapUniqueKeys(
            Keyword.intern(null, "start-line"), 1893, 
            Keyword.intern(null, "start-column"), 2, 
            Keyword.intern(null, "end-line"), 1899, 
            Keyword.intern(null, "end-column"), 28)), 
            Keyword.intern(null, "column"), 2, 
            Keyword.intern(null, "line"), 1893, 
            Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/core.cljc"
        )));
    }
}
public static class core_expr_123 {
    public static void eval() {
    }
}
}

/// <summary>
/// Tests whether Settings holds a positive number under a key.
/// </summary>
public class PositiveLookup : clojure.lang.AFunction, Function<bool, object> {
    /// <summary>
    /// Settings must be set before the call. A nil Settings makes every lookup fall back to the 0L
    /// default.
    /// </summary>
    internal object Settings;
    public PositiveLookup() {
    }
    public bool invokeTyped(object key) {
        // A missing key reads as 0L and so gives false. E.g. with Settings {:a 2 :b 0}, :a gives
        // true, while :b and :c give false.
        return Numbers.isPos(RT.get(this.Settings, key, 0L));
    }
    /// <summary>
    /// The untyped entry point boxes the result to the shared Constants.True or Constants.False.
    /// </summary>
    public override object invoke(object key) {
        return invokeTyped(key) ? Constants.True : Constants.False;
    }
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
