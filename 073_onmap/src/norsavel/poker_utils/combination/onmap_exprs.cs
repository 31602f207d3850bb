using System.Collections.Generic;
using clojure.lang;
using norsavel.poker_utils.combination.onmap;

namespace norsavel.poker_utils
{
	/// <summary>
	/// (ns norsavel.poker-utils.combination.onmap (:refer-clojure :exclude [empty])): first required
	/// by norsavel.poker-utils.combination, hence the class name.
	/// </summary>
	public static class combination_expr_0
	{
		public static void eval()
		{
			((IFn)RT.var("clojure.core", "in-ns").getRawRoot()).invoke(Symbol.intern(null, "norsavel.poker-utils.combination.onmap"));
			((IFn)new ReferExcludeEmptyFn()).invoke();
			LockingTransaction.runInTransaction(new RefOperations());
		}
	}
}

namespace norsavel.poker_utils.combination
{
	/// <summary>
	/// (defprotocol Onmap ...): an onmap counts how often each num is held ("occurrence map").
	/// </summary>
	public static class onmap_expr_0
	{
		static readonly object[][] Methods = {
			new object[] {"-add", new AddNumFnFactory(), new[] {"om num"}},
			new object[] {"-remove", new RemoveNumFnFactory(), new[] {"om num"}},
			new object[] {"-to-vec", new ToVecFnFactory(), new[] {"om"}},
			new object[] {"-occurrences", new OccurrencesFnFactory(), new[] {"om"}},
			new object[] {"-nums-equal", new NumsEqualFnFactory(), new[] {"om n"}},
			new object[] {"-sorted", new SortedFnFactory(), new[] {"om s num"}},
			new object[] {"-highest-num", new HighestNumFnFactory(), new[] {"om"}}
		};

		static Keyword Kw(string name)
		{
			return Keyword.intern(null, name);
		}

		static IFn CoreFn(string name)
		{
			return (IFn)RT.var("clojure.core", name).getRawRoot();
		}

		static object Arglists(string[] sigs)
		{
			var vectors = new List<object>();
			foreach (string sig in sigs)
			{
				var args = new List<object>();
				foreach (string arg in sig.Split(' '))
					args.Add(Symbol.intern(null, arg));
				vectors.Add(RT.vector(args.ToArray()));
			}
			return PersistentList.create(vectors);
		}

		static Symbol MethodSymbol(object[] method)
		{
			return (Symbol)((IObj)Symbol.intern(null, (string)method[0])).withMeta(RT.mapUniqueKeys(Kw("arglists"), Arglists((string[])method[2])));
		}

		static IPersistentMap Signature(object[] method)
		{
			return RT.mapUniqueKeys(Kw("name"), MethodSymbol(method), Kw("arglists"), Arglists((string[])method[2]), Kw("doc"), null);
		}

		public static void eval()
		{
			Var protocol = RT.var("norsavel.poker-utils.combination.onmap", "Onmap");
			if (!protocol.hasRoot())
				protocol.bindRoot(PersistentArrayMap.EMPTY);
			var names = new List<object>();
			var sigs = new List<object>();
			var methodMap = new List<object>();
			var builders = new List<object>();
			foreach (object[] method in Methods)
			{
				names.Add(MethodSymbol(method));
				sigs.Add(Kw((string)method[0]));
				sigs.Add(Signature(method));
				methodMap.Add(Kw((string)method[0]));
				methodMap.Add(Kw((string)method[0]));
			}
			RT.var("clojure.core", "assert-same-protocol").invoke(protocol, PersistentList.create(names));
			foreach (object[] method in Methods)
			{
				builders.Add(CoreFn("intern").invoke(RT.var("clojure.core", "*ns*").deref(), CoreFn("with-meta").invoke(MethodSymbol(method), CoreFn("merge").invoke(Signature(method), RT.mapUniqueKeys(Kw("protocol"), protocol)))));
				builders.Add(method[1]);
			}
			CoreFn("alter-var-root").invoke(protocol, CoreFn("merge"), CoreFn("assoc").invoke(
				RT.mapUniqueKeys(Kw("on"), Symbol.intern(null, "norsavel.poker_utils.combination.onmap.Onmap"), Kw("on-interface"), typeof(Onmap)),
				Kw("sigs"), RT.mapUniqueKeys(sigs.ToArray()),
				Kw("var"), protocol,
				Kw("method-map"), RT.mapUniqueKeys(methodMap.ToArray()),
				Kw("method-builders"), RT.mapUniqueKeys(builders.ToArray())));
			CoreFn("-reset-methods").invoke(protocol.deref());
		}
	}

