using System.Collections.Generic;
using clojure.lang;

namespace norsavel
{
    /// <summary>
    /// (ns norsavel.big-two.combination (:require ...)): first required by norsavel.big-two, hence
    /// the class name.
    /// </summary>
    public static class big_two_expr_0
    {
        public static void eval()
        {
            ((IFn)RT.var("clojure.core", "in-ns").getRawRoot()).invoke(Symbol.intern(null, "norsavel.big-two.combination"));
            ((IFn)new RequireNamespaces()).invoke();
            LockingTransaction.runInTransaction(new RefFunctions());
        }
    }
}

namespace norsavel.big_two
{
    /// <summary>
    /// What a defprotocol form does: the protocol map with its sigs and method builders, each
    /// method var bound to the dispatcher its builder makes.
    /// </summary>
    internal static class Protocols
    {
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

        internal static void Define(string name, System.Type iface, object[][] methods)
        {
            Var protocol = RT.var("norsavel.big-two.combination", name);
            if (!protocol.hasRoot())
                protocol.bindRoot(PersistentArrayMap.EMPTY);
            var names = new List<object>();
            var sigs = new List<object>();
            var methodMap = new List<object>();
            var builders = new List<object>();
            foreach (object[] method in methods)
            {
                object arglists = Arglists((string[])method[2]);
                Symbol sym = (Symbol)((IObj)Symbol.intern(null, (string)method[0])).withMeta(RT.mapUniqueKeys(Kw("arglists"), arglists));
                IPersistentMap sig = RT.mapUniqueKeys(Kw("name"), sym, Kw("arglists"), arglists, Kw("doc"), null);
                names.Add(sym);
                sigs.Add(Kw((string)method[0]));
                sigs.Add(sig);
                methodMap.Add(Kw((string)method[0]));
                methodMap.Add(Kw((string)method[0]));
                builders.Add(CoreFn("intern").invoke(RT.var("clojure.core", "*ns*").deref(), CoreFn("with-meta").invoke(sym, CoreFn("merge").invoke(sig, RT.mapUniqueKeys(Kw("protocol"), protocol)))));
                builders.Add(method[1]);
            }
            RT.var("clojure.core", "assert-same-protocol").invoke(protocol, PersistentList.create(names));
            CoreFn("alter-var-root").invoke(protocol, CoreFn("merge"), CoreFn("assoc").invoke(
                RT.mapUniqueKeys(Kw("on"), Symbol.intern(null, iface.FullName), Kw("on-interface"), iface),
                Kw("sigs"), RT.mapUniqueKeys(sigs.ToArray()),
                Kw("var"), protocol,
                Kw("method-map"), RT.mapUniqueKeys(methodMap.ToArray()),
                Kw("method-builders"), RT.mapUniqueKeys(builders.ToArray())));
            CoreFn("-reset-methods").invoke(protocol.deref());
        }
    }

    /// <summary>
    /// (defprotocol Combination ...): a combination's types, its type, its ranking card and its
    /// strength.
    /// </summary>
    public static class combination_expr_4
    {
        public static void eval()
        {
            Protocols.Define("Combination", typeof(global::norsavel.big_two.combination.Combination), new object[][] {
                new object[] {"-type-table", new TypeTableDispatchFactory(), new[] {"combination"}},
                new object[] {"-type", new TypeDispatchFactory(), new[] {"combination"}},
                new object[] {"-rank", new RankDispatchFactory(), new[] {"combination", "combination type"}},
                new object[] {"-strength", new StrengthDispatchFactory(), new[] {"combination", "combination type"}}
            });
        }
    }

    /// <summary>
    /// (defprotocol Hand ...): whether a hand holds some cards, and the hand without them.
    /// </summary>
    public static class combination_expr_5
    {
        public static void eval()
        {
            Protocols.Define("Hand", typeof(global::norsavel.big_two.combination.Hand), new object[][] {
                new object[] {"-contains?", new HandContainsDispatchFactory(), new[] {"hand x"}},
                new object[] {"-minus", new HandMinusDispatchFactory(), new[] {"hand x"}}
            });
        }
    }

