/*
 * Registers the Big Two game specs in the clojure.spec registry by calling spec.alpha's
 * implementation functions directly rather than its macros. big_two_expr_4 switches into the
 * registry namespace and runs its loading steps, and each registry_expr class then registers one
 * keyword. RegistryDefs holds the shared pieces. Every Def pairs two things: a quoted form, built
 * with Form and S so that describe and explain report readable s/ syntax, and the spec object that
 * actually validates. Specs refer to one another only by keyword, such as
 * :norsavel.big-two.specs.registry/cards.
 */
using System.Collections;
using clojure.lang;

namespace norsavel
{
    public static class big_two_expr_4
    {
        public static void eval()
        {
            // in-ns makes the registry namespace current, creating it if needed, before the loader
            // and the transaction run.
            Symbol nsName = Symbol.intern(null, "norsavel.big-two.specs.registry");
            ((IFn)RT.var("clojure.core", "in-ns").getRawRoot()).invoke(nsName);
            ((IFn)new RequireLoader()).invoke();
            // The namespace name is fixed and is not clojure.core, so this test holds and the
            // transaction always runs.
            if (!nsName.Equals(Symbol.intern(null, "clojure.core")))
            {
                LockingTransaction.runInTransaction(new RefUpdater());
            }
        }
    }
}

namespace norsavel.big_two.specs
{
    /// <summary>The s/def forms of the registry: their quoted form and the spec object they register.</summary>
    internal static class RegistryDefs
    {
        /// <summary>
        /// This is the namespace of the registry's own keywords. For example, K(R, "card") gives
        /// :norsavel.big-two.specs.registry/card.
        /// </summary>
        internal const string R = "norsavel.big-two.specs.registry";

        internal static Keyword K(string ns, string name) { return Keyword.intern(ns, name); }

        /// <summary>
        /// Qualifying with clojure.spec.alpha makes quoted forms print as spec calls, so S("keys")
        /// is clojure.spec.alpha/keys.
        /// </summary>
        internal static Symbol S(string name) { return Symbol.intern("clojure.spec.alpha", name); }

        /// <summary>
        /// The params array becomes a persistent list in argument order, so Form(S("coll-of"),
        /// card) is the list (clojure.spec.alpha/coll-of card).
        /// </summary>
        internal static object Form(params object[] items) { return PersistentList.create((IList)items); }

        /// <summary>
        /// def-impl stores spec under name in the global registry. The form is only what s/form and
        /// explain report, so it has to be kept in step with the spec by hand.
        /// </summary>
        internal static void Def(Keyword name, object form, object spec)
        {
            ((IFn)RT.var("clojure.spec.alpha", "def-impl").getRawRoot()).invoke(name, form, spec);
        }

        /// <summary>(s/keys :req-un req :opt-un opt): the map predicate, a key check per required key, and the keys predicate.</summary>
        internal static object Keys(object[] req, object[] opt, object[] predExprs, IFn keysPred)
        {
            // For :req-un, each required spec key is matched against the map's unqualified key of
            // the same name. For example, :card/suit is looked for as :suit, while :card/suit
            // itself stays in req-specs to validate the value.
            object[] reqKeys = new object[req.Length];
            for (int i = 0; i < req.Length; i++) reqKeys[i] = Keyword.intern(null, ((Keyword)req[i]).Name);
            // All callers pass the map check first in predExprs and then one check per required
            // key, in req order. keysPred is the single combined predicate.
            return ((IFn)RT.var("clojure.spec.alpha", "map-spec-impl").getRawRoot()).invoke(RT.mapUniqueKeys(
                Keyword.intern(null, "req-un"), RT.vector(req), Keyword.intern(null, "opt-un"), RT.vector(opt),
                Keyword.intern(null, "req-keys"), RT.vector(reqKeys), Keyword.intern(null, "req-specs"), RT.vector(req),
                Keyword.intern(null, "pred-exprs"), RT.vector(predExprs), Keyword.intern(null, "keys-pred"), keysPred));
        }

        internal static object KeysForm(object[] req, object[] opt)
        {
            // Callers pass either required keys or optional keys, never both, so only one clause
            // is emitted. Required keys give (s/keys :req-un [...]); otherwise the form is (s/keys
            // :opt-un [...]).
            return req.Length > 0 ? Form(S("keys"), Keyword.intern(null, "req-un"), RT.vector(req)) : Form(S("keys"), Keyword.intern(null, "opt-un"), RT.vector(opt));
        }

