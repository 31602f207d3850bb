using System;
using System.Collections;
using clojure.lang;

public static class BigTwoBootstrap
{
  /// <summary>
  /// Runs every initialization step once, in order. The namespace step must stay first: it loads
  /// the aliased namespaces, such as the validation namespace that NbPlayersValidator calls into.
  /// Moving it later would leave those vars unbound when the functions or specs below are used.
  /// </summary>
  public static void Initialize()
  {
    norsavel.big_two_api_expr_0.eval();
    norsavel.big_two_expr_5.eval();
    norsavel.big_two_expr_6.eval();
    norsavel.big_two_expr_7.eval();
    norsavel.big_two_expr_8.Register();
    norsavel.big_two_expr_9.Register();
    norsavel.big_two_expr_10.DeclareAdvanceVar();
    norsavel.big_two_expr_11.DefineGameOverSpec();
    norsavel.big_two_expr_12.DeclareGameOverVar();
    norsavel.big_two_expr_13.DefineNextActSpec();
    norsavel.big_two_expr_14.DeclareNextActVar();
    norsavel.big_two_expr_15.DeclarePossiblePlaysCombiVar();
    norsavel.big_two_expr_16.DefinePossiblePlaysSpec();
    norsavel.big_two_expr_17.BindPossiblePlays();
    norsavel.big_two_expr_18.BindPossibleMoves();
    norsavel.big_two_expr_19.BindPlaysFrom();
    norsavel.big_two_expr_20.eval();
    norsavel.big_two_expr_21.eval();
    norsavel.big_two_expr_22.eval();
    norsavel.big_two_expr_23.eval();
    norsavel.big_two_expr_24.eval();
    norsavel.big_two_expr_25.eval();
    norsavel.big_two_expr_26.eval();
    norsavel.big_two_expr_27.eval();
    norsavel.big_two_expr_28.eval();
    norsavel.big_two_expr_29.eval();
    norsavel.big_two_expr_30.eval();
    norsavel.big_two_expr_31.eval();
    norsavel.big_two_expr_32.eval();
    norsavel.big_two_expr_33.eval();
    norsavel.big_two_expr_34.eval();
    norsavel.big_two_expr_35.eval();
    norsavel.big_two_expr_36.eval();
    norsavel.big_two_expr_37.eval();
    norsavel.big_two_expr_38.eval();
    norsavel.big_two_expr_39.eval();
    norsavel.big_two_expr_40.eval();
    norsavel.big_two_expr_41.eval();
    norsavel.big_two_expr_42.eval();
    norsavel.big_two_expr_43.eval();
    norsavel.big_two_expr_44.eval();
    norsavel.big_two_expr_45.eval();
    norsavel.big_two_expr_46.DefineHandOfSpec();
    norsavel.big_two_expr_47.AttachHandOfMetadata();
    norsavel.big_two_expr_48.AttachCardsMetadata();
  }
}

public class NamespaceLoader : AFunction
{
  /// <summary>
  /// Resolved once in the static constructor. Reading getRawRoot at call time means a later
  /// rebinding of refer or require is still seen.
  /// </summary>
  static Var ReferVar;
static Var RequireVar;
static NamespaceLoader()
	{
		//source: (clojure.core/refer (quote clojure.core))
    ReferVar = RT.var("clojure.core", "refer");
		//source: (clojure.core/require (quote [norsavel.big-two.combination :as combi]) (quote [norsavel.big-two.ruleset :as rule]) (quote [norsavel.big-two.state :as state]) (quote [norsavel.big-two.score :as score]) (quote [clojure.spec.alpha :as s]) (quote [norsavel.big-two.specs.registry :as r]) (quote [norsavel.big-two.specs.generators :as generator]) (quote [norsavel.big-two.specs.validation :as valid]))
    RequireVar = RT.var("clojure.core", "require");
	}
  public NamespaceLoader() {}

