/*
 * Builds test.check generators for the game's test data and binds each one as the root of a var in
 * the generators namespace, with doc and source-position metadata. state-pos-cg binds state-cg to
 * StateToPosGenerator. That function draws a position from next-pos-cg over the state's :players
 * and pairs it with the state through StatePosGenerator. setup-cg is a chain of nested binds: a
 * constant true goes to CardsSetupGenerator, which binds cards-cg into PlayerCountGenerator, which
 * binds a player count into SetupDeckFunction, which returns the setup map. Each inner function
 * object gets the values drawn so far through fields set before bind calls it, and it reads var
 * roots only when invoked.
 */
using System.Collections;
using clojure.lang;
using Magic;

namespace norsavel.big_two.specs
{
  public static class generators_expr_12
  {
    public static void eval()
    {
      // The root is a MoveBindGenerator instance. The :arglists metadata lists a zero-argument
      // form and a form taking state, but Clojure metadata documents arities and does not enforce
      // them.
      Var var1 = RT.var("norsavel.big-two.specs.generators", "robot-move-cg");
      var1.bindRoot(new MoveBindGenerator());
      // The source-span, line, column and file keys only describe where the definition sits, for
      // tooling. They do not change how the generator behaves.
      var1.setMeta((IPersistentMap) RT.mapUniqueKeys((object) Keyword.intern((string) null, "arglists"), (object) PersistentList.create((IList) new object[2]
      {
        (object) RT.vector(),
        (object) RT.vector((object) Symbol.intern((string) null, "state"))
      }), (object) Keyword.intern((string) null, "doc"), (object) "Custom generator for a robot-move given an optional `state`.", (object) Keyword.intern((string) null, "source-span"), (object) RT.mapUniqueKeys((object) Keyword.intern((string) null, "start-line"), (object) 121, (object) Keyword.intern((string) null, "start-column"), (object) 2, (object) Keyword.intern((string) null, "end-line"), (object) 127, (object) Keyword.intern((string) null, "end-column"), (object) 32), (object) Keyword.intern((string) null, "column"), (object) 2, (object) Keyword.intern((string) null, "line"), (object) 121, (object) Keyword.intern((string) null, "file"), (object) "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/norsavel/big-two-master/src/norsavel/big_two/specs/generators.clj"));
    }
  }
}

/// <summary>
/// Second function of the bind in state-pos-cg. It holds the state drawn by the first step in its
/// state field and turns each drawn position into a generator of the pair.
/// </summary>
public class StatePosGenerator : AFunction
{
  internal static Var GeneratorPredicateVar;
  internal static Var ReturnVar;
  /// <summary>
  /// StateToPosGenerator assigns this right after construction and before bind can call invoke. If
  /// it were left unset, the pair would carry nil as its state.
  /// </summary>
  internal object state;

  static StatePosGenerator()
  {
    GeneratorPredicateVar = RT.var("clojure.test.check.generators", "generator?");
    ReturnVar = RT.var("clojure.test.check.generators", "return");
  }

  public StatePosGenerator()
  {
  }

  public override object invoke(object pos)
  {
    // Pairs the state that was already drawn with the new position. For example, state S and pos 2
    // give [S 2].
    IPersistentVector persistentVector = RT.vector((object) this.state, pos);
    // bind needs its function to return a generator. A result that already satisfies generator? is
    // passed through unchanged. Otherwise return wraps it, so the pair comes out as a constant
    // generator.
    object obj = ((IFn) GeneratorPredicateVar.getRawRoot()).invoke((object) persistentVector);
    if (!(obj is bool ? (bool) obj : obj != null))
      return ((IFn) ReturnVar.getRawRoot()).invoke((object) persistentVector);
    return persistentVector;
  }

  /// <summary>
  /// bind calls this function with exactly one drawn value, so one argument is the only arity it
  /// reports.
  /// </summary>
  public override bool HasArity(int n) => n == 1;
}

/// <summary>
/// Function passed to bind for state-pos-cg. For each generated state, it returns a generator of
/// [state pos] whose position depends on that state.
/// </summary>
public class StateToPosGenerator : AFunction
{
  internal static Keyword PlayersKeyword;
  internal static Var BindVar;
  internal static Var GeneratorPredicateVar;
  internal static Var NextPosCgVar;
  internal static Var ReturnVar;