	/// <summary>
	/// (defn update-occur [f-conj m cur to num]): moves num from the set of count cur to that of count to.
	/// </summary>
	public static class onmap_expr_1
	{
		public static void eval()
		{
			Var v = RT.var("norsavel.poker-utils.combination.onmap", "update-occur");
			v.bindRoot(new UpdateOccurFn());
			v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] {RT.vector(Symbol.intern(null, "f-conj"), Symbol.intern(null, "m"), Symbol.intern(null, "cur"), Symbol.intern(null, "to"), Symbol.intern(null, "num"))})));
		}
	}

	/// <summary>
	/// (deftype OnmapDefault [f-conj m rm] Onmap ...): imports the type and binds ->OnmapDefault.
	/// </summary>
	public static class onmap_expr_2
	{
		public static void eval()
		{
			Compiler.CurrentNamespace.importClass(typeof(OnmapDefault));
			Var v = RT.var("norsavel.poker-utils.combination.onmap", "->OnmapDefault");
			v.bindRoot(new MakeOnmapFn());
			v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] {RT.vector(Symbol.intern(null, "f-conj"), Symbol.intern(null, "m"), Symbol.intern(null, "rm"))}), Keyword.intern(null, "doc"), "Positional factory function for class norsavel.poker_utils.combination.onmap.OnmapDefault."));
		}
	}

	/// <summary>
	/// (defn empty ([]) ([compare])): an empty onmap whose per-count sets sort nums by compare.
	/// </summary>
	public static class onmap_expr_4
	{
		public static void eval()
		{
			Var v = RT.var("norsavel.poker-utils.combination.onmap", "empty");
			v.bindRoot(new SortedMapFactoryFn());
			v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] {RT.vector(), RT.vector(Symbol.intern(null, "compare"))})));
		}
	}

	/// <summary>
	/// (defn empty-of [om]): an empty onmap sorting nums as om does.
	/// </summary>
	public static class onmap_expr_5
	{
		public static void eval()
		{
			Var v = RT.var("norsavel.poker-utils.combination.onmap", "empty-of");
			v.bindRoot(new CreateDefaultOnmap());
			v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] {RT.vector(Symbol.intern(null, "om"))})));
		}
	}

	/// <summary>
	/// (defn onmap-of [nums])
	/// </summary>
	public static class onmap_expr_6
	{
		public static void eval()
		{
			Var v = RT.var("norsavel.poker-utils.combination.onmap", "onmap-of");
			v.bindRoot(new NumsToOnmap());
			v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] {RT.vector(Symbol.intern(null, "nums"))})));
		}
	}

	/// <summary>
	/// (defn plus [om1 om2])
	/// </summary>
	public static class onmap_expr_7
	{
		public static void eval()
		{
			Var v = RT.var("norsavel.poker-utils.combination.onmap", "plus");
			v.bindRoot(new AddOnmap());
			v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] {RT.vector(Symbol.intern(null, "om1"), Symbol.intern(null, "om2"))})));
		}
	}

	/// <summary>
	/// (defn minus [om1 om2])
	/// </summary>
	public static class onmap_expr_8
	{
		public static void eval()
		{
			Var v = RT.var("norsavel.poker-utils.combination.onmap", "minus");
			v.bindRoot(new RemoveOnmap());
			v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] {RT.vector(Symbol.intern(null, "om1"), Symbol.intern(null, "om2"))})));
		}
	}

	/// <summary>
	/// (defn count-om [om]): how many nums the onmap holds, repeats counted.
	/// </summary>
	public static class onmap_expr_9
	{
		public static void eval()
		{
			Var v = RT.var("norsavel.poker-utils.combination.onmap", "count-om");
			v.bindRoot(new SumOfValues());
			v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] {RT.vector(Symbol.intern(null, "om"))})));
		}
	}

	/// <summary>
	/// (defn nums-more [om n]): the nums held at least n times, sorted.
	/// </summary>
	public static class onmap_expr_10
	{
		public static void eval()
		{
			Var v = RT.var("norsavel.poker-utils.combination.onmap", "nums-more");
			v.bindRoot(new CollectMatchingGroups());
			v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] {RT.vector(Symbol.intern(null, "om"), Symbol.intern(null, "n"))})));
		}
	}

	/// <summary>
	/// (defn split-on [om n]): [taken left] for n of each num held at least n times.
	/// </summary>
	public static class onmap_expr_11
	{
		public static void eval()
		{
			Var v = RT.var("norsavel.poker-utils.combination.onmap", "split-on");
			v.bindRoot(new CombinationsBuilder());
			v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] {RT.vector(Symbol.intern(null, "om"), Symbol.intern(null, "n"))})));
		}
	}

	/// <summary>
	/// (defn any-of [coll]): level k holds every [chosen left] with k items of coll chosen, in order.
	/// </summary>
	public static class onmap_expr_12
	{
		public static void eval()
		{
			Var v = RT.var("norsavel.poker-utils.combination.onmap", "any-of");
			v.bindRoot(new IterateCombinations());
			v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] {RT.vector(Symbol.intern(null, "coll"))})));
		}
	}

	/// <summary>
	/// (defn vec-any-n [v n]): every choice of n items of v.
	/// </summary>
	public static class onmap_expr_13
	{
		public static void eval()
		{
			Var v = RT.var("norsavel.poker-utils.combination.onmap", "vec-any-n");
			v.bindRoot(new MapAnyNth());
			v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] {RT.vector(Symbol.intern(null, "v"), Symbol.intern(null, "n"))})));
		}
	}

	/// <summary>
	/// (defn any-n [om n]): every distinct onmap of n nums taken from om.
	/// </summary>
	public static class onmap_expr_14
	{
		public static void eval()
		{
			Var v = RT.var("norsavel.poker-utils.combination.onmap", "any-n");
			v.bindRoot(new OccurrenceSets());
			v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] {RT.vector(Symbol.intern(null, "om"), Symbol.intern(null, "n"))})));
		}
	}

	/// <summary>
	/// (defn n-any-m [om n m]): n of one num and any m more.
	/// </summary>
	public static class onmap_expr_15
	{
		public static void eval()
		{
			Var v = RT.var("norsavel.poker-utils.combination.onmap", "n-any-m");
			v.bindRoot(new SplitAnyNCombos());
			v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] {RT.vector(Symbol.intern(null, "om"), Symbol.intern(null, "n"), Symbol.intern(null, "m"))})));
		}
	}

	/// <summary>
	/// (defn n-m [om n m]): n of one num and m of another.
	/// </summary>
	public static class onmap_expr_16
	{
		public static void eval()
		{
			Var v = RT.var("norsavel.poker-utils.combination.onmap", "n-m");
			v.bindRoot(new SplitOnSetVec());
			v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] {RT.vector(Symbol.intern(null, "om"), Symbol.intern(null, "n"), Symbol.intern(null, "m"))})));
		}
	}

	/// <summary>
	/// (defn n-m-any-p [om n m p]): n of one num, m of another and any p more.
	/// </summary>
	public static class onmap_expr_17
	{
		public static void eval()
		{
			Var v = RT.var("norsavel.poker-utils.combination.onmap", "n-m-any-p");
			v.bindRoot(new NAnyMSplitPlus());
			v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] {RT.vector(Symbol.intern(null, "om"), Symbol.intern(null, "n"), Symbol.intern(null, "m"), Symbol.intern(null, "p"))})));
		}
	}
}