  /// <summary>
  /// Refers clojure.core into the current namespace, then requires the eight helper namespaces with
  /// their aliases. It returns require's result. The require step is what makes vars like
  /// nb-players-accurate? callable by the classes below.
  /// </summary>
  public override Object invoke()
  {
    //source: (clojure.core/refer (quote clojure.core))
    Var.pushThreadBindings(PersistentArrayMap.EMPTY);
    // The pop in finally pairs with the push above, so the thread's binding frame is restored even
    // when refer or require throws, for example on a missing namespace.
    try
    {
      ((IFn)(ReferVar.getRawRoot())).invoke(Symbol.intern((string) null, "clojure.core"));
      //source: (clojure.core/require (quote [norsavel.big-two.combination :as combi]) (quote [norsavel.big-two.ruleset :as rule]) (quote [norsavel.big-two.state :as state]) (quote [norsavel.big-two.score :as score]) (quote [clojure.spec.alpha :as s]) (quote [norsavel.big-two.specs.registry :as r]) (quote [norsavel.big-two.specs.generators :as generator]) (quote [norsavel.big-two.specs.validation :as valid]))
      return ((IFn)(RequireVar.getRawRoot())).invoke(RT.vector(Symbol.intern((string) null, "norsavel.big-two.combination"), Keyword.intern((string) null, "as"), Symbol.intern((string) null, "combi")), RT.vector(Symbol.intern((string) null, "norsavel.big-two.ruleset"), Keyword.intern((string) null, "as"), Symbol.intern((string) null, "rule")), RT.vector(Symbol.intern((string) null, "norsavel.big-two.state"), Keyword.intern((string) null, "as"), Symbol.intern((string) null, "state")), RT.vector(Symbol.intern((string) null, "norsavel.big-two.score"), Keyword.intern((string) null, "as"), Symbol.intern((string) null, "score")), RT.vector(Symbol.intern((string) null, "clojure.spec.alpha"), Keyword.intern((string) null, "as"), Symbol.intern((string) null, "s")), RT.vector(Symbol.intern((string) null, "norsavel.big-two.specs.registry"), Keyword.intern((string) null, "as"), Symbol.intern((string) null, "r")), RT.vector(Symbol.intern((string) null, "norsavel.big-two.specs.generators"), Keyword.intern((string) null, "as"), Symbol.intern((string) null, "generator")), RT.vector(Symbol.intern((string) null, "norsavel.big-two.specs.validation"), Keyword.intern((string) null, "as"), Symbol.intern((string) null, "valid")));
    }
    finally
    {
      Var.popThreadBindings();
    }
  }
  /// <summary>
  /// Reports that only the zero-argument call is supported, which matches the single invoke
  /// override.
  /// </summary>
  public override bool HasArity(int i)
  {
    switch(i)
    {
      case 0:
        return true;
      default:
        return false;
    }
  }
}

public class RegisterLoadedLib : AFunction
{
  static Var CommuteVar;
static Var ConjVar;
static Var DerefVar;
static RegisterLoadedLib()
	{
    CommuteVar = RT.var("clojure.core", "commute");
    ConjVar = RT.var("clojure.core", "conj");
    DerefVar = RT.var("clojure.core", "deref");
	}
  public RegisterLoadedLib() {}

  /// <summary>
  /// Adds the norsavel.big-two symbol to the *loaded-libs* ref, so a later require of that
  /// namespace finds it already loaded. commute must run inside a transaction, which is why the
  /// caller wraps this in runInTransaction.
  /// </summary>
  public override Object invoke()
  {
    //source: (clojure.core/commute (clojure.core/deref (var clojure.core/*loaded-libs*)) clojure.core/conj (quote norsavel.big-two))
    return ((IFn)(CommuteVar.getRawRoot())).invoke(((IFn)(DerefVar.getRawRoot())).invoke(RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), norsavel.big_two_api_expr_0.NamespaceName());
  }

  public override bool HasArity(int i)
  {
    switch(i)
    {
      case 0:
        return true;
      default:
        return false;
    }
  }
}

