/*
 * Sets up the norsavel.big-two.state namespace in numbered steps. big_two_expr_2 makes it the
 * current namespace and loads it; state_expr_0 builds the GameState protocol map and its method
 * vars; the later steps bind record factories and functions as vars with :arglists and :doc.
 * StateDefs holds the helpers every step shares, and all of them name their vars through Ns, so
 * everything lands in one namespace. MethodVar and importClass act on whatever namespace is
 * current, so big_two_expr_2 must run before state_expr_0 and the record steps.
 */
using clojure.lang;

namespace norsavel
{
    /// <summary>
    /// Runs before the other steps, because its eval makes norsavel.big-two.state the current
    /// namespace, which MethodVar and importClass rely on.
    /// </summary>
    public static class big_two_expr_2
    {
        public static void eval()
        {
            // in-ns switches *ns* before NamespaceLoader is invoked, so NamespaceLoader runs with
            // this namespace current.
            Symbol nsName = Symbol.intern(null, "norsavel.big-two.state");
            ((IFn)RT.var("clojure.core", "in-ns").getRawRoot()).invoke(nsName);
            ((IFn)new NamespaceLoader()).invoke();
            // nsName is norsavel.big-two.state and never clojure.core, so this condition always
            // holds and StateRefOps always runs.
            if (!nsName.Equals(Symbol.intern(null, "clojure.core")))
            {
                // runInTransaction runs StateRefOps inside a ref transaction and retries it on
                // conflict, so any ref changes it makes commit together.
                LockingTransaction.runInTransaction(new StateRefOps());
            }
        }
    }
}

namespace norsavel.big_two
{
    /// <summary>
    /// What the def steps of norsavel.big-two.state share: binding a var of the namespace with its
    /// :arglists and :doc.
    /// </summary>
    internal static class StateDefs
    {
        /// <summary>
        /// Every Def, Record and protocol step names its vars in this namespace, so changing this
        /// value moves all of them.
        /// </summary>
        internal const string Ns = "norsavel.big-two.state";

        /// <summary>
        /// Interns an unqualified keyword, which is the form the :doc, :arglists and protocol keys
        /// take.
        /// </summary>
        internal static Keyword Kw(string name) { return Keyword.intern(null, name); }

        /// <summary>
        /// Wraps each given vector as one arity of an :arglists list; every caller here passes a
        /// single vector.
        /// </summary>
        internal static IPersistentList Arglists(params object[] vectors) { return PersistentList.create(vectors); }

        /// <summary>
        /// Turns each name into an unqualified symbol exactly as written. For example,
        /// Args("cards", "&amp;", "[penalty-single penalty-card types-def]") gives a vector of
        /// three symbols, and the last one's name includes the brackets and spaces.
        /// </summary>
        internal static IPersistentVector Args(params string[] names)
        {
            object[] syms = new object[names.Length];
            for (int i = 0; i < names.Length; i++) syms[i] = Symbol.intern(null, names[i]);
            return (IPersistentVector)RT.vector(syms);
        }

        /// <summary>
        /// Binds the root of name in Ns to fn, then sets metadata holding only :arglists (one arity
        /// built from args) and :doc; a repeat Def of the same name rebinds the same var.
        /// </summary>
        internal static void Def(string name, object fn, string doc, params string[] args)
        {
            Var v = RT.var(Ns, name);
            v.bindRoot(fn);
            v.setMeta(RT.mapUniqueKeys(Kw("arglists"), Arglists(Args(args)), Kw("doc"), doc));
        }

        /// <summary>
        /// Returns a symbol carrying :doc and :arglists as metadata; MethodVar interns this symbol
        /// and SigMap stores it under :name.
        /// </summary>
        internal static Symbol Sig(string name, string doc, params string[] args)
        {
            return (Symbol)((IObj)Symbol.intern(null, name)).withMeta(RT.mapUniqueKeys(Kw("doc"), doc, Kw("arglists"), Arglists(Args(args))));
        }

        /// <summary>
        /// Builds one entry of the protocol's :sigs map, shaped as {:name symbol, :arglists ...,
        /// :doc ...}; for "-on-table" the arglists are ([state]).
        /// </summary>
        internal static IPersistentMap SigMap(string name, string doc, params string[] args)
        {
            return RT.mapUniqueKeys(Kw("name"), Sig(name, doc, args), Kw("arglists"), Arglists(Args(args)), Kw("doc"), doc);
        }

        /// <summary>Interns a protocol method var in the current namespace, tagged with its protocol.</summary>
        internal static object MethodVar(string name, string doc, params string[] args)
        {
            // clojure.core/intern copies the symbol's metadata onto the var. Here that metadata is
            // the Sig metadata merged with SigMap's keys and a :protocol entry pointing at the
            // GameState var. intern returns the var, which state_expr_0 uses as a :method-builders
            // key.
            return ((IFn)RT.var("clojure.core", "intern").getRawRoot()).invoke(RT.var("clojure.core", "*ns*").deref(),
                ((IFn)RT.var("clojure.core", "with-meta").getRawRoot()).invoke(Sig(name, doc, args),
                    ((IFn)RT.var("clojure.core", "merge").getRawRoot()).invoke(SigMap(name, doc, args), RT.mapUniqueKeys(Kw("protocol"), RT.var(Ns, "GameState")))));
        }