  static StateToPosGenerator()
  {
    PlayersKeyword = Keyword.intern((string) null, "players");
    BindVar = RT.var("clojure.test.check.generators", "bind");
    GeneratorPredicateVar = RT.var("clojure.test.check.generators", "generator?");
    NextPosCgVar = RT.var("norsavel.big-two.specs.generators", "next-pos-cg");
    ReturnVar = RT.var("clojure.test.check.generators", "return");
  }

  public StateToPosGenerator()
  {
  }

  public override object invoke(object state)
  {
    IFn fn = (IFn) BindVar.getRawRoot();
    // Reads :players from the state and passes it to next-pos-cg, whose result serves as the
    // position generator. A state without :players passes nil.
    object obj = ((IFn) NextPosCgVar.getRawRoot()).invoke(PlayersKeyword.invoke(state));
    // Creates a new StatePosGenerator for each state and sets its state before handing it to bind.
    // This ties every pair to the state it was drawn for.
    StatePosGenerator ad = new StatePosGenerator();
    ad.state = state;
    // The nested bind lets the position generator depend on the players of this particular state.
    // Shrinking goes through bind as well.
    return fn.invoke(obj, (object) ad);
  }

  public override bool HasArity(int n) => n == 1;
}

namespace norsavel.big_two.specs
{
  public static class generators_expr_13
  {
    public static void eval()
    {
      Var var1 = RT.var("norsavel.big-two.specs.generators", "state-pos-cg");
      // The state-cg root is read once, when this expression is evaluated. state-cg must therefore
      // be bound before this runs, and rebinding it later does not affect state-pos-cg.
      var1.bindRoot(((IFn) RT.var("clojure.test.check.generators", "bind").getRawRoot()).invoke(RT.var("norsavel.big-two.specs.generators", "state-cg").getRawRoot(), (object) new StateToPosGenerator()));
      var1.setMeta((IPersistentMap) RT.mapUniqueKeys((object) Keyword.intern((string) null, "doc"), (object) "Generates a vector [state pos] where pos in a random position of a player.", (object) Keyword.intern((string) null, "source-span"), (object) RT.mapUniqueKeys((object) Keyword.intern((string) null, "start-line"), (object) 131, (object) Keyword.intern((string) null, "start-column"), (object) 2, (object) Keyword.intern((string) null, "end-line"), (object) 135, (object) Keyword.intern((string) null, "end-column"), (object) 18), (object) Keyword.intern((string) null, "column"), (object) 2, (object) Keyword.intern((string) null, "line"), (object) 131, (object) Keyword.intern((string) null, "file"), (object) "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/norsavel/big-two-master/src/norsavel/big_two/specs/generators.clj"));
    }
  }

  public static class generators_expr_14
  {
    public static void eval()
    {
      Var var1 = RT.var("norsavel.big-two.specs.generators", "start-card");
      // The card is built once at load time from the string "d3" by the card function.
      // SetupDeckFunction reads this root each time it is invoked.
      var1.bindRoot(((IFn) RT.var("norsavel.poker-utils.card", "card").getRawRoot()).invoke((object) "d3"));
      var1.setMeta((IPersistentMap) RT.mapUniqueKeys((object) Keyword.intern((string) null, "source-span"), (object) RT.mapUniqueKeys((object) Keyword.intern((string) null, "start-line"), (object) 139, (object) Keyword.intern((string) null, "start-column"), (object) 2, (object) Keyword.intern((string) null, "end-line"), (object) 139, (object) Keyword.intern((string) null, "end-column"), (object) 34), (object) Keyword.intern((string) null, "column"), (object) 2, (object) Keyword.intern((string) null, "line"), (object) 139, (object) Keyword.intern((string) null, "file"), (object) "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/norsavel/big-two-master/src/norsavel/big_two/specs/generators.clj"));
    }
  }
}

/// <summary>
/// Last step of setup-cg. It receives the player count drawn by choose and builds the setup map
/// from that count, the deck drawn earlier, and the flag held in Config.
/// </summary>
public class SetupDeckFunction : AFunction
{
  internal static Keyword PenaltyCardKeyword;
  internal static Keyword DeckKeyword;
  internal static Keyword PenaltySingleKeyword;
  internal static Keyword FinalKeyword;
  internal static Keyword NbPlayersKeyword;
  internal static Keyword ShuffleKeyword;
  internal static Keyword ScoreStrategyKeyword;
  internal static Keyword StartCardKeyword;
  internal static Keyword RoundsKeyword;
  internal static Keyword RemainKeyword;
  internal static Keyword TypesDefKeyword;
  internal static Keyword BeatEachOtherKeyword;
  internal static Var DefaultTypesDefVar;
  internal static Var CardVar;
  internal static Var GeneratorPredicateVar;
  internal static Var ConjVar;
  internal static Var ReturnVar;
  internal static Var SomeVar;
  internal static Var StartCardVar;
  /// <summary>
  /// Holds the value stored under :shuffle?. In setup-cg this is the constant true, passed down
  /// from CardsSetupGenerator through PlayerCountGenerator.
  /// </summary>
  internal object Config;
  /// <summary>
  /// The deck drawn by cards-cg. PlayerCountGenerator assigns it before bind invokes this function.
  /// </summary>
  internal object deck;

