/*
 * Registers a Clojure protocol named Combination in the nornerio.gd.combination namespace, with
 * six methods (-type, -cards, -as-cards, -replace, -strength and the two-argument -higher?). The
 * private helpers build the pieces Clojure's protocol machinery reads: keywords, arglist lists,
 * symbols that carry :doc and :arglists metadata, and signature maps. RegisterProtocol combines
 * them to fill the protocol var's map with the interface type, signatures, method vars and builder
 * objects, and then has clojure.core rebuild the method functions. The method vars are created in
 * whichever namespace *ns* names when the call runs.
 */
namespace nornerio.gd
{
    /// <summary>
    /// Holds no state of its own; every call reads and writes Clojure vars through clojure.lang.RT.
    /// </summary>
    public static class combination_expr_2 // nornerio.gd.combination
    {
        /// <summary>
        /// Namespace of the protocol var; every lookup of Combination goes through it.
        /// </summary>
        private const string NamespaceName = "nornerio.gd.combination";
        /// <summary>
        /// Used only as the :file entry of the protocol var's metadata.
        /// </summary>
        private const string SourceFile = "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/combination.cljc";

        /// <summary>
        /// Each doc string is passed to both SignatureName and Signature, so a method's symbol,
        /// signature map and var carry the same :doc.
        /// </summary>
        private const string TypeDoc = "返回牌型.";
        private const string CardsDoc = "返回牌.";
        private const string AsCardsDoc = "返回万能牌替换后的等价牌.";
        private const string ReplaceDoc = "返回万能牌替换后的牌.";
        private const string StrengthDoc = "返回牌的强度.";
        private const string HigherDoc = "返回是否比另一个牌型大。";

        /// <summary>
        /// Interns an unqualified keyword, so the keys built here match the ones clojure.core looks
        /// up, such as :sigs or :method-builders.
        /// </summary>
        private static clojure.lang.Keyword Kw(string name)
        {
            return clojure.lang.Keyword.intern(null, name);
        }

        /// <summary>
        /// Builds a fresh {:file SourceFile} map; setMeta replaces a var's whole metadata with it.
        /// </summary>
        private static clojure.lang.IPersistentMap FileMeta()
        {
            return (clojure.lang.IPersistentMap)clojure.lang.RT.mapUniqueKeys(Kw("file"), SourceFile);
        }

        /// <summary>
        /// Wraps the parameter names in one vector inside a list, which is the :arglists shape for
        /// a single-arity function: ("combi", "another-combi") gives ([combi another-combi]), and
        /// no arguments gives ([]).
        /// </summary>
        private static object Arglists(params string[] args)
        {
            object[] names = new object[args.Length];
            for (int i = 0; i < args.Length; i++)
            {
                names[i] = clojure.lang.Symbol.intern(null, args[i]);
            }
            return clojure.lang.PersistentList.create(new object[] { clojure.lang.RT.vector(names) });
        }

        /// <summary>
        /// withMeta returns a new symbol that carries :doc and :arglists, and the interned symbol
        /// itself stays without metadata.
        /// </summary>
        private static clojure.lang.Symbol SignatureName(string name, string doc, params string[] args)
        {
            return (clojure.lang.Symbol)((clojure.lang.IObj)clojure.lang.Symbol.intern(null, name)).withMeta((clojure.lang.IPersistentMap)clojure.lang.RT.mapUniqueKeys(Kw("doc"), doc, Kw("arglists"), Arglists(args)));
        }

        /// <summary>
        /// Builds the signature map kept under :sigs; it uses the same arguments as SignatureName,
        /// so the symbol and the map describe the method alike.
        /// </summary>
        private static clojure.lang.IPersistentMap Signature(string name, string doc, params string[] args)
        {
            return (clojure.lang.IPersistentMap)clojure.lang.RT.mapUniqueKeys(Kw("name"), SignatureName(name, doc, args), Kw("arglists"), Arglists(args), Kw("doc"), doc);
        }

        /// <summary>
        /// Interns the method var in the namespace bound to *ns* at call time. Its metadata is the
        /// signature map plus :protocol, which points to the Combination var. intern returns the
        /// var, and RegisterProtocol uses it as a key in :method-builders.
        /// </summary>
        private static object InternMethodVar(string name, string doc, params string[] args)
        {
            return ((clojure.lang.IFn)clojure.lang.RT.var("clojure.core", "intern").getRawRoot()).invoke(
                clojure.lang.RT.var("clojure.core", "*ns*").deref(),
                ((clojure.lang.IFn)clojure.lang.RT.var("clojure.core", "with-meta").getRawRoot()).invoke(
                    SignatureName(name, doc, args),
                    ((clojure.lang.IFn)clojure.lang.RT.var("clojure.core", "merge").getRawRoot()).invoke(
                        Signature(name, doc, args),
                        clojure.lang.RT.mapUniqueKeys(Kw("protocol"), clojure.lang.RT.var(NamespaceName, "Combination")))));
        }

