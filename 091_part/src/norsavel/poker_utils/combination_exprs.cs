/*
 * Loads norsavel.poker-utils.combination at runtime. The ns step switches to the namespace, refers
 * clojure.core, requires the onmap and rank namespaces under the aliases om and rank, and records
 * the lib in *loaded-libs*. Each row of the Defs table then binds one var to its fn and sets its
 * arglists. The fns share no state: they reach the rank and onmap fns, and one another, through
 * vars read with getRawRoot at call time, so the requires must have run before any of them is
 * called.
 */
using clojure.lang;

/// <summary>
/// Runs the forms of norsavel.poker-utils.combination in order: the ns form, then the defs.
/// </summary>
public static class PokerCombinationBootstrap
{
    /// <summary>
    /// The ns step has to come first. in-ns makes the namespace the current one, so the refer and
    /// the require land in it. The loop then binds every row of Defs, from the first to the last.
    /// </summary>
    public static void Initialize()
    {
        norsavel.big_two.combination_expr_1.eval();
        for (int i = 0; i < norsavel.poker_utils.combination_expr.Defs.Length; i++)
            norsavel.poker_utils.combination_expr.eval(i);
    }
}

/// <summary>
/// Refers clojure.core and requires the onmap and rank namespaces.
/// </summary>
public class RequirePokerCombinationDeps : AFunction
{
    internal static Var ReferVar = RT.var("clojure.core", "refer");
    internal static Var RequireVar = RT.var("clojure.core", "require");
    public override object invoke()
    {
        // The empty frame pushed here is popped in finally, so the thread's binding stack is left
        // as it was found even when require throws.
        Var.pushThreadBindings(PersistentArrayMap.EMPTY);
        try
        {
            ((IFn)ReferVar.getRawRoot()).invoke(Symbol.intern(null, "clojure.core"));
            // Each lib is loaded if it is not loaded yet and given its alias in the current
            // namespace, so om/ and rank/ names resolve. The value returned is whatever require
            // returns.
            return ((IFn)RequireVar.getRawRoot()).invoke(RT.vector(Symbol.intern(null, "norsavel.poker-utils.combination.onmap"), Keyword.intern(null, "as"), Symbol.intern(null, "om")), RT.vector(Symbol.intern(null, "norsavel.poker-utils.combination.rank"), Keyword.intern(null, "as"), Symbol.intern(null, "rank")));
        }
        finally
        {
            Var.popThreadBindings();
        }
    }
    public override bool HasArity(int arity) { return arity == 0; }
}

public class RegisterPokerCombinationLib : AFunction
{
    public override object invoke()
    {
        // *loaded-libs* is a var that holds a ref. deref gives the ref, and commute with conj adds
        // this lib's symbol to its set, which needs the transaction that runInTransaction
        // supplies. Once the lib is recorded, a later require of the namespace finds it loaded and
        // does not load it again.
        return ((IFn)RT.var("clojure.core", "commute").getRawRoot()).invoke(((IFn)RT.var("clojure.core", "deref").getRawRoot()).invoke(RT.var("clojure.core", "*loaded-libs*")), RT.var("clojure.core", "conj").getRawRoot(), Symbol.intern(null, "norsavel.poker-utils.combination"));
    }
    public override bool HasArity(int arity) { return arity == 0; }
}

/// <summary>
/// Two suits by their poker rank.
/// </summary>
public class SuitRankCompare : AFunction
{
    internal static Var CompareRankVar = RT.var("norsavel.poker-utils.combination.rank", "compare");
    internal static Var SuitMapPokerVar = RT.var("norsavel.poker-utils.combination.rank", "suit-map-poker");
    public override object invoke(object suit1, object suit2)
    {
        // The suits themselves are what rank/compare looks up, and suit-map-poker is read from its
        // var on every call.
        return ((IFn)CompareRankVar.getRawRoot()).invoke(suit1, suit2, SuitMapPokerVar.getRawRoot());
    }
    public override bool HasArity(int arity) { return arity == 2; }
}

/// <summary>
/// Two cards by the poker rank of their nums, num-map-poker unless a rank map is given.
/// </summary>
public class CompareCardsNumFn : AFunction
{
    internal static Keyword NumKey = Keyword.intern(null, "num");
    internal static Var CompareRankVar = RT.var("norsavel.poker-utils.combination.rank", "compare");
    internal static Var NumMapPokerVar = RT.var("norsavel.poker-utils.combination.rank", "num-map-poker");
    public override object invoke(object card1, object card2)
    {
        // The default map is read from the var at each call, so a new root bound to num-map-poker
        // changes the default for later calls.
        return invoke(card1, card2, NumMapPokerVar.getRawRoot());
    }
    public override object invoke(object card1, object card2, object rankMap)
    {
        // The :num keyword acts as the lookup fn, so a card with no :num hands nil to
        // rank/compare.
        return ((IFn)CompareRankVar.getRawRoot()).invoke(NumKey.invoke(card1), NumKey.invoke(card2), rankMap);
    }
    public override bool HasArity(int arity) { return arity == 2 || arity == 3; }
}

