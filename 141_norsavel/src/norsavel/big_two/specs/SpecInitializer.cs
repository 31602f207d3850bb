/*
 * Sets up the Clojure namespace that holds the Big Two spec generators, then binds its generator
 * vars in a fixed order. Initialize runs the namespace setup first, which switches into the
 * namespace, loads the aliased libraries and records the namespace in the loaded-libs set; the
 * later steps then define generators. The AFunction subclasses are the function bodies those
 * definitions bind or nest. A player is built through three nested binds, one per value passed to
 * the player constructor. Each class looks up its Vars once in its static constructor but reads
 * their roots on every call, so a later rebinding of a root is still picked up. cards-cg must be
 * bound before combis-cg is defined, and player-cg before players-cg is called.
 */
using System;
using clojure.lang;

/// <summary>
/// Entry point that evaluates the namespace's top-level forms one after another.
/// </summary>
public static class SpecInitializer
{
    /// <summary>
    /// The order matters: registry_expr_2 must run first so the namespace and its aliases exist,
    /// and generators_expr_1 must come before generators_expr_2, which reads the cards-cg root when
    /// it runs.
    /// </summary>
    public static void Initialize()
    {
        // Creates and enters the namespace and loads its dependencies before any var in it is
        // bound.
        norsavel.big_two.specs.registry_expr_2.eval();
        norsavel.big_two.specs.generators_expr_1.eval();
        norsavel.big_two.specs.generators_expr_2.eval();
        norsavel.big_two.specs.generators_expr_3.eval();
        norsavel.big_two.specs.generators_expr_4.eval();
        norsavel.big_two.specs.generators_expr_5.eval();
        norsavel.big_two.specs.generators_expr_6.eval();
        norsavel.big_two.specs.generators_expr_7.eval();
        norsavel.big_two.specs.generators_expr_8.eval();
        norsavel.big_two.specs.generators_expr_9.eval();
        norsavel.big_two.specs.generators_expr_10.eval();
        norsavel.big_two.specs.generators_expr_11.eval();
        norsavel.big_two.specs.generators_expr_12.eval();
        norsavel.big_two.specs.generators_expr_13.eval();
        norsavel.big_two.specs.generators_expr_14.eval();
        norsavel.big_two.specs.generators_expr_15.eval();
    }
}

/// <summary>
/// Zero-argument function that refers clojure.core into the current namespace and requires the
/// test.check, spec gen, card, combination, combination type, state and spec utils libraries under
/// the aliases cgen, gen, card, combi, t, state and utils.
/// </summary>
public class NamespaceRequirer : AFunction
{
    internal static Var ReferVar;
    internal static Var RequireVar;

    /// <summary>
    /// Resolves refer and require once per process; their roots are dereferenced at each invoke.
    /// </summary>
    static NamespaceRequirer()
    {
        ReferVar = RT.var("clojure.core", "refer");
        RequireVar = RT.var("clojure.core", "require");
    }

    public override object invoke()
    {
        // Pushes an empty binding frame so that any thread-local rebinding made while requiring
        // stays inside this call.
        Var.pushThreadBindings(PersistentArrayMap.EMPTY);
        try
        {
            ((IFn)ReferVar.getRawRoot()).invoke(Symbol.intern(null, "clojure.core"));
            // Passes every library as a [lib :as alias] vector in a single require call, and
            // returns whatever require returns.
            return ((IFn)RequireVar.getRawRoot()).invoke(
                RT.vector(Symbol.intern(null, "clojure.test.check.generators"), Keyword.intern(null, "as"), Symbol.intern(null, "cgen")),
                RT.vector(Symbol.intern(null, "clojure.spec.gen.alpha"), Keyword.intern(null, "as"), Symbol.intern(null, "gen")),
                RT.vector(Symbol.intern(null, "norsavel.poker-utils.card"), Keyword.intern(null, "as"), Symbol.intern(null, "card")),
                RT.vector(Symbol.intern(null, "norsavel.big-two.combination"), Keyword.intern(null, "as"), Symbol.intern(null, "combi")),
                RT.vector(Symbol.intern(null, "norsavel.big-two.combination.type"), Keyword.intern(null, "as"), Symbol.intern(null, "t")),
                RT.vector(Symbol.intern(null, "norsavel.big-two.state"), Keyword.intern(null, "as"), Symbol.intern(null, "state")),
                RT.vector(Symbol.intern(null, "norsavel.big-two.specs.utils"), Keyword.intern(null, "as"), Symbol.intern(null, "utils")));
        }
        finally
        {
            // Runs in finally, so the binding frame pushed above is removed even if refer or
            // require throws.
            Var.popThreadBindings();
        }
    }