  static SetupDeckFunction()
  {
    PenaltyCardKeyword = Keyword.intern((string) null, "penalty-card");
    DeckKeyword = Keyword.intern((string) null, "deck");
    PenaltySingleKeyword = Keyword.intern((string) null, "penalty-single");
    FinalKeyword = Keyword.intern((string) null, "final");
    NbPlayersKeyword = Keyword.intern((string) null, "nb-players");
    ShuffleKeyword = Keyword.intern((string) null, "shuffle?");
    ScoreStrategyKeyword = Keyword.intern((string) null, "score-strategy");
    StartCardKeyword = Keyword.intern((string) null, "start-card");
    RoundsKeyword = Keyword.intern((string) null, "rounds");
    RemainKeyword = Keyword.intern((string) null, "remain");
    TypesDefKeyword = Keyword.intern((string) null, "types-def");
    BeatEachOtherKeyword = Keyword.intern((string) null, "beat-each-other");
    DefaultTypesDefVar = RT.var("norsavel.big-two.combination.type", "default-types-def");
    CardVar = RT.var("norsavel.poker-utils.card", "card");
    GeneratorPredicateVar = RT.var("clojure.test.check.generators", "generator?");
    ConjVar = RT.var("clojure.core", "conj");
    ReturnVar = RT.var("clojure.test.check.generators", "return");
    SomeVar = RT.var("clojure.core", "some");
    StartCardVar = RT.var("norsavel.big-two.specs.generators", "start-card");
  }

  public SetupDeckFunction()
  {
  }

  /// <summary>
  /// The setup map of a game of `nb_players` on the drawn deck (the start card added when the
  /// deck lacks it), with the default types, ♠2 as penalty card and the default score strategy.
  /// </summary>
  public override object invoke(object nb_players)
  {
    object startCard = StartCardVar.getRawRoot();
    // Using a one-element set as the predicate, some returns the start card when any element of
    // deck equals it, and nil otherwise. This makes hasStart truthy only when the deck already
    // holds the start card. An empty or nil deck yields nil.
    object hasStart = ((IFn) SomeVar.getRawRoot()).invoke(RT.set(startCard), deck);
    // A deck that already holds the start card is used as is. Otherwise conj adds the card, so the
    // setup deck contains it either way; for example, a two-card deck without it becomes three
    // cards. The score strategy pairs :rounds, a vector of three rule vectors (:remain with [[[nil
    // nil] -1]], :penalty-card with -10, and a bare :penalty-single), with :final set to
    // [:beat-each-other].
    object setup = RT.mapUniqueKeys(
      ShuffleKeyword, Config,
      DeckKeyword, RT.booleanCast(hasStart) ? deck : ((IFn) ConjVar.getRawRoot()).invoke(deck, startCard),
      NbPlayersKeyword, nb_players,
      StartCardKeyword, startCard,
      PenaltyCardKeyword, ((IFn) CardVar.getRawRoot()).invoke("s2"),
      PenaltySingleKeyword, true,
      TypesDefKeyword, DefaultTypesDefVar.getRawRoot(),
      ScoreStrategyKeyword, RT.mapUniqueKeys(RoundsKeyword, RT.vector(RT.vector(RemainKeyword, RT.vector(RT.vector(RT.vector(null, null), -1L))), RT.vector(PenaltyCardKeyword, -10L), RT.vector(PenaltySingleKeyword)), FinalKeyword, RT.vector(BeatEachOtherKeyword)));
    // The plain map does not satisfy generator?, so return wraps it. bind then receives a
    // generator that yields this one map.
    return RT.booleanCast(((IFn) GeneratorPredicateVar.getRawRoot()).invoke(setup)) ? setup : ((IFn) ReturnVar.getRawRoot()).invoke(setup);
  }

  public override bool HasArity(int n) => n == 1;
}

