/*
 * Builds the Game protocol at run time the way defprotocol does. The Methods table gives each
 * method's name, its arglists and the factory of its dispatcher; the helpers turn one entry into
 * an arglists list, a name symbol carrying those arglists, and a signature map. eval makes sure
 * the protocol var holds a map and interns one var per method whose metadata points back at the
 * protocol. It then merges :on, :on-interface, :sigs, :var, :method-map and :method-builders into
 * the protocol map, and only then calls -reset-methods, which binds every method var to what its
 * factory builds.
 */
using System.Collections.Generic;
using clojure.lang;

namespace norsavel.game_protocols {

/// <summary>
/// (defprotocol Game ...): the protocol every game record implements. Each method var gets the
/// dispatcher its factory builds; a record implementing norsavel.game_protocols.game.Game is
/// found through the interface on the first call of each method.
/// </summary>
public static class game_expr_0 {

private const string NamespaceName = "norsavel.game-protocols.game";

/// <summary>
/// Name, one arglist per arity (argument names as the fallback functions spell them), and the
/// factory that builds the method's dispatcher.
/// </summary>
private sealed class MethodSpec {
    public readonly string Name;
    public readonly string[][] Arglists;
    public readonly IFn Builder;

    /// <summary>
    /// Each params array is one arity; -combi-types passes two, which gives the arglists ([game
    /// cards] [game cards opts]).
    /// </summary>
    public MethodSpec(string name, IFn builder, params string[][] arglists) {
        Name = name;
        Builder = builder;
        Arglists = arglists;
    }
}

private static readonly MethodSpec[] Methods = {
    new MethodSpec("-properties", new PropertiesDispatchFactory(), new[]{"game"}),
    new MethodSpec("-player-count", new PlayerCountDispatchFactory(), new[]{"game"}),
    new MethodSpec("-on-turn", new OnTurnDispatchFactory(), new[]{"game"}),
    new MethodSpec("-on-turn-moves", new OnTurnMovesFactory(), new[]{"game"}),
    new MethodSpec("-on-table", new OnTableDispatchFactory(), new[]{"game"}),
    new MethodSpec("-next-act", new NextActDispatchFactory(), new[]{"game"}),
    new MethodSpec("-next-acts", new NextActsDispatchFactory(), new[]{"game"}),
    new MethodSpec("-next-pos", new NextPosFactory(), new[]{"game"}),
    new MethodSpec("-hand-of", new HandOfDispatchFactory(), new[]{"game", "pos"}),
    new MethodSpec("-cards", new CardsFactory(), new[]{"game", "selected"}),
    new MethodSpec("-possible-moves", new PossibleMovesDispatchFactory(), new[]{"game", "pos"}),
    new MethodSpec("-possible-plays", new PossiblePlaysFactory(), new[]{"game", "pos"}),
    new MethodSpec("-moves-from", new ProtocolCacheFactory(), new[]{"game", "cards"}),
    new MethodSpec("-plays-from", new PlaysFromFactory(), new[]{"game", "cards"}),
    new MethodSpec("-instantiate-moves", new TernaryGameDispatcherFactory(), new[]{"game", "moves", "cards"}),
    new MethodSpec("-combi-type", new CombiTypeFactory(), new[]{"game", "cards"}),
    new MethodSpec("-combi-types", new CombiTypesFactory(), new[]{"game", "cards"}, new[]{"game", "cards", "opts"}),
    new MethodSpec("-order-by-strength", new OrderByStrengthDispatchFactory(), new[]{"game", "strengths"}),
    new MethodSpec("-advance", new AdvanceDispatchFactory(), new[]{"game", "move"}),
    new MethodSpec("-robot-move", new RobotMoveFactory(), new[]{"game", "pos", "gs"}),
    new MethodSpec("-robot-play", new RobotPlayDispatcherFactory(), new[]{"game", "pos", "moves"}),
    new MethodSpec("-sub-game-end?", new SubGameEndFactory(), new[]{"game"}),
    new MethodSpec("-end?", new IsEndDispatchFactory(), new[]{"game"}),
    new MethodSpec("-winner", new WinnerFactory(), new[]{"game"}),
    new MethodSpec("-score", new ScoreFactory(), new[]{"game"}),
    new MethodSpec("-summary", new UnaryGameDispatcherFactory(), new[]{"game"}),
    new MethodSpec("-hide-others-hand-cards", new HideOthersHandCardsFactory(), new[]{"game", "pos"}),
    new MethodSpec("-hide-should-not-know", new ConcealInfoDispatchFactory(), new[]{"game", "pos", "type", "target"})
};

private static Keyword Kw(string name) {
    return Keyword.intern(null, name);
}

private static Symbol Sym(string name) {
    return Symbol.intern(null, name);
}

/// <summary>
/// Reads the var's root at each call, so a later rebinding of a clojure.core function is seen.
/// </summary>
private static IFn CoreFn(string name) {
    return (IFn)RT.var("clojure.core", name).getRawRoot();
}

private static object Arglists(MethodSpec method) {
    var vectors = new List<object>();
    foreach (string[] sig in method.Arglists) {
        var args = new List<object>();
        foreach (string arg in sig)
            args.Add(Sym(arg));
        vectors.Add(RT.vector(args.ToArray()));
    }
    return PersistentList.create(vectors);
}

private static Symbol MethodSymbol(MethodSpec method) {
    // The arglists sit on the symbol's metadata; intern in MethodVar copies a symbol's metadata
    // onto the var it creates.
    return (Symbol)((IObj)Sym(method.Name)).withMeta(RT.mapUniqueKeys(Kw("arglists"), Arglists(method)));
}

private static IPersistentMap Signature(MethodSpec method) {
    // :doc is nil for every method.
    return RT.mapUniqueKeys(Kw("name"), MethodSymbol(method), Kw("arglists"), Arglists(method), Kw("doc"), null);
}

/*(intern *ns* (with-meta 'name (merge sig {:protocol #'Game})))*/
private static object MethodVar(Var protocol, MethodSpec method) {
    // The var lands in whichever namespace *ns* is bound to while eval runs, so *ns* must be the
    // protocol's namespace for the method vars to sit beside Game; the var's metadata is the
    // signature plus :protocol, which assert-same-protocol reads on a later load.
    return CoreFn("intern").invoke(
        RT.var("clojure.core", "*ns*").deref(),
        CoreFn("with-meta").invoke(MethodSymbol(method), CoreFn("merge").invoke(Signature(method), RT.mapUniqueKeys(Kw("protocol"), protocol))));
}

public static void eval() {
/*(defprotocol Game ...)*/
Var protocol = RT.var(NamespaceName, "Game");
// The root of an unbound var is not a map, so the alter-var-root merge below would fail without
// this; on a reload the existing map stays, and entries such as :impls from extend survive the
// merge.
if (!protocol.hasRoot())
    protocol.bindRoot(PersistentArrayMap.EMPTY);
// The protocol var's :doc becomes nil; its other metadata is kept.
CoreFn("alter-meta!").invoke(protocol, CoreFn("assoc"), Kw("doc"), null);

// names feeds assert-same-protocol; sigs and methodMap hold alternating keys and values for
// RT.mapUniqueKeys, so each spec name must be unique.
var names = new List<object>();
var sigs = new List<object>();
var methodMap = new List<object>();
var builders = new List<object>();
foreach (MethodSpec method in Methods) {
    names.Add(MethodSymbol(method));
    sigs.Add(Kw(method.Name));
    sigs.Add(Signature(method));
    methodMap.Add(Kw(method.Name));
    // Each method keyword maps to itself, for example :-end? to :-end?.
    methodMap.Add(Kw(method.Name));
}
// Runs before any method var is interned, so it sees the vars already there; it prints a warning,
// not an error, when a name already belongs to another protocol or to a plain function.
RT.var("clojure.core", "assert-same-protocol").invoke(protocol, PersistentList.create(names));
foreach (MethodSpec method in Methods) {
    builders.Add(MethodVar(protocol, method));
    // Pairs alternate var and factory, so :method-builders maps each method var to the factory
    // that -reset-methods will call for it.
    builders.Add(method.Builder);
}

// The merge keeps the keys already in the protocol map and overwrites these six; it has to happen
// before -reset-methods, which reads :method-builders from the merged map.
CoreFn("alter-var-root").invoke(
    protocol,
    CoreFn("merge"),
    CoreFn("assoc").invoke(
        RT.mapUniqueKeys(Kw("on"), Sym("norsavel.game_protocols.game.Game"), Kw("on-interface"), typeof(global::norsavel.game_protocols.game.Game)),
        Kw("sigs"), RT.mapUniqueKeys(sigs.ToArray()),
        Kw("var"), protocol,
        Kw("method-map"), RT.mapUniqueKeys(methodMap.ToArray()),
        Kw("method-builders"), RT.mapUniqueKeys(builders.ToArray())));

/*(-reset-methods Game)*/
CoreFn("-reset-methods").invoke(protocol.deref());
}

}

}