        /// <summary>(s/coll-of pred), the collection checked by `cpred`.</summary>
        internal static object CollOf(object predForm, object pred, IFn cpred)
        {
            // every-impl gets the form (s/coll-of predForm), the element spec pred, and cpred
            // under ::cpred as the test on the collection itself. The nil means no custom
            // generator.
            return ((IFn)RT.var("clojure.spec.alpha", "every-impl").getRawRoot()).invoke(Form(S("coll-of"), predForm), pred, RT.mapUniqueKeys(K("clojure.spec.alpha", "cpred"), cpred), null);
        }

        /// <summary>(s/cat k1 p1 k2 p2)</summary>
        internal static object Cat(object k1, object p1, object k2, object p2)
        {
            // The part names are given in order, and the predicates vector is passed again as the
            // forms. This works because each part here is a registered keyword, which prints as
            // itself.
            return ((IFn)RT.var("clojure.spec.alpha", "cat-impl").getRawRoot()).invoke(RT.vector(k1, k2), RT.vector(p1, p2), RT.vector(p1, p2));
        }

        internal static object WithGen(object spec, object generator)
        {
            // constantly makes the spec's generator function return this same generator on every
            // call.
            return ((IFn)RT.var("clojure.spec.alpha", "with-gen").getRawRoot()).invoke(spec, ((IFn)RT.var("clojure.core", "constantly").getRawRoot()).invoke(generator));
        }

        internal static object Generator(string name)
        {
            // The var's root is read once, when the spec is registered, so redefining the
            // generator later does not reach a spec already defined.
            return RT.var("norsavel.big-two.specs.generators", name).getRawRoot();
        }
    }

    public static class registry_expr_7
    {
        public static void eval()
        {
            // These four keys are required and are looked up unqualified as :suit, :num, :deck-id
            // and :id.
            object[] req = { RegistryDefs.K("card", "suit"), RegistryDefs.K("card", "num"), RegistryDefs.K("card", "deck-id"), RegistryDefs.K("card", "id") };
            // There are five checks: the map check first, then one per required key in req order.
            // CardValidator is the combined predicate.
            RegistryDefs.Def(RegistryDefs.K(RegistryDefs.R, "card"), RegistryDefs.KeysForm(req, new object[0]),
                RegistryDefs.Keys(req, new object[0], new object[] { new MapCheck(), new SuitKeyCheck(), new NumKeyCheck(), new DeckIdKeyCheck(), new IdKeyCheck() }, new CardValidator()));
        }
    }

    public static class registry_expr_8
    {
        public static void eval()
        {
            Keyword card = RegistryDefs.K(RegistryDefs.R, "card");
            // Each element is validated against the spec registered as
            // :norsavel.big-two.specs.registry/card, and CollectionCheck tests the outer
            // collection.
            RegistryDefs.Def(RegistryDefs.K(RegistryDefs.R, "cards"), RegistryDefs.Form(RegistryDefs.S("coll-of"), card), RegistryDefs.CollOf(card, card, new CollectionCheck()));
        }
    }

    public static class registry_expr_9
    {
        public static void eval()
        {
            // The form records max-player only as an unevaluated symbol. The accepted range comes
            // from PlayerIndexCheck, so changing the limit means changing that check as well.
            object form = RegistryDefs.Form(RegistryDefs.S("int-in"), 0L, Symbol.intern("norsavel.big-two.specs.utils", "max-player"));
            // PlayerRangeGen is the generator here; the form is only descriptive.
            RegistryDefs.Def(RegistryDefs.K(RegistryDefs.R, "pos"), form, ((IFn)RT.var("clojure.spec.alpha", "spec-impl").getRawRoot()).invoke(form, new PlayerIndexCheck(), new PlayerRangeGen(), null));
        }
    }

    public static class registry_expr_12
    {
        public static void eval()
        {
            Keyword cards = RegistryDefs.K(RegistryDefs.R, "cards");
            // Registering a keyword as the spec makes :combi/cards an alias, so lookups follow to
            // :norsavel.big-two.specs.registry/cards and both accept the same values.
            RegistryDefs.Def(RegistryDefs.K("combi", "cards"), cards, cards);
        }
    }

    public static class registry_expr_13
    {
        public static void eval()
        {
            object form = RegistryDefs.Form(RegistryDefs.S("nilable"), Symbol.intern("clojure.core", "map?"));
            // nil passes, and any other value must satisfy map?. For example, nil and {} pass
            // while [] fails.
            RegistryDefs.Def(RegistryDefs.K("combi", "type"), form, ((IFn)RT.var("clojure.spec.alpha", "nilable-impl").getRawRoot()).invoke(Symbol.intern("clojure.core", "map?"), RT.var("clojure.core", "map?").getRawRoot(), null));
        }
    }

