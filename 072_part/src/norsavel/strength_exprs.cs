using clojure.lang;

/// <summary>
/// A combination type's strength: perc-min of the type plus the score its ranking card earns in
/// the type's range.
/// </summary>
public class TypeStrengthFn : AFunction {
	internal static Var PercMinVar = RT.var("norsavel.big-two.combination.strength", "perc-min");
	internal object TypeName;

	public override object invoke(object t) {
		return ((IFn)RT.var("clojure.core", "+").getRawRoot()).invoke(((IFn)PercMinVar.getRawRoot()).invoke(TypeName), t);
	}

	public override bool HasArity(int arity) {
		return arity == 1;
	}
}

namespace norsavel.big_two.combination {
	/// <summary>
	/// (ns norsavel.big-two.combination.strength): first required by
	/// norsavel.big-two.combination.type, hence the class name.
	/// </summary>
	public static class type_expr_0 {
		public static void eval() {
			((IFn)RT.var("clojure.core", "in-ns").getRawRoot()).invoke(Symbol.intern(null, "norsavel.big-two.combination.strength"));
			((IFn)new ReferCoreFn()).invoke();
			LockingTransaction.runInTransaction(new CoreVarHolder());
		}
	}

	/// <summary>
	/// (def percentile-ranges [...]): each type's share of 0 to 100, weakest type lowest.
	/// </summary>
	public static class strength_expr_0 {
		public static void eval() {
			RT.var("norsavel.big-two.combination.strength", "percentile-ranges").bindRoot(RT.vector(RT.map(Keyword.intern(null, "name"), Keyword.intern(null, "single"), Keyword.intern(null, "min"), 0L, Keyword.intern(null, "max"), 20L), RT.map(Keyword.intern(null, "name"), Keyword.intern(null, "pair"), Keyword.intern(null, "min"), 20L, Keyword.intern(null, "max"), 40L), RT.map(Keyword.intern(null, "name"), Keyword.intern(null, "triple"), Keyword.intern(null, "min"), 40L, Keyword.intern(null, "max"), 55L), RT.map(Keyword.intern(null, "name"), Keyword.intern(null, "straight"), Keyword.intern(null, "min"), 55L, Keyword.intern(null, "max"), 65L), RT.map(Keyword.intern(null, "name"), Keyword.intern(null, "flush"), Keyword.intern(null, "min"), 65L, Keyword.intern(null, "max"), 75L), RT.map(Keyword.intern(null, "name"), Keyword.intern(null, "full-house"), Keyword.intern(null, "min"), 75L, Keyword.intern(null, "max"), 85L), RT.map(Keyword.intern(null, "name"), Keyword.intern(null, "four-of-a-kind"), Keyword.intern(null, "min"), 85L, Keyword.intern(null, "max"), 93L), RT.map(Keyword.intern(null, "name"), Keyword.intern(null, "straight-flush"), Keyword.intern(null, "min"), 93L, Keyword.intern(null, "max"), 100L)));
		}
	}

	/// <summary>
	/// (def percentile-name-range (reduce ... {} percentile-ranges)): the ranges by type name.
	/// </summary>
	public static class strength_expr_1 {
		public static void eval() {
			RT.var("norsavel.big-two.combination.strength", "percentile-name-range").bindRoot(((IFn)RT.var("clojure.core", "reduce").getRawRoot()).invoke(new AssocNameFn(), PersistentArrayMap.EMPTY, RT.var("norsavel.big-two.combination.strength", "percentile-ranges").getRawRoot()));
		}
	}