        /// <summary>
        /// Binds the record's two factories: -&gt;type takes the fields positionally and
        /// map-&gt;type takes one map. Each gets its :arglists and a generated doc naming the
        /// class.
        /// </summary>
        internal static void Record(string type, object positional, object fromMap, IPersistentVector fields)
        {
            Var p = RT.var(Ns, "->" + type);
            p.bindRoot(positional);
            p.setMeta(RT.mapUniqueKeys(Kw("arglists"), Arglists(fields), Kw("doc"), "Positional factory function for class norsavel.big_two.state." + type + "."));
            Var m = RT.var(Ns, "map->" + type);
            m.bindRoot(fromMap);
            m.setMeta(RT.mapUniqueKeys(Kw("arglists"), Arglists(Args("m")), Kw("doc"), "Factory function for class norsavel.big_two.state." + type + ", taking a map of keywords to field values."));
        }
    }

    /// <summary>(defprotocol GameState ...): the protocol map, then a method var per signature over its dispatch factory.</summary>
    public static class state_expr_0
    {
        /// <summary>
        /// Builds the protocol map. For each signature it adds a :sigs entry, a :method-map entry,
        /// and a method var paired with its dispatch factory under :method-builders. It then merges
        /// :on, :on-interface, :sigs, :var, :method-map and :method-builders into the GameState
        /// var's map and calls -reset-methods on the merged result.
        /// </summary>
        public static void eval()
        {
            Var protocol = RT.var(StateDefs.Ns, "GameState");
            // GameState gets an empty map only when it has no root. On a repeat eval, keys already
            // in the map survive, and the alter-var-root merge overwrites only the six keys it
            // sets.
            if (!protocol.hasRoot())
            {
                protocol.bindRoot(PersistentArrayMap.EMPTY);
            }
            // Each row holds the method name, its doc, its argument names, and the factory stored
            // under :method-builders for that method's var.
            object[][] sigs = new object[][]
            {
                new object[] { "-hand-of", "Returns the hand (combination) of the player at `pos`.", new[] { "state", "pos" }, new HandOfDispatchFactory() },
                new object[] { "-on-table", "Returns the combination on table.", new[] { "state" }, new OnTableDispatchFactory() },
                new object[] { "-on-turn", "Returns the plays of the current turn.", new[] { "state" }, new OnTurnDispatchFactory() },
                new object[] { "-player-count", "Returns the number of players.", new[] { "state" }, new PlayerCountDispatchFactory() },
                new object[] { "-winner", "Returns the position of the winner, nil while the game goes on.", new[] { "state" }, new WinnerDispatchFactory() },
                new object[] { "-valid-error", "Returns why the player at `pos` may not play `played`, nil when the play is valid.", new[] { "state", "pos", "played" }, new ValidErrorDispatchFactory() },
                new object[] { "-break-rules?", "Returns why `played` breaks the rules of the table, nil otherwise.", new[] { "state", "played" }, new BreakRulesDispatchFactory() },
                new object[] { "-update", "Returns the state after the move `new->game-state`.", new[] { "state", "new->game-state" }, new UpdateDispatchFactory() },
            };
            // Persistent maps are immutable, so each RT.assoc result is reassigned. For
            // "-hand-of", the loop adds :-hand-of mapped to its SigMap in sigMap and :-hand-of
            // mapped to :-hand-of in methodMap.
            object sigMap = PersistentArrayMap.EMPTY, methodMap = PersistentArrayMap.EMPTY, builders = PersistentArrayMap.EMPTY;
            foreach (object[] s in sigs)
            {
                string name = (string)s[0], doc = (string)s[1];
                string[] args = (string[])s[2];
                sigMap = RT.assoc(sigMap, StateDefs.Kw(name), StateDefs.SigMap(name, doc, args));
                methodMap = RT.assoc(methodMap, StateDefs.Kw(name), StateDefs.Kw(name));
                // MethodVar interns the var here, before -reset-methods runs, and the var it
                // returns becomes the key for the factory.
                builders = RT.assoc(builders, StateDefs.MethodVar(name, doc, args), s[3]);
            }
            ((IFn)RT.var("clojure.core", "alter-var-root").getRawRoot()).invoke(protocol, RT.var("clojure.core", "merge").getRawRoot(),
                RT.mapUniqueKeys(StateDefs.Kw("on"), Symbol.intern(null, "norsavel.big_two.state.GameState"), StateDefs.Kw("on-interface"), typeof(norsavel.big_two.state.GameState),
                    StateDefs.Kw("sigs"), sigMap, StateDefs.Kw("var"), protocol, StateDefs.Kw("method-map"), methodMap, StateDefs.Kw("method-builders"), builders));
            ((IFn)RT.var("clojure.core", "-reset-methods").getRawRoot()).invoke(protocol.deref());
        }
    }