    /// <summary>
    /// Only the zero-argument call is supported.
    /// </summary>
    public override bool HasArity(int arity)
    {
        return arity == 0;
    }
}

/// <summary>
/// Adds the generators namespace symbol, with its doc string as metadata, to the clojure.core
/// *loaded-libs* ref. It uses commute, so it must run inside a transaction; registry_expr_2 runs it
/// through LockingTransaction.runInTransaction.
/// </summary>
public class LoadedLibsRegistrar : AFunction
{
    internal static Var CommuteVar;
    internal static Var ConjVar;
    internal static Var DerefVar;

    static LoadedLibsRegistrar()
    {
        CommuteVar = RT.var("clojure.core", "commute");
        ConjVar = RT.var("clojure.core", "conj");
        DerefVar = RT.var("clojure.core", "deref");
    }

    public override object invoke()
    {
        // Dereferences the *loaded-libs* var, which yields the ref itself; that ref is what
        // commute updates.
        object loadedLibs = ((IFn)DerefVar.getRawRoot()).invoke(RT.var("clojure.core", "*loaded-libs*"));
        Symbol nsName = (Symbol)((IObj)Symbol.intern(null, "norsavel.big-two.specs.generators")).withMeta(RT.mapUniqueKeys(Keyword.intern(null, "doc"), "Generators for the [[big-two]] specs for property-based (generative) testing.\n\n  ## Motivation\n\n  Custom generators were required because of the interdependance between the functions inputs.\n\n  ## Naming convention\n\n  - -cg for custom generator."));
        // commute applies conj to the ref's current set, so the symbol is added once no matter how
        // many times this runs.
        return ((IFn)CommuteVar.getRawRoot()).invoke(loadedLibs, ConjVar.getRawRoot(), nsName);
    }

    public override bool HasArity(int arity)
    {
        return arity == 0;
    }
}

/// <summary>
/// Splits a card collection into groups with utils/random-partition and turns each group into a
/// combination, returning them as a vector.
/// </summary>
public class CombiPartitioner : AFunction
{
    internal static Var VecVar;
    internal static Var MapVar;
    internal static Var BtCombinationVar;
    internal static Var RandomPartitionVar;

    static CombiPartitioner()
    {
        VecVar = RT.var("clojure.core", "vec");
        MapVar = RT.var("clojure.core", "map");
        BtCombinationVar = RT.var("norsavel.big-two.combination", "bt-combination");
        RandomPartitionVar = RT.var("norsavel.big-two.specs.utils", "random-partition");
    }

    public override object invoke(object cards)
    {
        object partitions = ((IFn)RandomPartitionVar.getRawRoot()).invoke(cards);
        // vec realizes the lazy map, so every group's bt-combination call happens here. For
        // example, three groups yield a three-element vector of combinations.
        return ((IFn)VecVar.getRawRoot()).invoke(((IFn)MapVar.getRawRoot()).invoke(BtCombinationVar.getRawRoot(), partitions));
    }

    public override bool HasArity(int arity)
    {
        return arity == 1;
    }
}

/// <summary>
/// Innermost step of the player generator: it holds the combi and the value from the previous bind,
/// and receives the last value.
/// </summary>
public class CombiPlayerGenerator : AFunction
{
    internal static Var IsGeneratorVar;
    internal static Var BTPlayerCtorVar;
    internal static Var ReturnVar;
    /// <summary>
    /// Set by PlayerChoiceGenerator before the instance is handed to bind.
    /// </summary>
    internal object combi;
    /// <summary>
    /// Holds the boolean that PlayerChoiceGenerator's bind received, despite its name.
    /// </summary>
    internal object Position;