        /// <summary>
        /// Runs in order: file metadata and a root if one is missing, :doc cleared, the six method
        /// names checked, the protocol description merged into the var's root map, then
        /// -reset-methods. The merge keeps any keys already in the root map. -reset-methods must
        /// come last because it builds each method var from the :method-builders that were just
        /// merged.
        /// </summary>
        public static void RegisterProtocol()
        {
            clojure.lang.Var protocolVar = clojure.lang.RT.var(NamespaceName, "Combination");
            protocolVar.setMeta(FileMeta());
            // Binds an empty map only when the var has no root, so a repeated call keeps the
            // existing map and the later merge updates it rather than replacing it.
            if (!protocolVar.hasRoot())
            {
                clojure.lang.Var rootVar = clojure.lang.RT.var(NamespaceName, "Combination");
                rootVar.bindRoot(clojure.lang.PersistentArrayMap.EMPTY);
                rootVar.setMeta(FileMeta());
            }

            ((clojure.lang.IFn)clojure.lang.RT.var("clojure.core", "alter-meta!").getRawRoot()).invoke(clojure.lang.RT.var(NamespaceName, "Combination"), clojure.lang.RT.var("clojure.core", "assoc").getRawRoot(), Kw("doc"), null);

            ((clojure.lang.IFn)clojure.lang.RT.var("clojure.core", "assert-same-protocol")).invoke(clojure.lang.RT.var(NamespaceName, "Combination"), clojure.lang.PersistentList.create(new object[]
            {
                SignatureName("-type", TypeDoc, "combi"),
                SignatureName("-cards", CardsDoc, "combi"),
                SignatureName("-as-cards", AsCardsDoc, "combi"),
                SignatureName("-replace", ReplaceDoc, "combi"),
                SignatureName("-strength", StrengthDoc, "combi"),
                SignatureName("-higher?", HigherDoc, "combi", "another-combi")
            }));

            ((clojure.lang.IFn)clojure.lang.RT.var("clojure.core", "alter-var-root").getRawRoot()).invoke(
                clojure.lang.RT.var(NamespaceName, "Combination"),
                clojure.lang.RT.var("clojure.core", "merge").getRawRoot(),
                ((clojure.lang.IFn)clojure.lang.RT.var("clojure.core", "assoc").getRawRoot()).invoke(
                    clojure.lang.RT.mapUniqueKeys(Kw("on"), clojure.lang.Symbol.intern(null, "nornerio.gd.combination.Combination"), Kw("on-interface"), typeof(global::nornerio.gd.combination.Combination)),
                    Kw("sigs"),
                    clojure.lang.RT.mapUniqueKeys(
                        Kw("-type"), Signature("-type", TypeDoc, "combi"),
                        Kw("-cards"), Signature("-cards", CardsDoc, "combi"),
                        Kw("-as-cards"), Signature("-as-cards", AsCardsDoc, "combi"),
                        Kw("-replace"), Signature("-replace", ReplaceDoc, "combi"),
                        Kw("-strength"), Signature("-strength", StrengthDoc, "combi"),
                        Kw("-higher?"), Signature("-higher?", HigherDoc, "combi", "another-combi")),
                    Kw("var"),
                    clojure.lang.RT.var(NamespaceName, "Combination"),
                    Kw("method-map"),
                    clojure.lang.RT.mapUniqueKeys(
                        Kw("-cards"), Kw("-cards"),
                        Kw("-type"), Kw("-type"),
                        Kw("-as-cards"), Kw("-as-cards"),
                        Kw("-replace"), Kw("-replace"),
                        Kw("-higher?"), Kw("-higher?"),
                        Kw("-strength"), Kw("-strength")),
                    Kw("method-builders"),
                    clojure.lang.RT.mapUniqueKeys(
                        InternMethodVar("-higher?", HigherDoc, "combi", "another-combi"), new HigherThanFactory(),
                        InternMethodVar("-as-cards", AsCardsDoc, "combi"), new AsCardsFactory(),
                        InternMethodVar("-type", TypeDoc, "combi"), new TypeFactory(),
                        InternMethodVar("-strength", StrengthDoc, "combi"), new StrengthFactory(),
                        InternMethodVar("-replace", ReplaceDoc, "combi"), new ReplaceFactory(),
                        InternMethodVar("-cards", CardsDoc, "combi"), new CardsFactory())));

            ((clojure.lang.IFn)clojure.lang.RT.var("clojure.core", "-reset-methods").getRawRoot()).invoke(clojure.lang.RT.var(NamespaceName, "Combination").deref());
            clojure.lang.Symbol.intern(null, "Combination");
        }
    }
}