/// <summary>
/// Middle step of setup-cg. Given a deck drawn by cards-cg, it draws a player count and hands the
/// count, the deck and the flag to SetupDeckFunction.
/// </summary>
public class PlayerCountGenerator : AFunction
{
  internal static Keyword PenaltyCardKeyword;
  internal static Keyword DeckKeyword;
  internal static Keyword PenaltySingleKeyword;
  internal static Keyword FinalKeyword;
  internal static Keyword NbPlayersKeyword;
  internal static Keyword ShuffleKeyword;
  internal static Keyword ScoreStrategyKeyword;
  internal static Keyword StartCardKeyword;
  internal static Keyword RoundsKeyword;
  internal static Keyword RemainKeyword;
  internal static Keyword TypesDefKeyword;
  internal static Keyword BeatEachOtherKeyword;
  internal static Var DefaultTypesDefVar;
  internal static Var CardVar;
  internal static Var MaxPlayerVar;
  internal static Var BindVar;
  internal static Var GeneratorPredicateVar;
  internal static Var ChooseVar;
  internal static Var ConjVar;
  internal static Var ReturnVar;
  internal static Var MinPlayerVar;
  internal static Var SomeVar;
  internal static Var StartCardVar;
  /// <summary>
  /// Set by CardsSetupGenerator when it constructs this object, and copied unchanged into each
  /// SetupDeckFunction.
  /// </summary>
  internal object Config;

  static PlayerCountGenerator()
  {
    PenaltyCardKeyword = Keyword.intern((string) null, "penalty-card");
    DeckKeyword = Keyword.intern((string) null, "deck");
    PenaltySingleKeyword = Keyword.intern((string) null, "penalty-single");
    FinalKeyword = Keyword.intern((string) null, "final");
    NbPlayersKeyword = Keyword.intern((string) null, "nb-players");
    ShuffleKeyword = Keyword.intern((string) null, "shuffle?");
    ScoreStrategyKeyword = Keyword.intern((string) null, "score-strategy");
    StartCardKeyword = Keyword.intern((string) null, "start-card");
    RoundsKeyword = Keyword.intern((string) null, "rounds");
    RemainKeyword = Keyword.intern((string) null, "remain");
    TypesDefKeyword = Keyword.intern((string) null, "types-def");
    BeatEachOtherKeyword = Keyword.intern((string) null, "beat-each-other");
    DefaultTypesDefVar = RT.var("norsavel.big-two.combination.type", "default-types-def");
    CardVar = RT.var("norsavel.poker-utils.card", "card");
    MaxPlayerVar = RT.var("norsavel.big-two.specs.utils", "max-player");
    BindVar = RT.var("clojure.test.check.generators", "bind");
    GeneratorPredicateVar = RT.var("clojure.test.check.generators", "generator?");
    ChooseVar = RT.var("clojure.spec.gen.alpha", "choose");
    ConjVar = RT.var("clojure.core", "conj");
    ReturnVar = RT.var("clojure.test.check.generators", "return");
    MinPlayerVar = RT.var("norsavel.big-two.specs.utils", "min-player");
    SomeVar = RT.var("clojure.core", "some");
    StartCardVar = RT.var("norsavel.big-two.specs.generators", "start-card");
  }

  public PlayerCountGenerator()
  {
  }

  public override object invoke(object deck)
  {
    IFn fn = (IFn) BindVar.getRawRoot();
    // choose draws an integer between the min-player and max-player roots, with both ends
    // included. If those bounds were 2 and 4, the result would be 2, 3 or 4.
    object obj = ((IFn) ChooseVar.getRawRoot()).invoke(MinPlayerVar.getRawRoot(), MaxPlayerVar.getRawRoot());
    // A new SetupDeckFunction per drawn deck keeps each deck and flag tied to the count drawn for
    // it. Both fields are set before bind can invoke it.
    SetupDeckFunction af = new SetupDeckFunction();
    af.Config = this.Config;
    af.deck = deck;
    return fn.invoke(obj, (object) af);
  }

  public override bool HasArity(int n) => n == 1;
}