    public static class registry_expr_14
    {
        public static void eval()
        {
            // Under :req-un, these keys are looked for as :types-def and :cards.
            object[] req = { RegistryDefs.K("combi", "types-def"), RegistryDefs.K("combi", "cards") };
            RegistryDefs.Def(RegistryDefs.K(RegistryDefs.R, "combi"), RegistryDefs.KeysForm(req, new object[0]),
                RegistryDefs.Keys(req, new object[0], new object[] { new MapPredicate(), new TypesDefKeyCheck(), new CardsKeyCheck() }, new DeckValidator()));
        }
    }

    public static class registry_expr_17
    {
        public static void eval()
        {
            // A player map needs :combi, checked by the registry's combi spec, plus
            // :penalty-single? and :penalty-card?, all under those unqualified names.
            object[] req = { RegistryDefs.K(RegistryDefs.R, "combi"), RegistryDefs.K("player", "penalty-single?"), RegistryDefs.K("player", "penalty-card?") };
            RegistryDefs.Def(RegistryDefs.K(RegistryDefs.R, "player"), RegistryDefs.KeysForm(req, new object[0]),
                RegistryDefs.Keys(req, new object[0], new object[] { new CombiKeyCheck(), new PenaltySingleKeyCheck(), new PenaltyCardKeyCheck() }, new PenaltyValidator()));
        }
    }

    public static class registry_expr_18
    {
        public static void eval()
        {
            Keyword player = RegistryDefs.K(RegistryDefs.R, "player");
            // Each element of players is checked against :norsavel.big-two.specs.registry/player.
            RegistryDefs.Def(RegistryDefs.K(RegistryDefs.R, "players"), RegistryDefs.Form(RegistryDefs.S("coll-of"), player), RegistryDefs.CollOf(player, player, new PlayersCollectionCheck()));
        }
    }

    public static class registry_expr_21
    {
        public static void eval()
        {
            Keyword cards = RegistryDefs.K(RegistryDefs.R, "cards"), pass = RegistryDefs.K("state.on-table", "pass");
            // Inside cat, the cards spec is a collection spec rather than a regex, so it consumes
            // one element. The value is a two-item sequence: a card collection, then a value
            // satisfying :state.on-table/pass.
            object cat = RegistryDefs.Form(RegistryDefs.S("cat"), Keyword.intern(null, "cards"), cards, Keyword.intern(null, "pass"), pass);
            // nilable lets the whole value be nil; any non-nil value must match the two-part cat.
            RegistryDefs.Def(RegistryDefs.K("state", "on-table-cards"), RegistryDefs.Form(RegistryDefs.S("nilable"), cat),
                ((IFn)RT.var("clojure.spec.alpha", "nilable-impl").getRawRoot()).invoke(cat, RegistryDefs.Cat(Keyword.intern(null, "cards"), cards, Keyword.intern(null, "pass"), pass), null));
        }
    }

    public static class registry_expr_22
    {
        public static void eval()
        {
            Keyword combi = RegistryDefs.K("state.on-table", "combi"), pass = RegistryDefs.K("state.on-table", "pass");
            // This spec is not nilable: nil has no elements to fill the two parts, so it fails.
            RegistryDefs.Def(RegistryDefs.K("state", "on-table"), RegistryDefs.Form(RegistryDefs.S("cat"), Keyword.intern(null, "combi"), combi, Keyword.intern(null, "pass"), pass),
                RegistryDefs.Cat(Keyword.intern(null, "combi"), combi, Keyword.intern(null, "pass"), pass));
        }
    }

    public static class registry_expr_23
    {
        public static void eval()
        {
            Keyword cards = RegistryDefs.K(RegistryDefs.R, "cards"), pos = RegistryDefs.K(RegistryDefs.R, "pos");
            // The s/spec wrapper appears only in the form. The element spec actually passed to
            // CollOf is the cat itself, with :cards first and :pos second.
            object cat = RegistryDefs.Form(RegistryDefs.S("spec"), RegistryDefs.Form(RegistryDefs.S("cat"), Keyword.intern(null, "cards"), cards, Keyword.intern(null, "pos"), pos));
            RegistryDefs.Def(RegistryDefs.K("state", "on-turn-cards"), RegistryDefs.Form(RegistryDefs.S("coll-of"), cat),
                RegistryDefs.CollOf(cat, RegistryDefs.Cat(Keyword.intern(null, "cards"), cards, Keyword.intern(null, "pos"), pos), new OnTurnCardsCollectionCheck()));
        }
    }

