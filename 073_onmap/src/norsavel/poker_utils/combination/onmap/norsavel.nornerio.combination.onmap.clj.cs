/*
 * Keeps a persistent tally of how often each number has been added, stored two ways: each number
 * mapped to its count, and each count mapped to a sorted set of the numbers with that count.
 * OnmapDefault holds both maps and an adder function, and its methods read or update them without
 * mutation. Add returns a new instance, and update-occur moves the number from its old count
 * bucket to its new one. Each protocol method is reached through a trio of classes: a direct call
 * to OnmapDefault, a cache-backed dispatcher, and a factory that joins the two. SortedMapFactoryFn
 * builds the empty starting value, and the remaining classes handle namespace loading and
 * printing.
 */
#pragma warning disable 1591

using System.IO;
using clojure.lang;
using norsavel.poker_utils.combination.onmap;

public static class CombinationInitializer
{
	/// <summary>
	/// Runs the top-level forms in this fixed order, so forms that look up vars by name run after
	/// the forms that create those vars.
	/// </summary>
	public static void Initialize()
	{
		norsavel.poker_utils.combination_expr_0.eval();
		norsavel.poker_utils.combination.onmap_expr_0.eval();
		norsavel.poker_utils.combination.onmap_expr_1.eval();
		norsavel.poker_utils.combination.onmap_expr_2.eval();
		norsavel.poker_utils.combination.onmap_expr_3.eval();
		norsavel.poker_utils.combination.onmap_expr_4.eval();
		norsavel.poker_utils.combination.onmap_expr_5.eval();
		norsavel.poker_utils.combination.onmap_expr_6.eval();
		norsavel.poker_utils.combination.onmap_expr_7.eval();
		norsavel.poker_utils.combination.onmap_expr_8.eval();
		norsavel.poker_utils.combination.onmap_expr_9.eval();
		norsavel.poker_utils.combination.onmap_expr_10.eval();
		norsavel.poker_utils.combination.onmap_expr_11.eval();
		norsavel.poker_utils.combination.onmap_expr_12.eval();
		norsavel.poker_utils.combination.onmap_expr_13.eval();
		norsavel.poker_utils.combination.onmap_expr_14.eval();
		norsavel.poker_utils.combination.onmap_expr_15.eval();
		norsavel.poker_utils.combination.onmap_expr_16.eval();
		norsavel.poker_utils.combination.onmap_expr_17.eval();
	}
}

public class ReferExcludeEmptyFn : AFunction
{
	internal static Keyword ExcludeKeyword;
	internal static Var ReferVar;

	static ReferExcludeEmptyFn()
	{
		ExcludeKeyword = Keyword.intern((string)null, "exclude");
		ReferVar = RT.var("clojure.core", "refer");
	}

	public ReferExcludeEmptyFn()
	{
	}

	/// <summary>
	/// Performs a refer of clojure.core that leaves out the core empty function. It runs inside a
	/// fresh, empty thread-binding frame, and the finally block pops that frame even if refer
	/// throws, so a failure does not leave bindings unbalanced.
	/// </summary>
	public override object invoke()
	{
		Var.pushThreadBindings(PersistentArrayMap.EMPTY);
		try
		{
			return ((IFn)ReferVar.getRawRoot()).invoke(Symbol.intern((string)null, "clojure.core"), Keyword.intern((string)null, "exclude"), RT.vector(new object[] { Symbol.intern((string)null, "empty") }));
		}
		finally
		{
			Var.popThreadBindings();
		}
	}

	public override bool HasArity(int arity)
	{
		return arity == 0;
	}
}

public class RefOperations : AFunction
{
	internal static Var DerefVar;
	internal static Var CommuteVar;
	internal static Var ConjVar;

	static RefOperations()
	{
		DerefVar = RT.var("clojure.core", "deref");
		CommuteVar = RT.var("clojure.core", "commute");
		ConjVar = RT.var("clojure.core", "conj");
	}

	public RefOperations()
	{
	}

	/// <summary>
	/// Dereferencing the *loaded-libs* var yields its ref, and commute then conj's this namespace's
	/// symbol into the set held by that ref, which marks the namespace as loaded.
	/// </summary>
	public override object invoke()
	{
		return ((IFn)CommuteVar.getRawRoot()).invoke(((IFn)DerefVar.getRawRoot()).invoke(RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), Symbol.intern((string)null, "norsavel.poker-utils.combination.onmap"));
	}