    static CombiPlayerGenerator()
    {
        IsGeneratorVar = RT.var("clojure.test.check.generators", "generator?");
        BTPlayerCtorVar = RT.var("norsavel.big-two.state", "->BTPlayer");
        ReturnVar = RT.var("clojure.test.check.generators", "return");
    }

    public override object invoke(object choice)
    {
        // Builds the player from the combi and the two generated booleans, in that argument order.
        object player = ((IFn)BTPlayerCtorVar.getRawRoot()).invoke(combi, Position, choice);
        object isGenerator = ((IFn)IsGeneratorVar.getRawRoot()).invoke(player);
        // bind needs a generator back, so a plain player is wrapped with cgen/return; a result
        // that already is a generator is returned as is.
        return RT.booleanCast(isGenerator) ? player : ((IFn)ReturnVar.getRawRoot()).invoke(player);
    }

    public override bool HasArity(int arity)
    {
        return arity == 1;
    }
}

/// <summary>
/// Middle step of the player generator: it holds the combi, takes the first generated boolean, and
/// binds a second boolean generator to a CombiPlayerGenerator carrying both.
/// </summary>
public class PlayerChoiceGenerator : AFunction
{
    internal static Var BindVar;
    internal static Var IsGeneratorVar;
    internal static Var BTPlayerCtorVar;
    internal static Var ReturnVar;
    internal static Var BooleanVar;
    internal object combi;

    static PlayerChoiceGenerator()
    {
        BindVar = RT.var("clojure.test.check.generators", "bind");
        IsGeneratorVar = RT.var("clojure.test.check.generators", "generator?");
        BTPlayerCtorVar = RT.var("norsavel.big-two.state", "->BTPlayer");
        ReturnVar = RT.var("clojure.test.check.generators", "return");
        BooleanVar = RT.var("clojure.spec.gen.alpha", "boolean");
    }

    /// <summary>
    /// The argument named position receives the boolean produced by the bind in PlayerChoiceBinder.
    /// </summary>
    public override object invoke(object position)
    {
        IFn bind = (IFn)BindVar.getRawRoot();
        object booleanGen = ((IFn)BooleanVar.getRawRoot()).invoke();
        CombiPlayerGenerator next = new CombiPlayerGenerator();
        next.combi = combi;
        next.Position = position;
        // Each call creates a new CombiPlayerGenerator, so no state is shared between draws.
        return bind.invoke(booleanGen, next);
    }

    public override bool HasArity(int arity)
    {
        return arity == 1;
    }
}

/// <summary>
/// Receives the combi from PlayerGenerator's bind and starts the first boolean draw, storing the
/// combi on a new PlayerChoiceGenerator.
/// </summary>
public class PlayerChoiceBinder : AFunction
{
    internal static Var BindVar;
    internal static Var IsGeneratorVar;
    internal static Var BTPlayerCtorVar;
    internal static Var ReturnVar;
    internal static Var BooleanVar;

    static PlayerChoiceBinder()
    {
        BindVar = RT.var("clojure.test.check.generators", "bind");
        IsGeneratorVar = RT.var("clojure.test.check.generators", "generator?");
        BTPlayerCtorVar = RT.var("norsavel.big-two.state", "->BTPlayer");
        ReturnVar = RT.var("clojure.test.check.generators", "return");
        BooleanVar = RT.var("clojure.spec.gen.alpha", "boolean");
    }

    /// <summary>
    /// Builds a fresh continuation on every call, so concurrent or repeated draws do not share the
    /// combi field.
    /// </summary>
    public override object invoke(object combi)
    {
        IFn bind = (IFn)BindVar.getRawRoot();
        object booleanGen = ((IFn)BooleanVar.getRawRoot()).invoke();
        PlayerChoiceGenerator next = new PlayerChoiceGenerator();
        next.combi = combi;
        return bind.invoke(booleanGen, next);
    }

    public override bool HasArity(int arity)
    {
        return arity == 1;
    }
}