public class SetupHandsFn : AFunction
{
  static Var TakeVar;
static Var CountVar;
static Var VecVar;
static Var UpdateVar;
static Var DropVar;
static Var ConcatVar;
static Var PartitionAllVar;
static Var ApplyVar;
static Var ConjVar;
static Var SomeVar;
static SetupHandsFn()
	{
    TakeVar = RT.var("clojure.core", "take");
    CountVar = RT.var("clojure.core", "count");
    VecVar = RT.var("clojure.core", "vec");
    UpdateVar = RT.var("clojure.core", "update");
    DropVar = RT.var("clojure.core", "drop");
    ConcatVar = RT.var("clojure.core", "concat");
    PartitionAllVar = RT.var("clojure.core", "partition-all");
    ApplyVar = RT.var("clojure.core", "apply");
    ConjVar = RT.var("clojure.core", "conj");
    SomeVar = RT.var("clojure.core", "some");
	}
  public SetupHandsFn() {}

  /// <summary>
  /// Deals `deck` in order: each of the nb-players gets the same count of cards, the rest is
  /// discarded, and a discarded start card goes to player 0.
  /// </summary>
  public override Object invoke(Object deck, Object nbPlayers, Object startCard)
  {
    // Integer division: 52 cards for 3 players gives 17 cards per hand. A player count of zero
    // makes this division throw.
    long handSize = RT.count(deck) / Util.ConvertToLong(nbPlayers);
    // partition-all 17 over 52 cards yields groups of 17, 17, 17 and 1. take keeps only the first
    // three, so the short leftover group is never dealt.
    Object hands = ((IFn)(VecVar.getRawRoot())).invoke(((IFn)(TakeVar.getRawRoot())).invoke(nbPlayers, ((IFn)(PartitionAllVar.getRawRoot())).invoke(handSize, deck)));
    // Equivalent to (mapv vec hands): each hand becomes a vector. This matters because conj on a
    // vector appends, and the start card added below then lands at the end of player 0's hand.
    hands = ((IFn)(ApplyVar.getRawRoot())).invoke(RT.var("clojure.core", "mapv").getRawRoot(), VecVar.getRawRoot(), RT.list(hands));
    // The discard is the tail past the dealt cards: drop 51 leaves the single 52nd card in the
    // example above.
    Object discarded = ((IFn)(DropVar.getRawRoot())).invoke(handSize * Util.ConvertToLong(nbPlayers), deck);
    // With no start card, the search is skipped. Otherwise some returns the matching card from the
    // discard, or nil.
    Object startDiscarded = startCard == null ? null : ((IFn)(SomeVar.getRawRoot())).invoke(RT.set(startCard), discarded);
    // Applies Clojure truthiness: only nil and false count as not found. If the start card was
    // discarded, player 0 gets it, for example an 18-card hand against two 17-card hands.
    // Otherwise the evenly dealt hands are returned unchanged.
    return (startDiscarded is Boolean ? (Boolean)startDiscarded : startDiscarded != null) ? ((IFn)(UpdateVar.getRawRoot())).invoke(hands, 0L, ConjVar.getRawRoot(), startCard) : hands;
  }

  public override bool HasArity(int i)
  {
    switch(i)
    {
      case 3:
        return true;
      default:
        return false;
    }
  }
}

public class StartCardPredicate : AFunction
{
  static Var SecondVar;
static Var SomeVar;
/// <summary>
/// Set by the object initializer in SetupStartPosFn before the predicate is used. If it is left
/// null, the set holds only nil and no card matches.
/// </summary>
internal Object StartCard;
static StartCardPredicate()
	{
    SecondVar = RT.var("clojure.core", "second");
    SomeVar = RT.var("clojure.core", "some");
	}
  public StartCardPredicate() {}

  /// <summary>
  /// True when the hand of the [index hand] pair holds the start card.
  /// </summary>
  public override Object invoke(Object pair)
  {
    return ((IFn)(SomeVar.getRawRoot())).invoke(RT.set(StartCard), ((IFn)(SecondVar.getRawRoot())).invoke(pair));
  }