	/// <summary>
	/// (defn perc-min [type-name])
	/// </summary>
	public static class strength_expr_2 {
		public static void eval() {
			Var v = RT.var("norsavel.big-two.combination.strength", "perc-min");
			v.bindRoot(new MinPercentileFn());
			v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] {RT.vector(Symbol.intern(null, "type-name"))})));
		}
	}

	/// <summary>
	/// (defn perc-max [type-name])
	/// </summary>
	public static class strength_expr_3 {
		public static void eval() {
			Var v = RT.var("norsavel.big-two.combination.strength", "perc-max");
			v.bindRoot(new MaxPercentileFn());
			v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] {RT.vector(Symbol.intern(null, "type-name"))})));
		}
	}

	/// <summary>
	/// (defn perc-range [type-name]): the width of the type's range.
	/// </summary>
	public static class strength_expr_4 {
		public static void eval() {
			Var v = RT.var("norsavel.big-two.combination.strength", "perc-range");
			v.bindRoot(new PercentileRangeFn());
			v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] {RT.vector(Symbol.intern(null, "type-name"))})));
		}
	}

	/// <summary>
	/// (defn card-strength [num-map suit-map type-name card]): the card's place in the type's range.
	/// </summary>
	public static class strength_expr_5 {
		public static void eval() {
			Var v = RT.var("norsavel.big-two.combination.strength", "card-strength");
			v.bindRoot(new WeightedCardScoreFn());
			v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] {RT.vector(Symbol.intern(null, "num-map"), Symbol.intern(null, "suit-map"), Symbol.intern(null, "type-name"), Symbol.intern(null, "card"))})));
		}
	}

	/// <summary>
	/// (defn single-strength [t])
	/// </summary>
	public static class strength_expr_6 {
		public static void eval() {
			Var v = RT.var("norsavel.big-two.combination.strength", "single-strength");
			v.bindRoot(new TypeStrengthFn() { TypeName = Keyword.intern(null, "single") });
			v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] {RT.vector(Symbol.intern(null, "t"))})));
		}
	}

	/// <summary>
	/// (defn pair-strength [t])
	/// </summary>
	public static class strength_expr_7 {
		public static void eval() {
			Var v = RT.var("norsavel.big-two.combination.strength", "pair-strength");
			v.bindRoot(new TypeStrengthFn() { TypeName = Keyword.intern(null, "pair") });
			v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] {RT.vector(Symbol.intern(null, "t"))})));
		}
	}

	/// <summary>
	/// (defn triple-strength [t])
	/// </summary>
	public static class strength_expr_8 {
		public static void eval() {
			Var v = RT.var("norsavel.big-two.combination.strength", "triple-strength");
			v.bindRoot(new TypeStrengthFn() { TypeName = Keyword.intern(null, "triple") });
			v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] {RT.vector(Symbol.intern(null, "t"))})));
		}
	}

	/// <summary>
	/// (defn straight-strength [t])
	/// </summary>
	public static class strength_expr_9 {
		public static void eval() {
			Var v = RT.var("norsavel.big-two.combination.strength", "straight-strength");
			v.bindRoot(new TypeStrengthFn() { TypeName = Keyword.intern(null, "straight") });
			v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] {RT.vector(Symbol.intern(null, "t"))})));
		}
	}

	/// <summary>
	/// (defn flush-strength [t])
	/// </summary>
	public static class strength_expr_10 {
		public static void eval() {
			Var v = RT.var("norsavel.big-two.combination.strength", "flush-strength");
			v.bindRoot(new FlushStrengthFn());
			v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] {RT.vector(Symbol.intern(null, "t"))})));
		}
	}

	/// <summary>
	/// (defn full-house-strength [t])
	/// </summary>
	public static class strength_expr_11 {
		public static void eval() {
			Var v = RT.var("norsavel.big-two.combination.strength", "full-house-strength");
			v.bindRoot(new FullHouseStrengthFn());
			v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] {RT.vector(Symbol.intern(null, "t"))})));
		}
	}

	/// <summary>
	/// (defn four-of-a-kind-strength [t])
	/// </summary>
	public static class strength_expr_12 {
		public static void eval() {
			Var v = RT.var("norsavel.big-two.combination.strength", "four-of-a-kind-strength");
			v.bindRoot(new FourOfAKindStrengthFn());
			v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] {RT.vector(Symbol.intern(null, "t"))})));
		}
	}

	/// <summary>
	/// (defn straight-flush-strength [t])
	/// </summary>
	public static class strength_expr_13 {
		public static void eval() {
			Var v = RT.var("norsavel.big-two.combination.strength", "straight-flush-strength");
			v.bindRoot(new StraightFlushStrengthFn());
			v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] {RT.vector(Symbol.intern(null, "t"))})));
		}
	}

	/// <summary>
	/// A top-level form whose var no caller names: taken as a no-op form such as (comment ...).
	/// </summary>
	public static class strength_expr_14 {
		public static void eval() {
		}
	}

	/// <summary>
	/// A top-level form whose var no caller names: taken as a no-op form such as (comment ...).
	/// </summary>
	public static class strength_expr_15 {
		public static void eval() {
		}
	}

	/// <summary>
	/// A top-level form whose var no caller names: taken as a no-op form such as (comment ...).
	/// </summary>
	public static class strength_expr_16 {
		public static void eval() {
		}
	}

	/// <summary>
	/// A top-level form whose var no caller names: taken as a no-op form such as (comment ...).
	/// </summary>
	public static class strength_expr_17 {
		public static void eval() {
		}
	}

	/// <summary>
	/// A top-level form whose var no caller names: taken as a no-op form such as (comment ...).
	/// </summary>
	public static class strength_expr_18 {
		public static void eval() {
		}
	}

	/// <summary>
	/// A top-level form whose var no caller names: taken as a no-op form such as (comment ...).
	/// </summary>
	public static class strength_expr_19 {
		public static void eval() {
		}
	}
}