/// <summary>
/// Value bound to player-cg: turns a combi into a generator of players.
/// </summary>
public class PlayerGenerator : AFunction
{
    internal static Var BindVar;
    internal static Var IsGeneratorVar;
    internal static Var BTPlayerCtorVar;
    internal static Var SpecReturnVar;
    internal static Var ReturnVar;
    internal static Var BooleanVar;

    static PlayerGenerator()
    {
        BindVar = RT.var("clojure.test.check.generators", "bind");
        IsGeneratorVar = RT.var("clojure.test.check.generators", "generator?");
        BTPlayerCtorVar = RT.var("norsavel.big-two.state", "->BTPlayer");
        SpecReturnVar = RT.var("clojure.spec.gen.alpha", "return");
        ReturnVar = RT.var("clojure.test.check.generators", "return");
        BooleanVar = RT.var("clojure.spec.gen.alpha", "boolean");
    }

    public override object invoke(object combi)
    {
        // Wraps the combi in a constant generator and binds it to PlayerChoiceBinder, so the
        // result draws two booleans and yields the player built from combi and those booleans.
        return ((IFn)BindVar.getRawRoot()).invoke(((IFn)SpecReturnVar.getRawRoot()).invoke(combi), new PlayerChoiceBinder());
    }

    public override bool HasArity(int arity)
    {
        return arity == 1;
    }
}

/// <summary>
/// Value bound to players-cg: builds one player per combi and returns them as a constant generator.
/// </summary>
public class PlayersGenerator : AFunction
{
    internal static Var VecVar;
    internal static Var PlayerGeneratorVar;
    internal static Var MapVar;
    internal static Var SpecReturnVar;
    internal static Var GenerateVar;

    static PlayersGenerator()
    {
        VecVar = RT.var("clojure.core", "vec");
        PlayerGeneratorVar = RT.var("norsavel.big-two.specs.generators", "player-cg");
        MapVar = RT.var("clojure.core", "map");
        SpecReturnVar = RT.var("clojure.spec.gen.alpha", "return");
        GenerateVar = RT.var("clojure.spec.gen.alpha", "generate");
    }

    public override object invoke(object combis)
    {
        // Maps player-cg over the combis to get one generator each, then gen/generate samples each
        // generator once; vec forces this, so all sampling happens during this call. Three combis
        // give a vector of three players.
        object obj = ((IFn)VecVar.getRawRoot()).invoke(((IFn)MapVar.getRawRoot()).invoke(GenerateVar.getRawRoot(), ((IFn)MapVar.getRawRoot()).invoke(PlayerGeneratorVar.getRawRoot(), combis)));
        // The sampled vector is wrapped with gen/return, so the resulting generator yields that
        // same vector every time.
        return ((IFn)SpecReturnVar.getRawRoot()).invoke(obj);
    }

    public override bool HasArity(int arity)
    {
        return arity == 1;
    }
}

/// <summary>
/// Continuation for on-table-cg: receives the [combi passes] pair drawn by the tuple generator.
/// </summary>
public class OnTableTypeGenerator : AFunction
{
    internal static Var IsGeneratorVar;
    internal static Var CombiTypeVar;
    internal static Var SpecReturnVar;
    internal static Var BtCombinationVar;
    internal static Var ReturnVar;
    internal static Var FirstVar;

    static OnTableTypeGenerator()
    {
        IsGeneratorVar = RT.var("clojure.test.check.generators", "generator?");
        CombiTypeVar = RT.var("norsavel.big-two.combination", "-type");
        SpecReturnVar = RT.var("clojure.spec.gen.alpha", "return");
        BtCombinationVar = RT.var("norsavel.big-two.combination", "bt-combination");
        ReturnVar = RT.var("clojure.test.check.generators", "return");
        FirstVar = RT.var("clojure.core", "first");
    }