	public override bool HasArity(int arity)
	{
		return arity == 0;
	}
}

/// <summary>
/// Direct implementation of the highest-number protocol method. It casts its argument to Onmap, so
/// any other type fails with a cast exception.
/// </summary>
public class HighestNumFn : AFunction, Magic.Function<object, Onmap>
{
	public HighestNumFn()
	{
	}

	public object invokeTyped(Onmap self)
	{
		return self._highest_num();
	}

	public override object invoke(object self)
	{
		return invokeTyped((Onmap)self);
	}

	public override bool HasArity(int arity)
	{
		return arity == 1;
	}
}

/// <summary>
/// Protocol dispatcher for the highest-number method; the factory fills in Target and the method
/// cache.
/// </summary>
public class HighestNumCachedFn : AFunction
{
	internal static Var CacheProtocolFnVar;
	internal IFn Target;

	static HighestNumCachedFn()
	{
		CacheProtocolFnVar = RT.var("clojure.core", "-cache-protocol-fn");
	}

	public HighestNumCachedFn()
	{
	}

	/// <summary>
	/// On a cache hit for self's runtime class, the cached function is called directly. On a miss,
	/// clojure.core/-cache-protocol-fn is given this dispatcher, self, the Onmap interface and
	/// Target, and the function it returns is invoked with the same arguments.
	/// </summary>
	public override object invoke(object self)
	{
		MethodImplCache cache = __methodImplCache;
		IFn cached = cache.fnFor(Util.classOf(self));
		return cached != null
			? cached.invoke(self)
			: ((IFn)((IFn)CacheProtocolFnVar.getRawRoot()).invoke(this, self, typeof(Onmap), Target)).invoke(self);
	}

	public override bool HasArity(int arity)
	{
		return arity == 1;
	}
}

/// <summary>
/// Joins a fresh direct implementation and a fresh dispatcher, and the same pattern repeats for
/// every protocol method below.
/// </summary>
public class HighestNumFnFactory : AFunction
{
	internal static Var CacheProtocolFnVar;

	static HighestNumFnFactory()
	{
		CacheProtocolFnVar = RT.var("clojure.core", "-cache-protocol-fn");
	}

	public HighestNumFnFactory()
	{
	}

	public AFunction invokeTyped(object cache)
	{
		IFn target = new HighestNumFn();
		HighestNumCachedFn cachedFn = new HighestNumCachedFn();
		cachedFn.Target = target;
		AFunction fn = cachedFn;
		// The cast requires the argument to be a MethodImplCache, so any other type throws before
		// a dispatcher is returned.
		fn.__methodImplCache = (MethodImplCache)cache;
		return fn;
	}

	public override object invoke(object cache)
	{
		return invokeTyped(cache);
	}

	public override bool HasArity(int arity)
	{
		return arity == 1;
	}
}

/// <summary>
/// Direct implementation of the add protocol method, which forwards to Onmap.Add.
/// </summary>
public class AddNumFn : AFunction, Magic.Function<object, Onmap, object>
{
	public AddNumFn()
	{
	}

	public object invokeTyped(Onmap self, object num)
	{
		return self.Add(num);
	}

	public override object invoke(object self, object num)
	{
		return invokeTyped((Onmap)self, num);
	}

	public override bool HasArity(int arity)
	{
		return arity == 2;
	}
}

/// <summary>
/// Two-argument dispatcher for add, with the same cache-then-fallback lookup as HighestNumCachedFn.
/// </summary>
public class AddNumCachedFn : AFunction
{
	internal static Var CacheProtocolFnVar;
	internal IFn Target;

	static AddNumCachedFn()
	{
		CacheProtocolFnVar = RT.var("clojure.core", "-cache-protocol-fn");
	}

	public AddNumCachedFn()
	{
	}

	public override object invoke(object self, object num)
	{
		MethodImplCache cache = __methodImplCache;
		IFn cached = cache.fnFor(Util.classOf(self));
		return cached != null
			? cached.invoke(self, num)
			: ((IFn)((IFn)CacheProtocolFnVar.getRawRoot()).invoke(this, self, typeof(Onmap), Target)).invoke(self, num);
	}

	public override bool HasArity(int arity)
	{
		return arity == 2;
	}
}