/// <summary>
/// First function of setup-cg. Its parameter is named nb_players, but it receives the constant true
/// produced by return. That value is forwarded as Config and ends up as :shuffle? in the final map.
/// </summary>
public class CardsSetupGenerator : AFunction
{
  internal static Keyword PenaltyCardKeyword;
  internal static Keyword DeckKeyword;
  internal static Keyword PenaltySingleKeyword;
  internal static Keyword FinalKeyword;
  internal static Keyword NbPlayersKeyword;
  internal static Keyword ShuffleKeyword;
  internal static Keyword ScoreStrategyKeyword;
  internal static Keyword StartCardKeyword;
  internal static Keyword RoundsKeyword;
  internal static Keyword RemainKeyword;
  internal static Keyword TypesDefKeyword;
  internal static Keyword BeatEachOtherKeyword;
  internal static Var DefaultTypesDefVar;
  internal static Var CardVar;
  internal static Var MaxPlayerVar;
  internal static Var BindVar;
  internal static Var GeneratorPredicateVar;
  internal static Var ChooseVar;
  internal static Var ConjVar;
  internal static Var ReturnVar;
  internal static Var MinPlayerVar;
  internal static Var SomeVar;
  internal static Var CardsCgVar;
  internal static Var StartCardVar;

  static CardsSetupGenerator()
  {
    PenaltyCardKeyword = Keyword.intern((string) null, "penalty-card");
    DeckKeyword = Keyword.intern((string) null, "deck");
    PenaltySingleKeyword = Keyword.intern((string) null, "penalty-single");
    FinalKeyword = Keyword.intern((string) null, "final");
    NbPlayersKeyword = Keyword.intern((string) null, "nb-players");
    ShuffleKeyword = Keyword.intern((string) null, "shuffle?");
    ScoreStrategyKeyword = Keyword.intern((string) null, "score-strategy");
    StartCardKeyword = Keyword.intern((string) null, "start-card");
    RoundsKeyword = Keyword.intern((string) null, "rounds");
    RemainKeyword = Keyword.intern((string) null, "remain");
    TypesDefKeyword = Keyword.intern((string) null, "types-def");
    BeatEachOtherKeyword = Keyword.intern((string) null, "beat-each-other");
    DefaultTypesDefVar = RT.var("norsavel.big-two.combination.type", "default-types-def");
    CardVar = RT.var("norsavel.poker-utils.card", "card");
    MaxPlayerVar = RT.var("norsavel.big-two.specs.utils", "max-player");
    BindVar = RT.var("clojure.test.check.generators", "bind");
    GeneratorPredicateVar = RT.var("clojure.test.check.generators", "generator?");
    ChooseVar = RT.var("clojure.spec.gen.alpha", "choose");
    ConjVar = RT.var("clojure.core", "conj");
    ReturnVar = RT.var("clojure.test.check.generators", "return");
    MinPlayerVar = RT.var("norsavel.big-two.specs.utils", "min-player");
    SomeVar = RT.var("clojure.core", "some");
    CardsCgVar = RT.var("norsavel.big-two.specs.generators", "cards-cg");
    StartCardVar = RT.var("norsavel.big-two.specs.generators", "start-card");
  }

  public CardsSetupGenerator()
  {
  }

  public override object invoke(object nb_players)
  {
    // Binding over cards-cg makes the deck the next drawn value, while the flag travels inside the
    // PlayerCountGenerator instance.
    return ((IFn) BindVar.getRawRoot()).invoke(CardsCgVar.getRawRoot(), (object) new PlayerCountGenerator()
    {
      Config = nb_players
    });
  }

  public override bool HasArity(int n) => n == 1;
}

namespace norsavel.big_two.specs
{
  public static class generators_expr_15
  {
    public static void eval()
    {
      Var var1 = RT.var("norsavel.big-two.specs.generators", "setup-cg");
      // return of true always yields the same flag, so every generated setup has :shuffle? set to
      // true. The bind and return roots are read now, whereas cards-cg, choose, the player bounds
      // and start-card are read only when a value is generated.
      var1.bindRoot(((IFn) RT.var("clojure.test.check.generators", "bind").getRawRoot()).invoke(((IFn) RT.var("clojure.spec.gen.alpha", "return").getRawRoot()).invoke(Constants.True), (object) new CardsSetupGenerator()));
      var1.setMeta((IPersistentMap) RT.mapUniqueKeys((object) Keyword.intern((string) null, "doc"), (object) "Generates the setup map. ", (object) Keyword.intern((string) null, "source-span"), (object) RT.mapUniqueKeys((object) Keyword.intern((string) null, "start-line"), (object) 141, (object) Keyword.intern((string) null, "start-column"), (object) 2, (object) Keyword.intern((string) null, "end-line"), (object) 160, (object) Keyword.intern((string) null, "end-column"), (object) 53), (object) Keyword.intern((string) null, "column"), (object) 2, (object) Keyword.intern((string) null, "line"), (object) 141, (object) Keyword.intern((string) null, "file"), (object) "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/norsavel/big-two-master/src/norsavel/big_two/specs/generators.clj"));
    }
  }
}