    /// <summary>
    /// (defn sub-coll? [coll1 coll2]): whether coll2 holds every item of coll1 as often.
    /// </summary>
    public static class combination_expr_6
    {
        public static void eval()
        {
            Var v = RT.var("norsavel.big-two.combination", "sub-coll?");
            v.bindRoot(new FrequencySubset());
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] {RT.vector(Symbol.intern(null, "coll1"), Symbol.intern(null, "coll2"))})));
        }
    }

    /// <summary>
    /// What coll1 holds beyond coll2. No caller names this var: its name is inferred.
    /// </summary>
    public static class combination_expr_7
    {
        public static void eval()
        {
            Var v = RT.var("norsavel.big-two.combination", "coll-minus");
            v.bindRoot(new ExpandFrequencies());
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] {RT.vector(Symbol.intern(null, "coll1"), Symbol.intern(null, "coll2"))})));
        }
    }

    /// <summary>
    /// (defn cards-minus [cards1 cards2]): cards1 without the cards of cards2, by id.
    /// </summary>
    public static class combination_expr_8
    {
        public static void eval()
        {
            Var v = RT.var("norsavel.big-two.combination", "cards-minus");
            v.bindRoot(new ExcludeCards());
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] {RT.vector(Symbol.intern(null, "cards1"), Symbol.intern(null, "cards2"))})));
        }
    }

    /// <summary>
    /// (defn onmap-of [nums rank-map]): the onmap of nums in Big Two order.
    /// </summary>
    public static class combination_expr_9
    {
        public static void eval()
        {
            Var v = RT.var("norsavel.big-two.combination", "onmap-of");
            v.bindRoot(new OnmapOfCompare());
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] {RT.vector(Symbol.intern(null, "nums"), Symbol.intern(null, "rank-map"))})));
        }
    }

    /// <summary>
    /// (defn cards->onmap [cards rank-map])
    /// </summary>
    public static class combination_expr_10
    {
        public static void eval()
        {
            Var v = RT.var("norsavel.big-two.combination", "cards->onmap");
            v.bindRoot(new CardNumsOnmap());
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] {RT.vector(Symbol.intern(null, "cards"), Symbol.intern(null, "rank-map"))})));
        }
    }

    /// <summary>
    /// (defn of-type [cards types type-name]): the combinations of the named type in the cards.
    /// </summary>
    public static class combination_expr_11
    {
        public static void eval()
        {
            Var v = RT.var("norsavel.big-two.combination", "of-type");
            v.bindRoot(new InvalidCombinationError());
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] {RT.vector(Symbol.intern(null, "cards"), Symbol.intern(null, "types"), Symbol.intern(null, "type-name"))})));
        }
    }

    /// <summary>
    /// (defrecord BTCombination [types-def cards] Combination ... Hand ...): imports the record class
    /// and binds its two factories.
    /// </summary>
    public static class combination_expr_12
    {
        public static void eval()
        {
            Compiler.CurrentNamespace.importClass(typeof(global::norsavel.big_two.combination.BTCombination));
            Var positional = RT.var("norsavel.big-two.combination", "->BTCombination");
            positional.bindRoot(new CombinationFactory());
            positional.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] {RT.vector(Symbol.intern(null, "types-def"), Symbol.intern(null, "cards"))}), Keyword.intern(null, "doc"), "Positional factory function for class norsavel.big_two.combination.BTCombination."));
            Var fromMap = RT.var("norsavel.big-two.combination", "map->BTCombination");
            fromMap.bindRoot(new CombinationFromMap());
            fromMap.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] {RT.vector(Symbol.intern(null, "m"))}), Keyword.intern(null, "doc"), "Factory function for class norsavel.big_two.combination.BTCombination, taking a map of keywords to field values."));
        }
    }

    /// <summary>
    /// (defn bt-combination ([cards] [types-def cards])): the combination of the cards, sorted unless one is hidden.
    /// </summary>
    public static class combination_expr_14
    {
        public static void eval()
        {
            Var v = RT.var("norsavel.big-two.combination", "bt-combination");
            v.bindRoot(new CombinationBuilder());
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] {RT.vector(Symbol.intern(null, "cards")), RT.vector(Symbol.intern(null, "types-def"), Symbol.intern(null, "cards"))})));
        }
    }

    /// <summary>
    /// (defn empty-combi? [combi])
    /// </summary>
    public static class combination_expr_15
    {
        public static void eval()
        {
            Var v = RT.var("norsavel.big-two.combination", "empty-combi?");
            v.bindRoot(new IsEmptyCombi());
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] {RT.vector(Symbol.intern(null, "combi"))})));
        }
    }

    /// <summary>
    /// (defn combi-name [combi]): the name of its type.
    /// </summary>
    public static class combination_expr_16
    {
        public static void eval()
        {
            Var v = RT.var("norsavel.big-two.combination", "combi-name");
            v.bindRoot(new CombiTypeName());
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] {RT.vector(Symbol.intern(null, "combi"))})));
        }
    }

    /// <summary>
    /// (defn combi-cnt [combi]): the card count of its type.
    /// </summary>
    public static class combination_expr_17
    {
        public static void eval()
        {
            Var v = RT.var("norsavel.big-two.combination", "combi-cnt");
            v.bindRoot(new CombiCardCount());
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] {RT.vector(Symbol.intern(null, "combi"))})));
        }
    }

    /// <summary>
    /// (defn can-beat? ...): same count; then a stronger type, or the same type with a higher ranking card.
    /// </summary>
    public static class combination_expr_18
    {
        public static void eval()
        {
            Var v = RT.var("norsavel.big-two.combination", "can-beat?");
            v.bindRoot(new CombinationBeatsFunction());
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] {RT.vector(Symbol.intern(null, "this"), Symbol.intern(null, "other")), RT.vector(Symbol.intern(null, "this"), Symbol.intern(null, "combi"), Symbol.intern(null, "other"), Symbol.intern(null, "other-combi"))})));
        }
    }

    /// <summary>
    /// (defn all-combis [hand types]): every combination of the types in the hand.
    /// </summary>
    public static class combination_expr_19
    {
        public static void eval()
        {
            Var v = RT.var("norsavel.big-two.combination", "all-combis");
            v.bindRoot(new CombinationMetaFunction());
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] {RT.vector(Symbol.intern(null, "hand"), Symbol.intern(null, "types"))})));
        }
    }

    /// <summary>
    /// (defn possible-plays [hand on-table]): the hand's combinations that beat the table.
    /// </summary>
    public static class combination_expr_20
    {
        public static void eval()
        {
            Var v = RT.var("norsavel.big-two.combination", "possible-plays");
            v.bindRoot(new BeatableCombinationsFunction());
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] {RT.vector(Symbol.intern(null, "hand"), Symbol.intern(null, "on-table"))})));
        }
    }

    /// <summary>
    /// (defn hands-single-plays [hand]): the hand's singles.
    /// </summary>
    public static class combination_expr_21
    {
        public static void eval()
        {
            Var v = RT.var("norsavel.big-two.combination", "hands-single-plays");
            v.bindRoot(new DistinctCombinationTypesFunction());
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] {RT.vector(Symbol.intern(null, "hand"))})));
        }
    }

    /// <summary>
    /// (defn order-by-strength [combis]): by card count, then strength, strongest first.
    /// </summary>
    public static class combination_expr_22
    {
        public static void eval()
        {
            Var v = RT.var("norsavel.big-two.combination", "order-by-strength");
            v.bindRoot(new SortCombinationsByStrength());
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] {RT.vector(Symbol.intern(null, "combis"))})));
        }
    }

    /// <summary>
    /// (defn highest-single? [combi hand]): a single of the hand's highest num.
    /// </summary>
    public static class combination_expr_23
    {
        public static void eval()
        {
            Var v = RT.var("norsavel.big-two.combination", "highest-single?");
            v.bindRoot(new CombiBeats());
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] {RT.vector(Symbol.intern(null, "combi"), Symbol.intern(null, "hand"))})));
        }
    }
}