public class AddNumFnFactory : AFunction
{
	internal static Var CacheProtocolFnVar;

	static AddNumFnFactory()
	{
		CacheProtocolFnVar = RT.var("clojure.core", "-cache-protocol-fn");
	}

	public AddNumFnFactory()
	{
	}

	public AFunction invokeTyped(object cache)
	{
		IFn target = new AddNumFn();
		AddNumCachedFn cachedFn = new AddNumCachedFn();
		cachedFn.Target = target;
		AFunction fn = cachedFn;
		fn.__methodImplCache = (MethodImplCache)cache;
		return fn;
	}

	public override object invoke(object cache)
	{
		return invokeTyped(cache);
	}

	public override bool HasArity(int arity)
	{
		return arity == 1;
	}
}

/// <summary>
/// Direct implementation of the to-vector protocol method, which forwards to Onmap._to_vec.
/// </summary>
public class ToVecFn : AFunction, Magic.Function<object, Onmap>
{
	public ToVecFn()
	{
	}

	public object invokeTyped(Onmap self)
	{
		return self._to_vec();
	}

	public override object invoke(object self)
	{
		return invokeTyped((Onmap)self);
	}

	public override bool HasArity(int arity)
	{
		return arity == 1;
	}
}

public class ToVecCachedFn : AFunction
{
	internal static Var CacheProtocolFnVar;
	internal IFn Target;

	static ToVecCachedFn()
	{
		CacheProtocolFnVar = RT.var("clojure.core", "-cache-protocol-fn");
	}

	public ToVecCachedFn()
	{
	}

	public override object invoke(object self)
	{
		MethodImplCache cache = __methodImplCache;
		IFn cached = cache.fnFor(Util.classOf(self));
		return cached != null
			? cached.invoke(self)
			: ((IFn)((IFn)CacheProtocolFnVar.getRawRoot()).invoke(this, self, typeof(Onmap), Target)).invoke(self);
	}

	public override bool HasArity(int arity)
	{
		return arity == 1;
	}
}

public class ToVecFnFactory : AFunction
{
	internal static Var CacheProtocolFnVar;

	static ToVecFnFactory()
	{
		CacheProtocolFnVar = RT.var("clojure.core", "-cache-protocol-fn");
	}

	public ToVecFnFactory()
	{
	}

	public AFunction invokeTyped(object cache)
	{
		IFn target = new ToVecFn();
		ToVecCachedFn cachedFn = new ToVecCachedFn();
		cachedFn.Target = target;
		AFunction fn = cachedFn;
		fn.__methodImplCache = (MethodImplCache)cache;
		return fn;
	}

	public override object invoke(object cache)
	{
		return invokeTyped(cache);
	}

	public override bool HasArity(int arity)
	{
		return arity == 1;
	}
}

/// <summary>
/// Direct implementation of the remove protocol method, which forwards to Onmap._remove with the
/// number to take out.
/// </summary>
public class RemoveNumFn : AFunction, Magic.Function<object, Onmap, object>
{
	public RemoveNumFn()
	{
	}

	public object invokeTyped(Onmap self, object num)
	{
		return self._remove(num);
	}

	public override object invoke(object self, object num)
	{
		return invokeTyped((Onmap)self, num);
	}

	public override bool HasArity(int arity)
	{
		return arity == 2;
	}
}

public class RemoveNumCachedFn : AFunction
{
	internal static Var CacheProtocolFnVar;
	internal IFn Target;

	static RemoveNumCachedFn()
	{
		CacheProtocolFnVar = RT.var("clojure.core", "-cache-protocol-fn");
	}

	public RemoveNumCachedFn()
	{
	}

	public override object invoke(object self, object num)
	{
		MethodImplCache cache = __methodImplCache;
		IFn cached = cache.fnFor(Util.classOf(self));
		return cached != null
			? cached.invoke(self, num)
			: ((IFn)((IFn)CacheProtocolFnVar.getRawRoot()).invoke(this, self, typeof(Onmap), Target)).invoke(self, num);
	}

	public override bool HasArity(int arity)
	{
		return arity == 2;
	}
}

public class RemoveNumFnFactory : AFunction
{
	internal static Var CacheProtocolFnVar;

	static RemoveNumFnFactory()
	{
		CacheProtocolFnVar = RT.var("clojure.core", "-cache-protocol-fn");
	}