  public override bool HasArity(int i)
  {
    switch(i)
    {
      case 1:
        return true;
      default:
        return false;
    }
  }
}

public class PairWithHand : AFunction
{
  public PairWithHand() {}

  /// <summary>
  /// Builds the [index hand] pair that map-indexed feeds to StartCardPredicate.
  /// </summary>
  public APersistentVector invokeTyped(Object i, Object hand)
  {
    return ((APersistentVector)RT.vector(i, hand));
  }

  public override Object invoke(Object i, Object hand)
  {
    return invokeTyped(i, hand);
  }
  public override bool HasArity(int i)
  {
    switch(i)
    {
      case 2:
        return true;
      default:
        return false;
    }
  }
}

public class SetupStartPosFn : AFunction
{
  static Keyword StartLineKey;
static Keyword SourceSpanKey;
static Keyword EndColumnKey;
static Keyword ColumnKey;
static Keyword LineKey;
static Keyword EndLineKey;
static Keyword StartColumnKey;
static Var FilterVar;
static Var FfirstVar;
static Var MapIndexedVar;
static Var SecondVar;
static Var SomeVar;
static SetupStartPosFn()
	{
		StartLineKey = Keyword.intern(null, "start-line");
    SourceSpanKey = Keyword.intern(null, "source-span");
    EndColumnKey = Keyword.intern(null, "end-column");
    ColumnKey = Keyword.intern(null, "column");
    LineKey = Keyword.intern(null, "line");
    EndLineKey = Keyword.intern(null, "end-line");
    StartColumnKey = Keyword.intern(null, "start-column");
    FilterVar = RT.var("clojure.core", "filter");
    FfirstVar = RT.var("clojure.core", "ffirst");
    MapIndexedVar = RT.var("clojure.core", "map-indexed");
    SecondVar = RT.var("clojure.core", "second");
    SomeVar = RT.var("clojure.core", "some");
	}
  public SetupStartPosFn() {}

  /// <summary>
  /// Finds the index of the first hand holding the start card. For example, hands h0, h1 and h2
  /// become ([0 h0] [1 h1] [2 h2]); if only h2 holds the card, filter keeps ([2 h2]) and ffirst
  /// returns 2. If no hand holds it, ffirst of an empty sequence gives nil. The metadata on
  /// PairWithHand only records a source position and does not change the result.
  /// </summary>
  public override Object invoke(Object hands, Object startCard)
  {
    return ((IFn)(FfirstVar.getRawRoot())).invoke(((IFn)(FilterVar.getRawRoot())).invoke(new StartCardPredicate { StartCard = startCard }, ((IFn)(MapIndexedVar.getRawRoot())).invoke(((IObj)new PairWithHand()).withMeta((IPersistentMap)RT.mapUniqueKeys(LineKey, 58, ColumnKey, 22, SourceSpanKey, RT.mapUniqueKeys(StartLineKey, 58, StartColumnKey, 22, EndLineKey, 58, EndColumnKey, 43))), hands)));
  }
  public override bool HasArity(int i)
  {
    switch(i)
    {
      case 2:
        return true;
      default:
        return false;
    }
  }
}

public class NbPlayersValidator : AFunction
{
  static Keyword ArgsKey;
static Keyword RetKey;
static Keyword NbPlayersKey;
static Keyword SetupKey;
static Keyword PlayersKey;
static Var NbPlayersAccurateVar;
static NbPlayersValidator()
	{
    ArgsKey = Keyword.intern(null, "args");
    RetKey = Keyword.intern(null, "ret");
    NbPlayersKey = Keyword.intern(null, "nb-players");
    SetupKey = Keyword.intern(null, "setup");
    PlayersKey = Keyword.intern(null, "players");
    NbPlayersAccurateVar = RT.var("norsavel.big-two.specs.validation", "nb-players-accurate?");
	}
  public NbPlayersValidator() {}