    public override object invoke(object table)
    {
        // Takes the combi from the pair and asks combi/-type for its type.
        object combiType = ((IFn)CombiTypeVar.getRawRoot()).invoke(((IFn)FirstVar.getRawRoot()).invoke(table));
        // If the type is nil or false, the pair is replaced by a combination built from nil with 0
        // passes. Otherwise the drawn pair is kept unchanged.
        object onTable = RT.booleanCast(combiType) ? table : RT.vector(((IFn)BtCombinationVar.getRawRoot()).invoke(null), 0L);
        object result = ((IFn)SpecReturnVar.getRawRoot()).invoke(onTable);
        object isGenerator = ((IFn)IsGeneratorVar.getRawRoot()).invoke(result);
        // bind needs a generator back, so the value is wrapped with cgen/return unless it already
        // is a generator.
        return RT.booleanCast(isGenerator) ? result : ((IFn)ReturnVar.getRawRoot()).invoke(result);
    }

    public override bool HasArity(int arity)
    {
        return arity == 1;
    }
}

/// <summary>
/// Value bound to on-table-cg: generates a [combi passes] pair from a fixed combi and a player
/// count.
/// </summary>
public class OnTableGenerator : AFunction
{
    internal static Var BindVar;
    internal static Var SubtractVar;
    internal static Var IsGeneratorVar;
    internal static Var CombiTypeVar;
    internal static Var ChooseVar;
    internal static Var SpecReturnVar;
    internal static Var BtCombinationVar;
    internal static Var ReturnVar;
    internal static Var FirstVar;
    internal static Var TupleVar;

    static OnTableGenerator()
    {
        BindVar = RT.var("clojure.test.check.generators", "bind");
        SubtractVar = RT.var("clojure.core", "-");
        IsGeneratorVar = RT.var("clojure.test.check.generators", "generator?");
        CombiTypeVar = RT.var("norsavel.big-two.combination", "-type");
        ChooseVar = RT.var("clojure.spec.gen.alpha", "choose");
        SpecReturnVar = RT.var("clojure.spec.gen.alpha", "return");
        BtCombinationVar = RT.var("norsavel.big-two.combination", "bt-combination");
        ReturnVar = RT.var("clojure.test.check.generators", "return");
        FirstVar = RT.var("clojure.core", "first");
        TupleVar = RT.var("clojure.spec.gen.alpha", "tuple");
    }

    public override object invoke(object combi, object nb_players)
    {
        // The upper bound of the pass count is nb_players minus 2. With 4 players it is 2, so
        // passes are drawn from 0 to 2 inclusive.
        object maxPass = ((IFn)SubtractVar.getRawRoot()).invoke(nb_players, 2L);
        // Pairs a constant generator of the combi with a uniform choice of the pass count.
        object tuple = ((IFn)TupleVar.getRawRoot()).invoke(((IFn)SpecReturnVar.getRawRoot()).invoke(combi), ((IFn)ChooseVar.getRawRoot()).invoke(0L, maxPass));
        // OnTableTypeGenerator then checks the drawn combi's type and can replace the pair.
        return ((IFn)BindVar.getRawRoot()).invoke(tuple, new OnTableTypeGenerator());
    }

    public override bool HasArity(int arity)
    {
        return arity == 2;
    }
}

/// <summary>
/// Value bound to on-turn-cg: keeps only the combi from an on-table pair and joins it with the next
/// position.
/// </summary>
public class OnTurnGenerator : AFunction
{
    internal static Var SpecReturnVar;
    internal static Var FirstVar;

    static OnTurnGenerator()
    {
        SpecReturnVar = RT.var("clojure.spec.gen.alpha", "return");
        FirstVar = RT.var("clojure.core", "first");
    }

    public override object invoke(object on_table, object next_pos)
    {
        // The result is nested one level deeper than the pair. For example, on_table [c 1] and
        // next_pos 2 give a constant generator of [[c 2]].
        return ((IFn)SpecReturnVar.getRawRoot()).invoke(RT.vector(RT.vector(((IFn)FirstVar.getRawRoot()).invoke(on_table), next_pos)));
    }

    public override bool HasArity(int arity)
    {
        return arity == 2;
    }
}

/// <summary>
/// Picks a position from 0 up to utils/max-pos of the players, inclusive at both ends.
/// </summary>
public class MaxPosChooser : AFunction
{
    internal static Var ChooseVar;
    internal static Var MaxPosVar;