	public RemoveNumFnFactory()
	{
	}

	public AFunction invokeTyped(object cache)
	{
		IFn target = new RemoveNumFn();
		RemoveNumCachedFn cachedFn = new RemoveNumCachedFn();
		cachedFn.Target = target;
		AFunction fn = cachedFn;
		fn.__methodImplCache = (MethodImplCache)cache;
		return fn;
	}

	public override object invoke(object cache)
	{
		return invokeTyped(cache);
	}

	public override bool HasArity(int arity)
	{
		return arity == 1;
	}
}

/// <summary>
/// Direct implementation of the sorted protocol method, which passes a set and a number through to
/// Onmap._sorted.
/// </summary>
public class SortedFn : AFunction, Magic.Function<object, Onmap, object, object>
{
	public SortedFn()
	{
	}

	public object invokeTyped(Onmap self, object s, object num)
	{
		return self._sorted(s, num);
	}

	public override object invoke(object self, object s, object num)
	{
		return invokeTyped((Onmap)self, s, num);
	}

	public override bool HasArity(int arity)
	{
		return arity == 3;
	}
}

/// <summary>
/// Three-argument dispatcher; the arguments are passed through unchanged on both the hit and the
/// miss path.
/// </summary>
public class SortedCachedFn : AFunction
{
	internal static Var CacheProtocolFnVar;
	internal IFn Target;

	static SortedCachedFn()
	{
		CacheProtocolFnVar = RT.var("clojure.core", "-cache-protocol-fn");
	}

	public SortedCachedFn()
	{
	}

	public override object invoke(object self, object s, object num)
	{
		MethodImplCache cache = __methodImplCache;
		IFn cached = cache.fnFor(Util.classOf(self));
		return cached != null
			? cached.invoke(self, s, num)
			: ((IFn)((IFn)CacheProtocolFnVar.getRawRoot()).invoke(this, self, typeof(Onmap), Target)).invoke(self, s, num);
	}

	public override bool HasArity(int arity)
	{
		return arity == 3;
	}
}

public class SortedFnFactory : AFunction
{
	internal static Var CacheProtocolFnVar;

	static SortedFnFactory()
	{
		CacheProtocolFnVar = RT.var("clojure.core", "-cache-protocol-fn");
	}

	public SortedFnFactory()
	{
	}

	public AFunction invokeTyped(object cache)
	{
		IFn target = new SortedFn();
		SortedCachedFn cachedFn = new SortedCachedFn();
		cachedFn.Target = target;
		AFunction fn = cachedFn;
		fn.__methodImplCache = (MethodImplCache)cache;
		return fn;
	}

	public override object invoke(object cache)
	{
		return invokeTyped(cache);
	}

	public override bool HasArity(int arity)
	{
		return arity == 1;
	}
}

/// <summary>
/// Direct implementation of the occurrences protocol method, which returns the counts present.
/// </summary>
public class OccurrencesFn : AFunction, Magic.Function<object, Onmap>
{
	public OccurrencesFn()
	{
	}

	public object invokeTyped(Onmap self)
	{
		return self._occurrences();
	}

	public override object invoke(object self)
	{
		return invokeTyped((Onmap)self);
	}

	public override bool HasArity(int arity)
	{
		return arity == 1;
	}
}

public class OccurrencesCachedFn : AFunction
{
	internal static Var CacheProtocolFnVar;
	internal IFn Target;

	static OccurrencesCachedFn()
	{
		CacheProtocolFnVar = RT.var("clojure.core", "-cache-protocol-fn");
	}

	public OccurrencesCachedFn()
	{
	}

	public override object invoke(object self)
	{
		MethodImplCache cache = __methodImplCache;
		IFn cached = cache.fnFor(Util.classOf(self));
		return cached != null
			? cached.invoke(self)
			: ((IFn)((IFn)CacheProtocolFnVar.getRawRoot()).invoke(this, self, typeof(Onmap), Target)).invoke(self);
	}

	public override bool HasArity(int arity)
	{
		return arity == 1;
	}
}

public class OccurrencesFnFactory : AFunction
{
	internal static Var CacheProtocolFnVar;

	static OccurrencesFnFactory()
	{
		CacheProtocolFnVar = RT.var("clojure.core", "-cache-protocol-fn");
	}