/// <summary>
/// Whether all the cards have one suit.
/// </summary>
public class SameSuitFn : AFunction
{
    internal static Keyword SuitKey = Keyword.intern(null, "suit");
    public override object invoke(object cards)
    {
        // map :suit gives each card's suit, or nil when it has none, and apply = compares them
        // all. For example, suits :h :h :h give true and :h :s :h give false. A single card gives
        // true. With no cards, = would get no arguments, which it does not accept, so cards must
        // hold at least one card.
        return ((IFn)RT.var("clojure.core", "apply").getRawRoot()).invoke(RT.var("clojure.core", "=").getRawRoot(), ((IFn)RT.var("clojure.core", "map").getRawRoot()).invoke(SuitKey, cards));
    }
    public override bool HasArity(int arity) { return arity == 1; }
}

/// <summary>
/// The onmap of some nums; with a compare, the nums of each count sort by it.
/// </summary>
public class OnmapOfFn : AFunction
{
    internal static Var EmptyVar = RT.var("norsavel.poker-utils.combination.onmap", "empty");
    internal static Var AddVar = RT.var("norsavel.poker-utils.combination.onmap", "-add");
    public override object invoke(object nums)
    {
        // Each num is folded in with om/-add, starting from an empty onmap, so an empty or nil
        // nums gives just the empty onmap.
        return ((IFn)RT.var("clojure.core", "reduce").getRawRoot()).invoke(AddVar.getRawRoot(), ((IFn)EmptyVar.getRawRoot()).invoke(), nums);
    }
    public override object invoke(object nums, object compare)
    {
        // This is the same fold, except that the starting onmap comes from (om/empty compare),
        // which receives the comparator.
        return ((IFn)RT.var("clojure.core", "reduce").getRawRoot()).invoke(AddVar.getRawRoot(), ((IFn)EmptyVar.getRawRoot()).invoke(compare), nums);
    }
    public override bool HasArity(int arity) { return arity == 1 || arity == 2; }
}

/// <summary>
/// The onmap of the cards' nums.
/// </summary>
public class CardsToOnmapFn : AFunction
{
    internal static Keyword NumKey = Keyword.intern(null, "num");
    internal static Var OnmapOfVar = RT.var("norsavel.poker-utils.combination", "onmap-of");
    public override object invoke(object cards)
    {
        // This goes through the onmap-of var's one-arg form, so no comparator is passed. Each
        // card's num is taken with :num, and a card without one yields nil.
        return ((IFn)OnmapOfVar.getRawRoot()).invoke(((IFn)RT.var("clojure.core", "map").getRawRoot()).invoke(NumKey, cards));
    }
    public override bool HasArity(int arity) { return arity == 1; }
}

/// <summary>
/// Back from onmaps to cards: for each onmap, every choice of cards holding its nums as often as it
/// does, each choice a vector of cards.
/// </summary>
public class OnmapsToCardsFn : AFunction
{
    internal static Var ToVecVar = RT.var("norsavel.poker-utils.combination.onmap", "-to-vec");
    internal static Var VecAnyNVar = RT.var("norsavel.poker-utils.combination.onmap", "vec-any-n");
    public override object invoke(object oms, object cards)
    {
        // byNum is built by folding TallyNumOfCard over the cards, starting from an empty map.
        // Below, it is looked up by num and the value found is turned into a vector of cards.
        object byNum = ((IFn)RT.var("clojure.core", "reduce").getRawRoot()).invoke(new TallyNumOfCard(), PersistentArrayMap.EMPTY, cards);
        IFn frequencies = (IFn)RT.var("clojure.core", "frequencies").getRawRoot();
        IPersistentVector all = PersistentVector.EMPTY;
        for (ISeq s = RT.seq(oms); s != null; s = s.next())
        {
            // choices starts as a vector holding one empty vector, so the first num's picks extend
            // a single empty choice. An onmap with no nums leaves it unchanged and adds one empty
            // vector to the result.
            IPersistentVector choices = (IPersistentVector)RT.vector(PersistentVector.EMPTY);
            // frequencies counts how often each num appears in the onmap's vector; for example,
            // nums 5 5 9 give {5 2, 9 1}. Each entry then asks for entry.val cards of that num.
            for (ISeq e = RT.seq(frequencies.invoke(((IFn)ToVecVar.getRawRoot()).invoke(s.first()))); e != null; e = e.next())
            {
                IMapEntry entry = (IMapEntry)e.first();
                IPersistentVector next = PersistentVector.EMPTY;
                // When byNum has no entry for the num, RT.get gives nil and vec of nil is an empty
                // vector, so vec-any-n works on no cards.
                object picks = ((IFn)VecAnyNVar.getRawRoot()).invoke(((IFn)RT.var("clojure.core", "vec").getRawRoot()).invoke(RT.get(byNum, entry.key())), entry.val());
                // Every choice so far is joined with every pick, so the count multiplies. For
                // example, if 5 5 9 is asked for and vec-any-n gives three picks of two 5s and two
                // picks of one 9, the choices become three and then six. If some num has no picks,
                // next stays empty and that onmap adds nothing.
                for (ISeq c = RT.seq(choices); c != null; c = c.next())
                    for (ISeq p = RT.seq(picks); p != null; p = p.next())
                        next = next.cons(((IFn)RT.var("clojure.core", "into").getRawRoot()).invoke(c.first(), p.first()));
                choices = next;
            }
            // cons on a vector appends, so the result lists each onmap's choices in the order of
            // oms.
            for (ISeq c = RT.seq(choices); c != null; c = c.next())
                all = all.cons(c.first());
        }
        // RT.seq of an empty vector is null, so when oms is empty or no onmap yields a choice, the
        // result is nil rather than an empty list.
        return RT.seq(all);
    }
    public override bool HasArity(int arity) { return arity == 2; }
}