  /// <summary>
  /// Receives the map that spec passes to an fspec :fn check, with the call arguments under :args
  /// and the return value under :ret. It compares the requested :nb-players from the setup argument
  /// with the :players of the returned state.
  /// </summary>
  public override Object invoke(Object data)
  {
    //source: (norsavel.big-two.specs.validation/nb-players-accurate? (clojure.core/-> % :args :setup :nb-players) (clojure.core/-> % :ret :players))
    return ((IFn)(NbPlayersAccurateVar.getRawRoot())).invoke(((IFn)(NbPlayersKey)).invoke( ((IFn)(SetupKey)).invoke( ((IFn)(ArgsKey)).invoke(data) ) ), ((IFn)(PlayersKey)).invoke( ((IFn)(RetKey)).invoke(data) ));
  }
  /// <summary>
  /// Only single-argument calls are supported, one argument being the :args/:ret map.
  /// </summary>
  public override bool HasArity(int i)
  {
    switch(i)
    {
      case 1:
        return true;
      default:
        return false;
    }
  }
}

namespace norsavel
{
public static class big_two_api_expr_0
{
  /// <summary>
  /// The doc string stored as the namespace's :doc metadata.
  /// </summary>
  internal const string ApiDoc = "API for the big two game.\n\n  ## Motivation\n\n  The function provided are:\n  [[setup]]                : setup the game,\n  [[possible-plays]]       : fetch all the possible plays of a given player,\n  [[advance]]              : update the game with the given move,\n  [[last-play?]]           : check if it is the last move of the given player,\n  [[robot-play]]           : automatically make a trivial move (substitution of a player),\n  [[order-by-strength]]    : order the given possible-plays by strength (combi type and rank),\n  [[plays-from]]           : fetch the possible cards-combinations from a given hand,\n  [[game-over?]]           : check if the game has ended,\n  [[next-pos]]             : return next player to act,\n  [[hand-of]]              : return hand of player,\n  [[on-table]]             : return cards on table and pass cnt,\n  [[player-count]]         : nb of players,\n  [[winner]]               : returns the winner of the game,\n  [[summary]]              : returns the player info data,\n  [[hide-other-hand-cards]]: returns a state with unknown cards for opponents.\n\n  ## Naming convention\n\n  - combi : a [[BTCombination]]\n  - combis: a sequence of [[BTCombination]]\n  - state : a [[BTGameState]]\n  - pos   : position of a player.";

  internal static IPersistentMap NamespaceMeta()
  {
    return (IPersistentMap)RT.mapUniqueKeys(Keyword.intern((string) null, "doc"), ApiDoc);
  }

  /// <summary>
  /// Builds a fresh symbol carrying the doc metadata on each call. Symbol equality ignores
  /// metadata, so the symbols produced compare equal to a plain symbol with the same name.
  /// </summary>
  internal static Symbol NamespaceName()
  {
    return (Symbol)((IObj)Symbol.intern((string) null, "norsavel.big-two")).withMeta(NamespaceMeta());
  }