    static MaxPosChooser()
    {
        ChooseVar = RT.var("clojure.spec.gen.alpha", "choose");
        MaxPosVar = RT.var("norsavel.big-two.specs.utils", "max-pos");
    }

    public override object invoke(object players)
    {
        // utils/max-pos is read through the var root on each call, so the bound tracks its current
        // definition.
        return ((IFn)ChooseVar.getRawRoot()).invoke(0L, ((IFn)MaxPosVar.getRawRoot()).invoke(players));
    }

    public override bool HasArity(int arity)
    {
        return arity == 1;
    }
}

namespace norsavel.big_two.specs
{
    /// <summary>
    /// First top-level form: declares the namespace with its doc metadata and loads its
    /// dependencies.
    /// </summary>
    public static class registry_expr_2
    {
        public static void eval()
        {
            IPersistentMap nsMeta = RT.mapUniqueKeys(Keyword.intern(null, "doc"), "Generators for the [[big-two]] specs for property-based (generative) testing.\n\n  ## Motivation\n\n  Custom generators were required because of the interdependance between the functions inputs.\n\n  ## Naming convention\n\n  - -cg for custom generator.");
            // The same doc map is attached to the symbol and then reset on the namespace object,
            // so both carry it.
            Symbol nsName = (Symbol)((IObj)Symbol.intern(null, "norsavel.big-two.specs.generators")).withMeta(nsMeta);
            ((IFn)RT.var("clojure.core", "in-ns").getRawRoot()).invoke(nsName);
            ((AReference)Namespace.find(nsName)).resetMeta(nsMeta);
            ((IFn)new NamespaceRequirer()).invoke();
            // Registration in *loaded-libs* is skipped only when the symbol is clojure.core.
            if (!nsName.Equals(Symbol.intern(null, "clojure.core")))
            {
                // commute inside LoadedLibsRegistrar is allowed only within a transaction, which
                // this call provides.
                LockingTransaction.runInTransaction(new LoadedLibsRegistrar());
            }
        }
    }