	public OccurrencesFnFactory()
	{
	}

	public AFunction invokeTyped(object cache)
	{
		IFn target = new OccurrencesFn();
		OccurrencesCachedFn cachedFn = new OccurrencesCachedFn();
		cachedFn.Target = target;
		AFunction fn = cachedFn;
		fn.__methodImplCache = (MethodImplCache)cache;
		return fn;
	}

	public override object invoke(object cache)
	{
		return invokeTyped(cache);
	}

	public override bool HasArity(int arity)
	{
		return arity == 1;
	}
}

/// <summary>
/// Direct implementation of the nums-equal protocol method, which returns the numbers that have a
/// given count.
/// </summary>
public class NumsEqualFn : AFunction, Magic.Function<object, Onmap, object>
{
	public NumsEqualFn()
	{
	}

	public object invokeTyped(Onmap self, object n)
	{
		return self._nums_equal(n);
	}

	public override object invoke(object self, object n)
	{
		return invokeTyped((Onmap)self, n);
	}

	public override bool HasArity(int arity)
	{
		return arity == 2;
	}
}

public class NumsEqualCachedFn : AFunction
{
	internal static Var CacheProtocolFnVar;
	internal IFn Target;

	static NumsEqualCachedFn()
	{
		CacheProtocolFnVar = RT.var("clojure.core", "-cache-protocol-fn");
	}

	public NumsEqualCachedFn()
	{
	}

	public override object invoke(object self, object n)
	{
		MethodImplCache cache = __methodImplCache;
		IFn cached = cache.fnFor(Util.classOf(self));
		return cached != null
			? cached.invoke(self, n)
			: ((IFn)((IFn)CacheProtocolFnVar.getRawRoot()).invoke(this, self, typeof(Onmap), Target)).invoke(self, n);
	}

	public override bool HasArity(int arity)
	{
		return arity == 2;
	}
}

public class NumsEqualFnFactory : AFunction
{
	internal static Var CacheProtocolFnVar;

	static NumsEqualFnFactory()
	{
		CacheProtocolFnVar = RT.var("clojure.core", "-cache-protocol-fn");
	}

	public NumsEqualFnFactory()
	{
	}

	public AFunction invokeTyped(object cache)
	{
		IFn target = new NumsEqualFn();
		NumsEqualCachedFn cachedFn = new NumsEqualCachedFn();
		cachedFn.Target = target;
		AFunction fn = cachedFn;
		fn.__methodImplCache = (MethodImplCache)cache;
		return fn;
	}

	public override object invoke(object cache)
	{
		return invokeTyped(cache);
	}

	public override bool HasArity(int arity)
	{
		return arity == 1;
	}
}

/// <summary>
/// Moves a number between count buckets of a count-to-set map. The arguments are: the adder used to
/// grow a bucket, the map, the old count, the new count, and the number.
/// </summary>
public class UpdateOccurFn : AFunction
{
	internal static Var DisjVar;
	internal static Var UpdateVar;
	internal static Var AssocVar;
	internal static Var SeqVar;
	internal static Var DissocVar;

	static UpdateOccurFn()
	{
		DisjVar = RT.var("clojure.core", "disj");
		UpdateVar = RT.var("clojure.core", "update");
		AssocVar = RT.var("clojure.core", "assoc");
		SeqVar = RT.var("clojure.core", "seq");
		DissocVar = RT.var("clojure.core", "dissoc");
	}

	public UpdateOccurFn()
	{
	}

	public override object invoke(object adder, object m, object cur, object to, object num)
	{
		// Takes num out of the old bucket. When the old count has no bucket, as with count 0 on a
		// first add, disj of nil gives nil.
		object remaining = ((IFn)DisjVar.getRawRoot()).invoke(RT.get(m, cur), num);
		// An empty bucket is dissoc'ed rather than kept, so every count key in the map has at
		// least one number.
		object updated = ((IFn)SeqVar.getRawRoot()).invoke(remaining) != null
			? ((IFn)AssocVar.getRawRoot()).invoke(m, cur, remaining)
			: ((IFn)DissocVar.getRawRoot()).invoke(m, cur);
		// A new count of zero means the number leaves the map entirely. Otherwise the adder adds
		// num to the bucket for the new count, creating it if missing. Example: m={1 #{5 7}},
		// cur=1, to=2, num=5 gives {1 #{7}, 2 #{5}}.
		return Numbers.isZero(to) ? updated : ((IFn)UpdateVar.getRawRoot()).invoke(updated, to, adder, num);
	}