    public static class state_expr_1
    {
        public static void eval()
        {
            // importClass acts on Compiler.CurrentNamespace, so BTPlayer becomes nameable by its
            // short name only if big_two_expr_2 has already made this namespace current.
            Compiler.CurrentNamespace.importClass(typeof(norsavel.big_two.state.BTPlayer));
            // The fields vector becomes the one arity of ->BTPlayer: [combi penalty-single?
            // penalty-card?].
            StateDefs.Record("BTPlayer", new BTPlayerFactory(), new BTPlayerCoercer(), StateDefs.Args("combi", "penalty-single?", "penalty-card?"));
        }
    }

    public static class state_expr_2
    {
        public static void eval()
        {
            StateDefs.Def("bt-player", new BTPlayerFromCardsFn(), "Returns a [[BTPlayer]] holding `cards`; the options are penalty-single?, penalty-card? and the types-def of the combination.", "cards", "&", "[penalty-single penalty-card types-def]");
        }
    }

    public static class state_expr_3
    {
        public static void eval()
        {
            StateDefs.Def("hide-player-cards", new CardsToBTPlayerFn(), "Returns the `player` with each of its cards replaced by the unknown card.", "player");
        }
    }

    public static class state_expr_4
    {
        public static void eval()
        {
            StateDefs.Def("pass?", new EmptyCombiPredicate(), "Returns true if the `move` is a pass (an empty combination).", "move");
        }
    }

    public static class state_expr_5
    {
        public static void eval()
        {
            StateDefs.Def("pass-enabled?", new RulesPassCheck(), "Returns true if the `rules` allow passing (their :pass is not false).", "rules");
        }
    }

    public static class state_expr_6
    {
        public static void eval()
        {
            StateDefs.Def("pass-valid?", new PassEnabledCheck(), "Returns true if the next player may pass: the rules allow it and there are cards on table.", "state");
        }
    }

    public static class state_expr_7
    {
        public static void eval()
        {
            StateDefs.Def("first-move-valid?", new TypeDefContainsCheck(), "Returns true unless the `played` combination is the first move of the game and lacks the start cards.", "played", "moved?", "start-cards", "on-table?");
        }
    }

    public static class state_expr_8
    {
        public static void eval()
        {
            StateDefs.Def("penalty-card?", new ComboContainsCheck(), "Returns true if `check` holds and the `player` still has the `penalty-card`.", "player", "check", "penalty-card");
        }
    }

    public static class state_expr_9
    {
        public static void eval()
        {
            StateDefs.Def("penalty-single?", new CanPlayFilter(), "Returns true if playing the combination `played` gets the penalty-single: the following player has one card left, able to beat it, while it is not the highest single of the player.", "played", "state");
        }
    }

    public static class state_expr_10
    {
        public static void eval()
        {
            StateDefs.Def("nnext-only-single?", new LastCardPredicate(), "Returns true if the player after the next one holds a single card.", "state");
        }
    }

    public static class state_expr_11
    {
        public static void eval()
        {
            StateDefs.Def("last-move?", new IsNextPlayer(), "Returns true if the `move` plays the whole hand of the next player.", "state", "move");
        }
    }

    public static class state_expr_12
    {
        public static void eval()
        {
            StateDefs.Def("update-players", new PenaltySpanRenderer(), "Returns the players after the `move` of the next player.", "state", "move");
        }
    }

    public static class state_expr_13
    {
        public static void eval()
        {
            StateDefs.Def("update-on-table", new CombinationMessageFn(), "Returns the on-table [combi pass-cnt] after the `move`.", "player-count", "on-table", "move");
        }
    }

    public static class state_expr_14
    {
        public static void eval()
        {
            StateDefs.Def("update-on-turn", new AppendPairReducer(), "Returns the on-turn plays [[combi pos] ...] after the `move` at `pos`, restarted on a new turn.", "on-turn", "move", "pos", "new-turn?");
        }
    }

    public static class state_expr_15
    {
        public static void eval()
        {
            StateDefs.Def("update-next-pos", new NextPositionFn(), "Returns the position after `pos`.", "pos", "player-count");
        }
    }

    public static class state_expr_16
    {
        public static void eval()
        {
            // Follows the same import-then-factories order as the BTPlayer step.
            Compiler.CurrentNamespace.importClass(typeof(norsavel.big_two.state.BTGameState));
            // The seven fields, in record order, form the arity of ->BTGameState; map->BTGameState
            // takes a map whose keys are the same names as keywords.
            StateDefs.Record("BTGameState", new BTGameStateConstructor(), new BTGameStateFromMap(), StateDefs.Args("players", "on-table", "on-turn", "next-pos", "move-cnt", "game-over?", "rules"));
        }
    }

    public static class state_expr_17
    {
        public static void eval()
        {
            StateDefs.Def("bt-game-state", new GameSetupFunction(), "Returns a [[BTGameState]] of the players dealt `hands`.", "hands", "&", "[on-table on-turn next-pos move-cnt game-over? rules]");
        }
    }
}