  /// <summary>
  /// Order matters here. in-ns creates the namespace or switches to it. resetMeta then replaces its
  /// metadata with the doc map. Only after that does the loader refer and require into the
  /// now-current namespace.
  /// </summary>
  public static void eval()
  {
     //source: (clojure.core/in-ns (quote norsavel.big-two))
    ((IFn)(RT.var("clojure.core", "in-ns").getRawRoot())).invoke(NamespaceName());
    ((AReference)Namespace.find(NamespaceName())).resetMeta(NamespaceMeta());
    ((IFn) new NamespaceLoader()).invoke();
    // Registration in *loaded-libs* is skipped only for clojure.core itself. For norsavel.big-two
    // it runs inside a transaction, because commute needs one.
    if (!NamespaceName().Equals(Symbol.intern((string) null, "clojure.core")))
    {
      //source: (clojure.core/commute (clojure.core/deref (var clojure.core/*loaded-libs*)) clojure.core/conj (quote norsavel.big-two))
      LockingTransaction.runInTransaction(new RegisterLoadedLib());
    }
  }
}

public static class big_two_expr_5
{
  /// <summary>
  /// Interns norsavel.big-two/setup-hands and sets its root to a new SetupHandsFn, so every caller
  /// of the var gets the dealing logic above. setMeta then replaces the var's metadata with its
  /// arglists, doc and source position.
  /// </summary>
  public static void eval()
  {
    Var setupHands = RT.var("norsavel.big-two", "setup-hands");
    setupHands.bindRoot(new SetupHandsFn());
    setupHands.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern((string) null, "arglists"),
      PersistentList.create((IList)new object[]{ RT.vector(Symbol.intern((string) null, "deck"), Symbol.intern((string) null, "nb-players"), Symbol.intern((string) null, "start-card")) }), Keyword.intern((string) null, "doc"), "Returns the players cards according to `nb-players` and the `deck`.\n  All players are dealt the same amount of cards.\n  The eventual remaining cards are discarded.\n  In case the `start-card` is one of the discarded cards, gives it to player 0.", Keyword.intern((string) null, "source-span"), RT.mapUniqueKeys(Keyword.intern((string) null, "start-line"), 40, Keyword.intern((string) null, "start-column"), 2, Keyword.intern((string) null, "end-line"), 52, Keyword.intern((string) null, "end-column"), 15), Keyword.intern((string) null, "column"), 2, Keyword.intern((string) null, "line"), 40, Keyword.intern((string) null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/norsavel/big-two-master/src/norsavel/big_two.cljc"));
  }
}

public static class big_two_expr_6
{
  /// <summary>
  /// Binds norsavel.big-two/setup-start-pos to SetupStartPosFn and gives it arglists, doc and
  /// position metadata. Callers of the var get the index of the player holding the start card, or
  /// nil.
  /// </summary>
  public static void eval()
  {
    Var setupStartPos = RT.var("norsavel.big-two", "setup-start-pos");
    setupStartPos.bindRoot(new SetupStartPosFn());
    setupStartPos.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern((string) null, "arglists"),
      PersistentList.create((IList)new object[]{ RT.vector(Symbol.intern((string) null, "hands"), Symbol.intern((string) null, "start-card")) }), Keyword.intern((string) null, "doc"), "Returns the start position.\n  The player with the `start-card` is the first to play.", Keyword.intern((string) null, "source-span"), RT.mapUniqueKeys(Keyword.intern((string) null, "start-line"), 54, Keyword.intern((string) null, "start-column"), 2, Keyword.intern((string) null, "end-line"), 60, Keyword.intern((string) null, "end-column"), 16), Keyword.intern((string) null, "column"), 2, Keyword.intern((string) null, "line"), 54, Keyword.intern((string) null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/norsavel/big-two-master/src/norsavel/big_two.cljc"));
  }
}

public static class big_two_expr_7
{
  /// <summary>
  /// Builds the quoted call form (nb-players-accurate? (-&gt; arg :args :setup :nb-players) (-&gt;
  /// arg :ret :players)). It is used twice: with the p1 symbol inside the fn* form, and with % for
  /// the predicate form of the and spec. Both describe the same check that NbPlayersValidator
  /// performs.
  /// </summary>
  static IPersistentList NbPlayersAccurateCall(Symbol arg)
  {
    return PersistentList.create((IList)new object[]{ Symbol.intern("norsavel.big-two.specs.validation", "nb-players-accurate?"),
      PersistentList.create((IList)new object[]{ Symbol.intern("clojure.core", "->"), arg, Keyword.intern((string) null, "args"), Keyword.intern((string) null, "setup"), Keyword.intern((string) null, "nb-players") }),
      PersistentList.create((IList)new object[]{ Symbol.intern("clojure.core", "->"), arg, Keyword.intern((string) null, "ret"), Keyword.intern((string) null, "players") }) });
  }