	public override bool HasArity(int arity)
	{
		return arity == 5;
	}
}

namespace norsavel.poker_utils.combination.onmap
{
	public partial class OnmapDefault : Onmap, IPersistentCollection, IHashEq, IType
	{
		/// <summary>
		/// The function passed to update-occur as the adder and used by _sorted and _nums_equal.
		/// SortedMapFactoryFn stores an fnil-wrapped conj here, not a comparator.
		/// </summary>
		public readonly object Comparer;
		/// <summary>
		/// Map from count to the set of numbers with that count. Only this map takes part in
		/// equality, hashing and printing.
		/// </summary>
		public readonly object NumsByCount;
		/// <summary>
		/// Map from each number to how many times it was added.
		/// </summary>
		public readonly object CountByNum;
		internal static Keyword KwNum;
		internal static Keyword KwStartLine;
		internal static Keyword KwSourceSpan;
		internal static Keyword KwOnmap;
		internal static Keyword KwFile;
		internal static Keyword KwEndColumn;
		internal static Keyword KwRettag;
		internal static Keyword KwColumn;
		internal static Keyword KwLine;
		internal static Keyword KwEndLine;
		internal static Keyword KwStartColumn;
		internal static Keyword KwArglists;
		internal static Keyword KwDoc;
		internal static Var NthVar;
		internal static Var UpdateOccurVar;
		internal static Var HashVar;
		internal static Var IncVar;
		internal static Var SecondVar;
		internal static Var ReduceVar;
		internal static Var ExInfoVar;
		internal static Var LastVar;
		internal static Var AssocVar;
		internal static Var DissocVar;
		internal static Var EqualsVar;
		internal static Var DecVar;
		internal static Var RepeatVar;
		internal static Var KeysVar;
		internal static Var MapcatVar;
		internal static Var InstanceOfVar;
		/// <summary>
		/// Thread-static, so each thread starts with null and builds its own call site on first use
		/// in equiv.
		/// </summary>
		[System.ThreadStatic]
		internal static Magic.CallSiteZeroArityMember EqualsCallSite;

		static OnmapDefault()
		{
			KwNum = Keyword.intern((string)null, "num");
			KwStartLine = Keyword.intern((string)null, "start-line");
			KwSourceSpan = Keyword.intern((string)null, "source-span");
			KwOnmap = Keyword.intern((string)null, "onmap");
			KwFile = Keyword.intern((string)null, "file");
			KwEndColumn = Keyword.intern((string)null, "end-column");
			KwRettag = Keyword.intern((string)null, "rettag");
			KwColumn = Keyword.intern((string)null, "column");
			KwLine = Keyword.intern((string)null, "line");
			KwEndLine = Keyword.intern((string)null, "end-line");
			KwStartColumn = Keyword.intern((string)null, "start-column");
			KwArglists = Keyword.intern((string)null, "arglists");
			KwDoc = Keyword.intern((string)null, "doc");
			NthVar = RT.var("clojure.core", "nth");
			UpdateOccurVar = RT.var("norsavel.poker-utils.combination.onmap", "update-occur");
			HashVar = RT.var("clojure.core", "hash");
			IncVar = RT.var("clojure.core", "inc");
			SecondVar = RT.var("clojure.core", "second");
			ReduceVar = RT.var("clojure.core", "reduce");
			ExInfoVar = RT.var("clojure.core", "ex-info");
			LastVar = RT.var("clojure.core", "last");
			AssocVar = RT.var("clojure.core", "assoc");
			DissocVar = RT.var("clojure.core", "dissoc");
			EqualsVar = RT.var("clojure.core", "=");
			DecVar = RT.var("clojure.core", "dec");
			RepeatVar = RT.var("clojure.core", "repeat");
			KeysVar = RT.var("clojure.core", "keys");
			MapcatVar = RT.var("clojure.core", "mapcat");
			InstanceOfVar = RT.var("clojure.core", "instance?");
		}

		public OnmapDefault(object comparer, object numsByCount, object countByNum)
		{
			Comparer = comparer;
			NumsByCount = numsByCount;
			CountByNum = countByNum;
		}

