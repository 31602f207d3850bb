/*
 * Builds the nornerio.gd/GameState Clojure protocol at runtime, doing by hand the steps a
 * defprotocol form performs. A static table of method specs supplies the protocol's signatures,
 * method map and interned method vars. RegisterGameState sets the var's metadata and makes sure it
 * has a map root. It then checks the method names, merges the protocol description into that root,
 * and has -reset-methods bind every method var. The helpers rebuild symbols, keywords and metadata
 * maps on each call, so no state is cached between them.
 */
using System.Collections.Generic;
using clojure.lang;

namespace nornerio{

public static class gd_expr_4{

private const string SourceFile = "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd.cljc";

/// <summary>
/// Used as :doc twice: on the var's metadata and inside the protocol map.
/// </summary>
private const string ProtocolDoc = "游戏状态接口";

/// <summary>
/// One protocol method: its name, its doc text, and one array of parameter names per arity; params
/// lets -combi-types give two arities.
/// </summary>
private sealed class MethodSpec{
    public readonly string Name;
    public readonly string Doc;
    public readonly string[][] Arglists;

    public MethodSpec(string name, string doc, params string[][] arglists){
        Name = name;
        Doc = doc;
        Arglists = arglists;
    }
}

/// <summary>
/// This order fixes the order of names given to assert-same-protocol; every name passed to
/// BuilderVar must appear here.
/// </summary>
private static readonly MethodSpec[] Methods = {
    new MethodSpec("-on-turn", "一圈的玩家动作", new[]{"game"}),
    new MethodSpec("-next-acts", "下一步轮到的动作", new[]{"game"}),
    new MethodSpec("-advance", "向前推进一步", new[]{"game", "move"}),
    new MethodSpec("-cards", "返回指定的牌，如手牌、翻出的牌，selected形式为：{:type :hand :pos 1}、{:type :flop}", new[]{"game", "selected"}),
    new MethodSpec("-order-by-strength", "对可能的出牌组合进行排序", new[]{"game", "possible-moves"}),
    new MethodSpec("-players", "各玩家的手牌等信息", new[]{"game"}),
    new MethodSpec("-moves-from", "给定一组牌，不用考虑当前牌桌上打出的是什么牌，计算所有的合法牌型组合相应的move操作，相当于领出牌时可能的move计算", new[]{"game", "cards"}),
    new MethodSpec("-end?", "牌局是否结束", new[]{"game"}),
    new MethodSpec("-game-result", "游戏的结果", new[]{"game"}),
    new MethodSpec("-combi-types", "一组牌的可能牌型", new[]{"game", "cards"}, new[]{"game", "cards", "opts"}),
    new MethodSpec("-player-count", "牌局人数", new[]{"game"}),
    new MethodSpec("-summary", "游戏的总结信息", new[]{"game"}),
    new MethodSpec("-score", "游戏的分数", new[]{"game"}),
    new MethodSpec("-robot-move", "机器人建议的move操作", new[]{"game", "pos"}),
    new MethodSpec("-instantiate-moves", "给定一组牌和可能的出牌组合，返回符合条件的枚举型move，包括possible-moves中符合条件的枚举型move和符合条件的匹配型move转化为枚举型的move", new[]{"game", "possible-moves", "cards"}),
    new MethodSpec("-hide-move-should-not-know", "隐藏move中他人不应该知道的信息", new[]{"game", "pos", "move"}),
    new MethodSpec("-finish-orders", "玩家输赢游次", new[]{"game"}),
    new MethodSpec("-hide-others-hand-cards", "隐藏他人的手牌", new[]{"game", "pos"}),
    new MethodSpec("-possible-moves", "可能的move操作", new[]{"game", "pos"}),
    new MethodSpec("-on-turn-moves", "一圈的玩家动作以及动作之后的状态", new[]{"game"})
};

/// <summary>
/// A null namespace gives unqualified keywords and symbols, such as :doc rather than a namespaced
/// key.
/// </summary>
private static Keyword Kw(string name){
    return Keyword.intern(null, name);
}

private static Symbol Sym(string name){
    return Symbol.intern(null, name);
}

/// <summary>
/// Reads the root of a clojure.core var and casts it; a root that is not an IFn throws
/// InvalidCastException.
/// </summary>
private static IFn CoreFn(string name){
    return (IFn)RT.var("clojure.core", name).getRawRoot();
}

private static IPersistentMap FileMeta(){
    return RT.mapUniqueKeys(Kw("file"), SourceFile);
}

/// <summary>
/// Each arity becomes a vector of symbols, wrapped in a list, so -combi-types yields ([game cards]
/// [game cards opts]).
/// </summary>
private static object Arglists(MethodSpec method){
    var vectors = new List<object>();
    foreach(string[] sig in method.Arglists){
        var args = new List<object>();
        foreach(string arg in sig)
            args.Add(Sym(arg));
        vectors.Add(RT.vector(args.ToArray()));
    }
    return PersistentList.create(vectors);
}

/// <summary>
/// The symbol carries :doc and :arglists metadata, so a var interned from it shows both.
/// </summary>
private static Symbol MethodSymbol(MethodSpec method){
    return (Symbol)((IObj)Sym(method.Name)).withMeta(RT.mapUniqueKeys(Kw("doc"), method.Doc, Kw("arglists"), Arglists(method)));
}

/// <summary>
/// One value of the :sigs map; the caller pairs it with the method's keyword.
/// </summary>
private static IPersistentMap Signature(MethodSpec method){
    return RT.mapUniqueKeys(Kw("name"), MethodSymbol(method), Kw("arglists"), Arglists(method), Kw("doc"), method.Doc);
}

/// <summary>
/// Exact-name linear search that returns null when nothing matches, so callers must pass a name
/// from Methods.
/// </summary>
private static MethodSpec Find(string name){
    foreach(MethodSpec method in Methods)
        if(method.Name == name)
            return method;
    return null;
}

/*(intern *ns* (with-meta 'name (merge sig {:protocol #'GameState})))*/
private static object BuilderVar(Var protocol, string name){
    MethodSpec method = Find(name);
    // Interns the method var in whatever *ns* is bound to at call time. The var's metadata merges
    // the signature with a :protocol entry pointing at the protocol var.
    return CoreFn("intern").invoke(
        RT.var("clojure.core", "*ns*").deref(),
        CoreFn("with-meta").invoke(MethodSymbol(method), CoreFn("merge").invoke(Signature(method), RT.mapUniqueKeys(Kw("protocol"), protocol))));
}

public static void RegisterGameState(){
/*(defprotocol GameState "游戏状态接口" ...)*/
Var protocol = RT.var("nornerio.gd", "GameState");
// setMeta replaces all of the var's metadata with just :file, so the :doc assoc below has to come
// after it.
protocol.setMeta(FileMeta());
// A fresh var has no root; an empty map gives the later merge something to merge into.
if(!protocol.hasRoot()){
    Var declared = RT.var("nornerio.gd", "GameState");
    declared.bindRoot(PersistentArrayMap.EMPTY);
    declared.setMeta(FileMeta());
}
CoreFn("alter-meta!").invoke(RT.var("nornerio.gd", "GameState"), CoreFn("assoc"), Kw("doc"), ProtocolDoc);

var names = new List<object>();
foreach(MethodSpec method in Methods)
    names.Add(MethodSymbol(method));
// Hands the protocol var and every method symbol to Clojure's assert-same-protocol check before
// any method var is interned.
RT.var("clojure.core", "assert-same-protocol").invoke(RT.var("nornerio.gd", "GameState"), PersistentList.create(names));

var sigs = new List<object>();
var methodMap = new List<object>();
// Both lists are flat key/value sequences for mapUniqueKeys, so each pass adds one pair to each.
// method-map maps each keyword to itself, e.g. :-advance to :-advance, with no munging.
foreach(MethodSpec method in Methods){
    sigs.Add(Kw(method.Name));
    sigs.Add(Signature(method));
    methodMap.Add(Kw(method.Name));
    methodMap.Add(Kw(method.Name));
}

// Alternates method var and factory; the pairs form :method-builders. -reset-methods calls each
// factory with the protocol map and binds the result as that var's root.
object[] builders = {
    BuilderVar(protocol, "-summary"), new SummaryCacheFactory(),
    BuilderVar(protocol, "-possible-moves"), new PossibleMovesCacheFactory(),
    BuilderVar(protocol, "-order-by-strength"), new OrderByStrengthCacheFactory(),
    BuilderVar(protocol, "-advance"), new AdvanceCacheFactory(),
    BuilderVar(protocol, "-on-turn-moves"), new OnTurnMovesCacheFactory(),
    BuilderVar(protocol, "-robot-move"), new RobotMoveCacheFactory(),
    BuilderVar(protocol, "-moves-from"), new MovesFromCacheFactory(),
    BuilderVar(protocol, "-hide-move-should-not-know"), new HideMoveCacheFactory(),
    BuilderVar(protocol, "-players"), new PlayersCacheFactory(),
    BuilderVar(protocol, "-player-count"), new GameStateDispatcherFactory(),
    BuilderVar(protocol, "-score"), new ScoreDispatcherFactory(),
    BuilderVar(protocol, "-end?"), new EndedDispatcherFactory(),
    BuilderVar(protocol, "-cards"), new CardsDispatcherFactory(),
    BuilderVar(protocol, "-on-turn"), new TurnDispatcherFactory(),
    BuilderVar(protocol, "-instantiate-moves"), new InstantiateMovesDispatcherFactory(),
    BuilderVar(protocol, "-finish-orders"), new FinishOrdersDispatcherFactory(),
    BuilderVar(protocol, "-next-acts"), new NextActsDispatcherFactory(),
    BuilderVar(protocol, "-hide-others-hand-cards"), new HideOthersHandCardsDispatcherFactory(),
    BuilderVar(protocol, "-game-result"), new GameResultDispatcherFactory(),
    BuilderVar(protocol, "-combi-types"), new CombiTypesDispatcherFactory()
};

// Merges into the current root, so existing keys survive unless overwritten here. This must
// precede -reset-methods, which reads :method-builders from this root.
CoreFn("alter-var-root").invoke(
    RT.var("nornerio.gd", "GameState"),
    CoreFn("merge"),
    CoreFn("assoc").invoke(
        RT.mapUniqueKeys(Kw("on"), Sym("nornerio.gd.GameState"), Kw("on-interface"), typeof(nornerio.gd.GameState), Kw("doc"), ProtocolDoc),
        Kw("sigs"), RT.mapUniqueKeys(sigs.ToArray()),
        Kw("var"), RT.var("nornerio.gd", "GameState"),
        Kw("method-map"), RT.mapUniqueKeys(methodMap.ToArray()),
        Kw("method-builders"), RT.mapUniqueKeys(builders)));

/*(-reset-methods nornerio.gd/GameState)*/
CoreFn("-reset-methods").invoke(RT.var("nornerio.gd", "GameState").deref());
}

}

}