    public static class registry_expr_24
    {
        public static void eval()
        {
            Keyword combi = RegistryDefs.K(RegistryDefs.R, "combi"), pos = RegistryDefs.K(RegistryDefs.R, "pos");
            // This has the same shape as on-turn-cards, with a combi taking the place of the card
            // collection in each element.
            object cat = RegistryDefs.Form(RegistryDefs.S("spec"), RegistryDefs.Form(RegistryDefs.S("cat"), Keyword.intern(null, "combi"), combi, Keyword.intern(null, "pos"), pos));
            RegistryDefs.Def(RegistryDefs.K("state", "on-turn"), RegistryDefs.Form(RegistryDefs.S("coll-of"), cat),
                RegistryDefs.CollOf(cat, RegistryDefs.Cat(Keyword.intern(null, "combi"), combi, Keyword.intern(null, "pos"), pos), new OnTurnCollectionCheck()));
        }
    }

    public static class registry_expr_26
    {
        public static void eval()
        {
            // A set used as a spec is a membership test. :play and :none pass, and any other
            // value, including nil, fails.
            object acts = RT.set(Keyword.intern(null, "play"), Keyword.intern(null, "none"));
            RegistryDefs.Def(RegistryDefs.K("state", "next-act"), acts, acts);
        }
    }

    public static class registry_expr_30
    {
        public static void eval()
        {
            object[] req = { RegistryDefs.K(RegistryDefs.R, "players"), RegistryDefs.K("state", "on-table"), RegistryDefs.K("state", "on-turn"), RegistryDefs.K("state", "next-pos"), RegistryDefs.K("state", "game-over?"), RegistryDefs.K("state", "rules") };
            // Six required keys plus the state map check give seven pred-exprs. Here :players is
            // validated with the registry's players spec.
            object keys = RegistryDefs.Keys(req, new object[0], new object[] { new StateMapCheck(), new PlayersKeyCheck(), new OnTableKeyCheck(), new OnTurnKeyCheck(), new NextPosKeyCheck(), new GameOverKeyCheck(), new RulesKeyCheck() }, new GameStateCheck());
            // The form mirrors what WithGen builds: the keys form plus (constantly state-cg) as
            // the generator function.
            RegistryDefs.Def(RegistryDefs.K(RegistryDefs.R, "state"), RegistryDefs.Form(RegistryDefs.S("with-gen"), RegistryDefs.KeysForm(req, new object[0]), RegistryDefs.Form(Symbol.intern("clojure.core", "constantly"), Symbol.intern("norsavel.big-two.specs.generators", "state-cg"))),
                RegistryDefs.WithGen(keys, RegistryDefs.Generator("state-cg")));
        }
    }

    public static class registry_expr_32
    {
        public static void eval()
        {
            // Both bounds appear only as symbols in the form. The real range test is
            // PlayerRangeCheck, and generation comes from PlayerRangeGenFactory.
            object form = RegistryDefs.Form(RegistryDefs.S("int-in"), Symbol.intern("norsavel.big-two.specs.utils", "min-player"), Symbol.intern("norsavel.big-two.specs.utils", "max-player"));
            RegistryDefs.Def(RegistryDefs.K("setup", "nb-players"), form, ((IFn)RT.var("clojure.spec.alpha", "spec-impl").getRawRoot()).invoke(form, new PlayerRangeCheck(), new PlayerRangeGenFactory(), null));
        }
    }

    public static class registry_expr_40
    {
        public static void eval()
        {
            object[] opt = { RegistryDefs.K("setup", "shuffle?"), RegistryDefs.K("setup", "nb-players"), RegistryDefs.K("setup", "start-pos"), RegistryDefs.K("setup", "deck"), RegistryDefs.K("setup", "on-table-cards"), RegistryDefs.K("setup", "on-turn-cards"), RegistryDefs.K("setup", "types-def"), RegistryDefs.K("setup", "start-card"), RegistryDefs.K("setup", "penalty-card") };
            // With no required keys, the predicate list holds only the map check.
            object keys = RegistryDefs.Keys(new object[0], opt, new object[] { new SetupMapPredicate() }, new SetupKeysPredicate());
            RegistryDefs.Def(RegistryDefs.K(RegistryDefs.R, "setup"), RegistryDefs.Form(RegistryDefs.S("with-gen"), RegistryDefs.KeysForm(new object[0], opt), RegistryDefs.Form(Symbol.intern("clojure.core", "constantly"), Symbol.intern("norsavel.big-two.specs.generators", "setup-cg"))),
                RegistryDefs.WithGen(keys, RegistryDefs.Generator("setup-cg")));
        }
    }