		/// <summary>
		/// Field names that Clojure tooling sees for this type, in constructor order: adder,
		/// count-to-set map, number-to-count map.
		/// </summary>
		public static IPersistentVector getBasis()
		{
			return RT.vector(new object[] { Symbol.intern((string)null, "f-conj"), Symbol.intern((string)null, "m"), Symbol.intern((string)null, "rm") });
		}

		/// <summary>
		/// The last entry of NumsByCount is the highest count. The last element of its set is the
		/// greatest number under the set's ordering. Example: {1 #{3 9}, 2 #{5 8}} gives 8. With an
		/// empty map, every step yields nil, so the result is nil.
		/// </summary>
		public object _highest_num()
		{
			IFn last = (IFn)LastVar.getRawRoot();
			return last.invoke(((IFn)SecondVar.getRawRoot()).invoke(last.invoke(NumsByCount)));
		}

		/// <summary>
		/// Returns the counts that currently have numbers, in the map's key order. An empty map
		/// gives nil.
		/// </summary>
		public object _occurrences()
		{
			return ((IFn)KeysVar.getRawRoot()).invoke(NumsByCount);
		}

		/// <summary>
		/// Returns a new instance; this instance is left unchanged.
		/// </summary>
		public object Add(object num)
		{
			// An unseen number starts at 0L, so its first add moves it from no bucket into bucket
			// 1.
			object previousCount = RT.get(CountByNum, num, 0L);
			object currentCount = ((IFn)IncVar.getRawRoot()).invoke(previousCount);
			object countByNum = ((IFn)AssocVar.getRawRoot()).invoke(CountByNum, num, currentCount);
			// Example: CountByNum {5 1} and NumsByCount {1 #{5}}, then Add(5): previous 1, current
			// 2, and NumsByCount becomes {2 #{5}} because bucket 1 empties and is dropped.
			object numsByCount = ((IFn)UpdateOccurVar.getRawRoot()).invoke(Comparer, NumsByCount, previousCount, currentCount, num);
			return new OnmapDefault(Comparer, numsByCount, countByNum);
		}

		/// <summary>
		/// Calls the stored adder with s and num. With the factory's adder, this conj's num into s,
		/// or into a new sorted set when s is nil.
		/// </summary>
		public object _sorted(object s, object num)
		{
			return ((IFn)Comparer).invoke(s, num);
		}

		/// <summary>
		/// Two values are equal when the other is an OnmapDefault whose NumsByCount equals this
		/// one's under clojure.core/=. The adders and CountByNum are not compared.
		/// </summary>
		public bool equiv(object other)
		{
			bool isOnmap = other is OnmapDefault;
			object result;
			if (!isOnmap)
			{
				result = Magic.Constants.False;
			}
			else
			{
				IFn equals = (IFn)EqualsVar.getRawRoot();
				if (EqualsCallSite == null)
				{
					EqualsCallSite = new Magic.CallSiteZeroArityMember("NumsByCount");
				}
				result = equals.invoke(NumsByCount, EqualsCallSite.Invoke(other));
			}
			// A boolean result is returned as is, and any other result counts as true unless it is
			// null.
			return result is bool ? (bool)result : result != null;
		}

		/// <summary>
		/// Hashes only NumsByCount, which keeps hashing in step with equiv.
		/// </summary>
		public int hasheq()
		{
			return RT.intCast(((IFn)HashVar.getRawRoot()).invoke(NumsByCount));
		}

		/// <summary>
		/// Folds the set of numbers with count n through the adder, starting from nil. With the
		/// factory's adder, this rebuilds that set as a new sorted set. If no number has count n,
		/// reduce over nil returns the nil start value.
		/// </summary>
		public object _nums_equal(object n)
		{
			return ((IFn)ReduceVar.getRawRoot()).invoke(Comparer, null, RT.get(NumsByCount, n));
		}
	}
}

/// <summary>
/// Expands one pair into repeated values.
/// </summary>
public class RepeatPairFn : AFunction
{
	internal static Var NthVar;
	internal static Var RepeatVar;

	static RepeatPairFn()
	{
		NthVar = RT.var("clojure.core", "nth");
		RepeatVar = RT.var("clojure.core", "repeat");
	}

	public RepeatPairFn()
	{
	}