    /// <summary>
    /// Binds cards-cg, the generator that every later card-based generator draws from.
    /// </summary>
    public static class generators_expr_1
    {
        public static void eval()
        {
            Var var = RT.var("norsavel.big-two.specs.generators", "cards-cg");
            // Builds the deck once, when this form is evaluated, and the same deck serves every
            // draw.
            object deck = ((IFn)RT.var("norsavel.poker-utils.card", "full-deck").getRawRoot()).invoke(0L, false);
            // Vector size is bounded by utils/nb-cards-min and utils/nb-cards-max, read at
            // evaluation time. max-tries lets the distinct-vector generator retry duplicate picks
            // up to 1000 times.
            object options = RT.mapUniqueKeys(Keyword.intern(null, "min-elements"), RT.var("norsavel.big-two.specs.utils", "nb-cards-min").getRawRoot(), Keyword.intern(null, "max-elements"), RT.var("norsavel.big-two.specs.utils", "nb-cards-max").getRawRoot(), Keyword.intern(null, "max-tries"), 1000L);
            // elements picks cards from the deck, and vector-distinct keeps only vectors with no
            // repeated card.
            var.bindRoot(((IFn)RT.var("clojure.spec.gen.alpha", "vector-distinct").getRawRoot()).invoke(((IFn)RT.var("clojure.spec.gen.alpha", "elements").getRawRoot()).invoke(deck), options));
            // Metadata records the doc string and the source location of the definition.
            var.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "doc"), "Generates a vector of distinct cards.\n  Ex: [{:suit :h :num :8} {:suit :s :num :9}].", Keyword.intern(null, "source-span"), RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 21, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 27, Keyword.intern(null, "end-column"), 43), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 21, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/norsavel/big-two-master/src/norsavel/big_two/specs/generators.clj"));
        }
    }

    /// <summary>
    /// Binds combis-cg, which splits each generated card vector into combinations, so no card
    /// appears in two combinations.
    /// </summary>
    public static class generators_expr_2
    {
        public static void eval()
        {
            Var var = RT.var("norsavel.big-two.specs.generators", "combis-cg");
            object partitioner = ((IObj)new CombiPartitioner()).withMeta(RT.mapUniqueKeys(Keyword.intern(null, "line"), 33, Keyword.intern(null, "column"), 14, Keyword.intern(null, "source-span"), RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 33, Keyword.intern(null, "start-column"), 14, Keyword.intern(null, "end-line"), 36, Keyword.intern(null, "end-column"), 34)));
            // Reads the cards-cg root now, not at draw time, so generators_expr_1 must already
            // have run.
            var.bindRoot(((IFn)RT.var("clojure.spec.gen.alpha", "fmap").getRawRoot()).invoke(partitioner, RT.var("norsavel.big-two.specs.generators", "cards-cg").getRawRoot()));
            var.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "doc"), "Generates the combinations for the players and on-table.\n  This allows us to generate cards-on-table which are different from player cards.\n  Ex: [Combi-player1 Combi-player2 Combi-on-table].", Keyword.intern(null, "source-span"), RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 29, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 37, Keyword.intern(null, "end-column"), 23), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 29, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/norsavel/big-two-master/src/norsavel/big_two/specs/generators.clj"));
        }
    }

    public static class generators_expr_3
    {
        public static void eval()
        {
            Var var = RT.var("norsavel.big-two.specs.generators", "player-cg");
            // player-cg is bound to a function rather than a generator, so callers pass a combi to
            // get a generator.
            var.bindRoot(new PlayerGenerator());
            var.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] { RT.vector(Symbol.intern(null, "combi")) }), Keyword.intern(null, "doc"), "Generates a player.\n  Takes a `combi` and returns a [[BTPlayer]].", Keyword.intern(null, "source-span"), RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 39, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 46, Keyword.intern(null, "end-column"), 61), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 39, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/norsavel/big-two-master/src/norsavel/big_two/specs/generators.clj"));
        }
    }

    public static class generators_expr_4
    {
        public static void eval()
        {
            Var var = RT.var("norsavel.big-two.specs.generators", "players-cg");
            // players-cg looks up player-cg when it is called, so player-cg must be bound first.
            var.bindRoot(new PlayersGenerator());
            var.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] { RT.vector(Symbol.intern(null, "combis")) }), Keyword.intern(null, "doc"), "Generates the players.\n  Takes a list of `combis` and returns a vector of [[BTPlayer]].", Keyword.intern(null, "source-span"), RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 48, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 56, Keyword.intern(null, "end-column"), 27), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 48, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/norsavel/big-two-master/src/norsavel/big_two/specs/generators.clj"));
        }
    }

    public static class generators_expr_5
    {
        public static void eval()
        {
            Var var = RT.var("norsavel.big-two.specs.generators", "on-table-cg");
            // Takes a combi and a player count; the arglists metadata records that order.
            var.bindRoot(new OnTableGenerator());
            var.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] { RT.vector(Symbol.intern(null, "combi"), Symbol.intern(null, "nb-players")) }), Keyword.intern(null, "doc"), "Generates on-table.\n  Returns a vector with the `combi` and the number of passes based on the `nb-players`.\n  Returns empty table if the combi is not of legal type.\n  Ex: [Combi 0].", Keyword.intern(null, "source-span"), RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 58, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 68, Keyword.intern(null, "end-column"), 53), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 58, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/norsavel/big-two-master/src/norsavel/big_two/specs/generators.clj"));
        }
    }

    public static class generators_expr_6
    {
        public static void eval()
        {
            Var var = RT.var("norsavel.big-two.specs.generators", "on-turn-cg");
            // Takes an on-table pair and the next position, returning a constant generator.
            var.bindRoot(new OnTurnGenerator());
            var.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] { RT.vector(Symbol.intern(null, "on-table"), Symbol.intern(null, "next-pos")) }), Keyword.intern(null, "doc"), "Generates on-turn.\n  Returns a vector with the `[combi pos]`.", Keyword.intern(null, "source-span"), RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 70, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 74, Keyword.intern(null, "end-column"), 46), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 70, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/norsavel/big-two-master/src/norsavel/big_two/specs/generators.clj"));
        }
    }
}