  /// <summary>
  /// Registers an fspec for norsavel.big-two/setup with three parts. The argument spec is a
  /// one-element cat tagged :setup and checked against the registry's setup spec. The return spec
  /// is the registry's state spec. The :fn check requires the returned player count to match the
  /// requested nb-players.
  /// </summary>
  public static void eval()
  {
    //source: (clojure.spec.alpha/def-impl :norsavel.big-two/setup (clojure.spec.alpha/fspec :args (clojure.spec.alpha/cat :setup :norsavel.big-two.specs.registry/setup) :ret :norsavel.big-two.specs.registry/state :fn (clojure.spec.alpha/and (fn* [p1__34233#] (norsavel.big-two.specs.validation/nb-players-accurate? (clojure.core/-> p1__34233# :args :setup :nb-players) (clojure.core/-> p1__34233# :ret :players))))))
    Keyword setupSpec = Keyword.intern("norsavel.big-two.specs.registry", "setup");
    // A registry keyword used as a spec name. It is resolved through the spec registry when
    // checked, so the registry namespace must already have registered it by then.
    Keyword stateSpec = Keyword.intern("norsavel.big-two.specs.registry", "state");
    Symbol argSymbol = Symbol.intern((string) null, "p1__34233#");
    Symbol percentSymbol = Symbol.intern((string) null, "%");

    // Quoted forms like this one are kept next to the runtime spec objects, so spec descriptions
    // and explain output can show the original expressions.
    IPersistentList catForm = PersistentList.create((IList)new object[]{ Symbol.intern("clojure.spec.alpha", "cat"), Keyword.intern((string) null, "setup"), setupSpec });
    IPersistentList andForm = PersistentList.create((IList)new object[]{ Symbol.intern("clojure.spec.alpha", "and"),
      PersistentList.create((IList)new object[]{ Symbol.intern((string) null, "fn*"), RT.vector(argSymbol), NbPlayersAccurateCall(argSymbol) }) });
    IPersistentList fspecForm = PersistentList.create((IList)new object[]{ Symbol.intern("clojure.spec.alpha", "fspec"), Keyword.intern((string) null, "args"), catForm, Keyword.intern((string) null, "ret"), stateSpec, Keyword.intern((string) null, "fn"), andForm });
    IPersistentList predicateForm = PersistentList.create((IList)new object[]{ Symbol.intern("clojure.core", "fn"), RT.vector(percentSymbol), NbPlayersAccurateCall(percentSymbol) });

    // The *-impl functions build spec objects directly from forms and predicates. def-impl stores
    // the result in the global spec registry under the given keyword, replacing any earlier spec
    // with that name.
    IFn defImpl = (IFn)RT.var("clojure.spec.alpha", "def-impl").getRawRoot();
    IFn fspecImpl = (IFn)RT.var("clojure.spec.alpha", "fspec-impl").getRawRoot();
    IFn specImpl = (IFn)RT.var("clojure.spec.alpha", "spec-impl").getRawRoot();
    IFn catImpl = (IFn)RT.var("clojure.spec.alpha", "cat-impl").getRawRoot();
    IFn andSpecImpl = (IFn)RT.var("clojure.spec.alpha", "and-spec-impl").getRawRoot();

    // Registers the spec under the namespaced :norsavel.big-two/setup keyword. Each spec-impl pairs a quoted
    // form with its runtime predicate. The nil arguments leave the generator and the remaining
    // options unset.
    defImpl.invoke(Keyword.intern("norsavel.big-two", "setup"), fspecForm,
      fspecImpl.invoke(
        specImpl.invoke(catForm, catImpl.invoke(RT.vector(Keyword.intern((string) null, "setup")), RT.vector(setupSpec), RT.vector(setupSpec)), null, null),
        catForm,
        specImpl.invoke(stateSpec, stateSpec, null, null),
        stateSpec,
        specImpl.invoke(andForm, andSpecImpl.invoke(RT.vector(predicateForm), RT.vector(new NbPlayersValidator()), null), null, null),
        andForm,
        null));
  }
}
}