	public override object invoke(object pair)
	{
		object n = ((IFn)NthVar.getRawRoot()).invoke(pair, 0L, null);
		object s = ((IFn)NthVar.getRawRoot()).invoke(pair, 1L, null);
		// The pair's second element is the repeat count and its first element is the value
		// repeated, so [5 2] gives (5 5).
		return ((IFn)RepeatVar.getRawRoot()).invoke(s, n);
	}

	public override bool HasArity(int arity)
	{
		return arity == 1;
	}
}

public class MakeOnmapFn : AFunction, Magic.Function<OnmapDefault, object, object, object>
{
	public MakeOnmapFn()
	{
	}

	/// <summary>
	/// Stores the three values as given, unchecked, in the order adder, count-to-set map,
	/// number-to-count map.
	/// </summary>
	public OnmapDefault invokeTyped(object comparer, object m, object rm)
	{
		return new OnmapDefault(comparer, m, rm);
	}

	public override object invoke(object comparer, object m, object rm)
	{
		return invokeTyped(comparer, m, rm);
	}

	public override bool HasArity(int arity)
	{
		return arity == 3;
	}
}

/// <summary>
/// Printer for OnmapDefault values.
/// </summary>
public class PrintOnmapFn : AFunction
{
	internal static Var StrVar;

	static PrintOnmapFn()
	{
		StrVar = RT.var("clojure.core", "str");
	}

	public PrintOnmapFn()
	{
	}

	public void invokeTyped(OnmapDefault x, TextWriter wtr)
	{
		// Writes the tag followed by the string form of NumsByCount only. The adder and CountByNum
		// do not appear in the output.
		wtr.Write((string)((IFn)StrVar.getRawRoot()).invoke("#OnmapDefault", x.NumsByCount));
	}

	public override object invoke(object x, object wtr)
	{
		invokeTyped((OnmapDefault)x, (TextWriter)wtr);
		return null;
	}

	public override bool HasArity(int arity)
	{
		return arity == 2;
	}
}

namespace norsavel.poker_utils.combination
{
	/// <summary>
	/// Installs PrintOnmapFn as the print-method for OnmapDefault, so printing such a value goes
	/// through the writer above.
	/// </summary>
	public static class onmap_expr_3
	{
		public static void eval()
		{
			((MultiFn)RT.var("clojure.core", "print-method").getRawRoot()).addMethod(typeof(OnmapDefault), new PrintOnmapFn());
		}
	}
}

/// <summary>
/// Builds an empty OnmapDefault whose buckets are sorted sets ordered by the given comparator.
/// </summary>
public class SortedMapFactoryFn : AFunction, Magic.Function<OnmapDefault, object>
{
	internal static Var SortedMapVar;
	internal static Var SortedSetByVar;
	internal static Var FnilVar;
	internal static Var ConjVar;
	internal static Var CompareVar;

	static SortedMapFactoryFn()
	{
		SortedMapVar = RT.var("clojure.core", "sorted-map");
		SortedSetByVar = RT.var("clojure.core", "sorted-set-by");
		FnilVar = RT.var("clojure.core", "fnil");
		ConjVar = RT.var("clojure.core", "conj");
		CompareVar = RT.var("clojure.core", "compare");
	}

	public SortedMapFactoryFn()
	{
	}

	/// <summary>
	/// With no comparator, this falls back to clojure.core/compare through the one-argument path.
	/// </summary>
	public override object invoke()
	{
		return ((IFn)this).invoke(CompareVar.getRawRoot());
	}

	public OnmapDefault invokeTyped(object comparator)
	{
		// fnil makes conj on a missing bucket start from an empty sorted-set-by, so the first
		// number added at a count creates a set already ordered by the comparator.
		object fConj = ((IFn)FnilVar.getRawRoot()).invoke(ConjVar.getRawRoot(), ((IFn)SortedSetByVar.getRawRoot()).invoke(comparator));
		// Counts are keys of a default-ordered sorted-map, so last and keys in OnmapDefault see
		// them in ascending order. The number-to-count map starts as an empty array map.
		return new OnmapDefault(fConj, ((IFn)SortedMapVar.getRawRoot()).invoke(), PersistentArrayMap.EMPTY);
	}

	public override object invoke(object comparator)
	{
		return invokeTyped(comparator);
	}

	public override bool HasArity(int arity)
	{
		return arity == 0 || arity == 1;
	}
}
