/*
 * Sets up norsavel.big-two-integration, which plays Big Two games to a winner using random or
 * robot moves. One eval enters the namespace and loads what it requires. The others bind the move
 * and game-loop functions, add clojure.spec function specs for player-move, advance-player and
 * advance-robot, and extend the Game protocol to the game state. IntegrationDefs holds the two
 * builders shared by the one-line evals.
 */
using System.Collections;
using clojure.lang;

public static class integrated_client_expr_32 {
public static void eval() {
Symbol nsName = Symbol.intern(null, "norsavel.big-two-integration");
((IFn)RT.var("clojure.core", "in-ns").getRawRoot()).invoke(nsName);
((IFn)new RequireNamespaces()).invoke();
// The name is fixed, so this check always passes and the transaction always runs. It runs only
// once the requires have returned without throwing.
if (!nsName.Equals(Symbol.intern(null, "clojure.core"))) {
LockingTransaction.runInTransaction(new StateUpdater());
}
}
}

/// <summary>What the steps of norsavel.big-two-integration share.</summary>
internal static class IntegrationDefs {
/// <summary>
/// Each var gets one arity: the arg names become unqualified symbols in a single vector. setMeta
/// replaces the metadata with just :arglists and :doc.
/// </summary>
internal static void Def(string name, object fn, string doc, params string[] args) {
object[] syms = new object[args.Length];
for (int i = 0; i < args.Length; i++) syms[i] = Symbol.intern(null, args[i]);
Var v = RT.var("norsavel.big-two-integration", name);
v.bindRoot(fn);
v.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create((IList)new object[] { RT.vector(syms) }), Keyword.intern(null, "doc"), doc));
}

/// <summary>(s/fdef name :args (s/cat :k1 ::r/k1 ...) :ret ::r/ret), every spec a registry keyword.</summary>
internal static void Fdef(string name, string ret, params string[] args) {
// form is sized 2n+1: slot 0 holds s/cat, and each argument adds a key and a spec. So
// Fdef("player-move", "cards", "state", "pos") builds (s/cat :state ::r/state :pos ::r/pos) with
// ::r/cards as the return spec, where ::r is norsavel.big-two.specs.registry.
object[] keys = new object[args.Length], specs = new object[args.Length], form = new object[2 * args.Length + 1];
form[0] = Symbol.intern("clojure.spec.alpha", "cat");
for (int i = 0; i < args.Length; i++) {
keys[i] = Keyword.intern(null, args[i]);
specs[i] = Keyword.intern("norsavel.big-two.specs.registry", args[i]);
form[2 * i + 1] = keys[i];
form[2 * i + 2] = specs[i];
}
// The return spec is also a registry keyword; spec-impl later wraps it with the keyword as its own
// form.
object retSpec = Keyword.intern("norsavel.big-two.specs.registry", ret);
object catForm = PersistentList.create((IList)form);
IFn specImpl = (IFn)RT.var("clojure.spec.alpha", "spec-impl").getRawRoot();
// cat-impl gets the keys, the specs as predicates, and the same keywords again as their forms,
// since a registry keyword is its own form. spec-impl wraps the result under catForm for error
// messages. fspec-impl then receives no :fn spec and no generator. def-impl registers the result
// under the qualified symbol norsavel.big-two-integration/name, where instrument and check look it
// up.
object argsSpec = specImpl.invoke(catForm, ((IFn)RT.var("clojure.spec.alpha", "cat-impl").getRawRoot()).invoke(RT.vector(keys), RT.vector(specs), RT.vector(specs)), null, null);
((IFn)RT.var("clojure.spec.alpha", "def-impl").getRawRoot()).invoke(Symbol.intern("norsavel.big-two-integration", name),
PersistentList.create((IList)new object[] { Symbol.intern("clojure.spec.alpha", "fspec"), Keyword.intern(null, "args"), catForm, Keyword.intern(null, "ret"), retSpec }),
((IFn)RT.var("clojure.spec.alpha", "fspec-impl").getRawRoot()).invoke(argsSpec, catForm, specImpl.invoke(retSpec, retSpec, null, null), retSpec, null, null, null));
}
}

public static class big_two_integration_expr_0 {
public static void eval() { IntegrationDefs.Def("player-move", new PickRandomPlay(), "Returns the cards of a random possible play (pass included) of the player at `pos`.", "state", "pos"); }
}

public static class big_two_integration_expr_1 {
public static void eval() { IntegrationDefs.Def("advance-player", new PlayerMoveStep(), "Advances the `state` by a random play of the next player.", "state"); }
}

public static class big_two_integration_expr_2 {
/// <summary>
/// The spec for advance-player takes (s/cat :state ::r/state) and returns ::r/state. It is keyed by
/// the var's symbol, so defining it after the var makes no difference.
/// </summary>
public static void eval() { IntegrationDefs.Fdef("advance-player", "state", "state"); }
}

public static class big_two_integration_expr_3 {
public static void eval() { IntegrationDefs.Def("advance-robot", new RobotMoveStep(), "Advances the `state` by the robot play of the next player.", "state"); }
}

public static class big_two_integration_expr_4 {
public static void eval() { IntegrationDefs.Fdef("advance-robot", "state", "state"); }
}

public static class big_two_integration_expr_5 {
public static void eval() { IntegrationDefs.Def("play-until-winner-with-player", new PlayUntilWinnerWithPlayer(), "Plays a game set up from `config` by random plays until a player wins; returns the winner.", "config"); }
}

public static class big_two_integration_expr_6 {
public static void eval() { IntegrationDefs.Def("play-until-winner-with-robot", new PlayUntilWinnerWithRobot(), "Plays a game set up from `config` by robot plays until a player wins; returns the winner.", "config"); }
}

public static class big_two_integration_expr_7 {
public static void eval() { IntegrationDefs.Def("play-until-winner", new GameBindings(), "Plays a game set up from `config`, each move a random or a robot play, until a player wins; returns the winner.", "config"); }
}

public static class big_two_integration_expr_8 {
/// <summary>
/// player-move gets its spec last. With no :fn spec, only the arguments and the return value are
/// checked.
/// </summary>
public static void eval() { IntegrationDefs.Fdef("player-move", "cards", "state", "pos"); }
}

/// <summary>
/// (require '[norsavel.game-protocols.game :as game])
/// (extend norsavel.big_two.state.BTGameState game/Game {:-winner state/-winner}):
/// 066's TestBigTwo, after requiring this namespace, asks game/-winner of the bare state
/// norsavel.big-two/setup and advance make; the state answers with its own GameState -winner.
/// </summary>
public static class big_two_integration_expr_9 {
/// <summary>
/// require comes first so that the Game protocol var has a root to read. The -winner fn is read
/// from its var at this moment, so redefining norsavel.big-two.state/-winner later does not change
/// what the extension calls.
/// </summary>
public static void eval() {
((IFn)RT.var("clojure.core", "require").getRawRoot()).invoke(RT.vector(Symbol.intern(null, "norsavel.game-protocols.game"), Keyword.intern(null, "as"), Symbol.intern(null, "game")));
((IFn)RT.var("clojure.core", "extend").getRawRoot()).invoke(typeof(norsavel.big_two.state.BTGameState), RT.var("norsavel.game-protocols.game", "Game").getRawRoot(), RT.mapUniqueKeys(Keyword.intern(null, "-winner"), RT.var("norsavel.big-two.state", "-winner").getRawRoot()));
}
}