namespace norsavel.big_two
{
    /// <summary>
    /// (ns norsavel.poker-utils.combination (:require [...onmap :as om] [...rank :as rank])): first
    /// required by norsavel.big-two.combination, hence the class name.
    /// </summary>
    public static class combination_expr_1
    {
        public static void eval()
        {
            ((IFn)RT.var("clojure.core", "in-ns").getRawRoot()).invoke(Symbol.intern(null, "norsavel.poker-utils.combination"));
            ((IFn)new RequirePokerCombinationDeps()).invoke();
            // The commute inside RegisterPokerCombinationLib needs a running transaction, which
            // runInTransaction provides.
            LockingTransaction.runInTransaction(new RegisterPokerCombinationLib());
        }
    }
}

namespace norsavel.poker_utils
{
    /// <summary>
    /// The namespace's defs, in source order: each binds its var to the fn and sets its arglists.
    /// </summary>
    public static class combination_expr
    {
        /// <summary>
        /// Each row holds the var name, the fn bound to it, then one space-separated string per
        /// arglist, in order; compare-cards-num, for example, has two arglists. The fn objects are
        /// made once, when the class is initialized, and the same instance stays bound.
        /// </summary>
        internal static readonly object[][] Defs = {
            new object[] {"compare-cards-num", new CompareCardsNumFn(), "card1 card2", "card1 card2 rank-map"},
            new object[] {"compare-cards-suit", new CompareBySuit(), "card1 card2", "card1 card2 compare"},
            new object[] {"compare-poker-cards", new CompareCardsByNumThenSuit(), "card1 card2"},
            new object[] {"same-suit?", new SameSuitFn(), "cards"},
            new object[] {"onmap-of", new OnmapOfFn(), "nums", "nums compare"},
            new object[] {"cards->onmap", new CardsToOnmapFn(), "cards"},
            new object[] {"onmaps->cards", new OnmapsToCardsFn(), "oms cards"},
            new object[] {"invoke-onmaps", new TransformCardsOnmaps(), "f cards"},
            new object[] {"simples", new CardGroupReducer(), "n cards"},
            new object[] {"two-pairs", new TwoTwoOneCandidates(), "cards"},
            new object[] {"three-of-a-kind", new ThreeTwoCandidates(), "cards"},
            new object[] {"straights-n", new SortRankGroups(), "n cards a-low?"},
            new object[] {"straights", new FiveCardStraights(), "cards", "cards a-low?"},
            new object[] {"flushes", new ReverseSuitGroups(), "cards"},
            new object[] {"full-houses", new TripleAndPairCards(), "cards"},
            new object[] {"four-of-a-kind", new FourOfAKindCards(), "cards"},
            new object[] {"straight-flushes", new SameSuitStraights(), "cards", "cards a-low?"}
        };

        public static void eval(int i)
        {
            object[] def = Defs[i];
            // Everything after the name and the fn is an arglist string, so a row with one string
            // gives one arglist, and every row needs at least its name and its fn.
            object[] arglists = new object[def.Length - 2];
            for (int k = 2; k < def.Length; k++)
            {
                // Splitting on single spaces turns "card1 card2 rank-map" into three names, which
                // are interned as symbols and collected into [card1 card2 rank-map].
                string[] names = ((string)def[k]).Split(' ');
                object[] syms = new object[names.Length];
                for (int j = 0; j < names.Length; j++)
                    syms[j] = Symbol.intern(null, names[j]);
                arglists[k - 2] = RT.vector(syms);
            }
            // RT.var interns the var in norsavel.poker-utils.combination when it does not exist,
            // so binding does not depend on the name having been referred to before.
            Var v = RT.var("norsavel.poker-utils.combination", (string)def[0]);
            v.bindRoot(def[1]);
            // The metadata is a map holding only :arglists, a list of the vectors built above in
            // row order. A second eval of the same row binds the same fn instance and an equal
            // map.
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(arglists)));
        }
    }
}