    public static class registry_expr_43
    {
        public static void eval()
        {
            // A move needs :state, :pos and :cards. The :state value is checked against the full
            // registry state spec, including its own required keys.
            object[] req = { RegistryDefs.K(RegistryDefs.R, "state"), RegistryDefs.K("move", "pos"), RegistryDefs.K("move", "cards") };
            RegistryDefs.Def(RegistryDefs.K(RegistryDefs.R, "move"), RegistryDefs.KeysForm(req, new object[0]),
                RegistryDefs.Keys(req, new object[0], new object[] { new MoveMapPredicate(), new HasStateKeyCheck(), new HasPosKeyCheck(), new HasCardsKeyCheck() }, new ValidPlayerMoveCheck()));
        }
    }

    public static class registry_expr_44
    {
        public static void eval()
        {
            // This is the move spec without :cards: only the state and the position are required.
            object[] req = { RegistryDefs.K(RegistryDefs.R, "state"), RegistryDefs.K("move", "pos") };
            RegistryDefs.Def(RegistryDefs.K(RegistryDefs.R, "robot-move"), RegistryDefs.KeysForm(req, new object[0]),
                RegistryDefs.Keys(req, new object[0], new object[] { new RobotMoveMapPredicate(), new RobotMoveHasStateKeyCheck(), new RobotMoveHasPosKeyCheck() }, new ValidPosStateCheck()));
        }
    }

    public static class registry_expr_46
    {
        public static void eval()
        {
            // :remain-cards-count comes from the registry namespace, while :penalty-single? is the
            // same spec that a registry player requires.
            object[] req = { RegistryDefs.K(RegistryDefs.R, "remain-cards-count"), RegistryDefs.K("player", "penalty-single?") };
            RegistryDefs.Def(RegistryDefs.K("summary", "player"), RegistryDefs.KeysForm(req, new object[0]),
                RegistryDefs.Keys(req, new object[0], new object[] { new SummaryPlayerMapPredicate(), new HasRemainCardsKeyCheck(), new HasPenaltySingleKeyCheck() }, new ValidPenaltyMapCheck()));
        }
    }

    public static class registry_expr_47
    {
        public static void eval()
        {
            Keyword player = RegistryDefs.K("summary", "player");
            RegistryDefs.Def(RegistryDefs.K("summary", "players"), RegistryDefs.Form(RegistryDefs.S("coll-of"), player), RegistryDefs.CollOf(player, player, new IsCollectionCheck()));
        }
    }

    public static class registry_expr_48
    {
        public static void eval()
        {
            // Both this summary and the registry state use the unqualified key :players. Here it
            // is validated with :summary/players, not the registry players spec.
            object[] req = { RegistryDefs.K("summary", "players") };
            RegistryDefs.Def(RegistryDefs.K(RegistryDefs.R, "summary"), RegistryDefs.KeysForm(req, new object[0]),
                RegistryDefs.Keys(req, new object[0], new object[] { new SummaryMapPredicate(), new HasPlayersKeyCheck() }, new ValidPlayersMapCheck()));
        }
    }

    public static class registry_expr_49
    {
        public static void eval()
        {
            // A bare predicate object is registered, with clojure.core/coll? recorded only as its
            // reported form. The actual test is FinalScoreCollectionCheck.
            RegistryDefs.Def(RegistryDefs.K("score", "final"), Symbol.intern("clojure.core", "coll?"), new FinalScoreCollectionCheck());
        }
    }

    public static class registry_expr_53
    {
        public static void eval()
        {
            object[] opt = { RegistryDefs.K("score", "rounds"), RegistryDefs.K("score", "final"), RegistryDefs.K("score", "last-round-detail"), RegistryDefs.K("score", "independence") };
            object keysForm = RegistryDefs.KeysForm(new object[0], opt);
            // A nil score passes without running any key checks. A non-nil value goes to the keys
            // spec, whose four keys are all optional.
            RegistryDefs.Def(RegistryDefs.K(RegistryDefs.R, "score"), RegistryDefs.Form(RegistryDefs.S("nilable"), keysForm),
                ((IFn)RT.var("clojure.spec.alpha", "nilable-impl").getRawRoot()).invoke(keysForm, RegistryDefs.Keys(new object[0], opt, new object[] { new ScoreMapPredicate() }, new ScoreKeysPredicate()), null));
        }
    }
}
