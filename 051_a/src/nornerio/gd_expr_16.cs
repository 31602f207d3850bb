/*
 * Defines nornerio.gd/rocket-move?, a two-argument predicate over rules and a move. It returns
 * true only when three things hold. The move's :act is :play or :declare-add-base-score, its
 * :combi-type equals the keyword :bomb, and its :cards count reaches the rules'
 * :min-rocket-cards-count, which defaults to 20. invoke boxes the typed boolean result.
 */
using System;
using clojure.lang;
using Magic;
namespace nornerio {

[global::Clojure.LoadAttribute(IsDir=true, Source=@"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd.cljc")]
public static class gd_expr_16 {
    public static void eval() {
        Var v0;
        v0 = RT.var("nornerio.gd", "rocket-move?");
        v0.bindRoot(new RocketMovePredicate());
        v0.setMeta(((APersistentMap)RT.mapUniqueKeys(Keyword.intern((string)null, "arglists"), PersistentList.create(new Object[]{((APersistentVector)RT.vector(new Object[]{Symbol.intern((string)null, "rules"), ((APersistentMap)RT.mapUniqueKeys(Keyword.intern((string)null, "keys"), ((APersistentVector)RT.vector(new Object[]{Symbol.intern((string)null, "act"), Symbol.intern((string)null, "cards"), Symbol.intern((string)null, "combi-type")})), Keyword.intern((string)null, "as"), Symbol.intern((string)null, "_move")))}))}), Keyword.intern((string)null, "doc"), "判断一个 move 是否是打出火箭的move或者声明火箭加底分的move，火箭是超过指定张数的炸弹\n  combi-type 是 keyword 类型", Keyword.intern((string)null, "source-span"), ((APersistentMap)RT.mapUniqueKeys(Keyword.intern((string)null, "start-line"), 278, Keyword.intern((string)null, "start-column"), 2, Keyword.intern((string)null, "end-line"), 287, Keyword.intern((string)null, "end-column"), 66)), Keyword.intern((string)null, "column"), 2, Keyword.intern((string)null, "line"), 278, Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd.cljc")));
    }

}

}

public class RocketMovePredicate : AFunction, Function<bool,Object,Object> {
    internal static Keyword DeclareAddBaseScoreKey;
    internal static Keyword ActKey;
    internal static Keyword CombiTypeKey;
    internal static Keyword CardsKey;
    internal static Keyword MinRocketCardsCountKey;
    internal static Keyword PlayKey;
    internal static Keyword BombKey;
    internal static Var SeqVar;
    internal static Var CountVar;
    internal static Var EqualVar;
    internal static Var SeqPredicateVar;
    static RocketMovePredicate() {
        DeclareAddBaseScoreKey = Keyword.intern((String) null, "declare-add-base-score");
        ActKey = Keyword.intern((String) null, "act");
        CombiTypeKey = Keyword.intern((String) null, "combi-type");
        CardsKey = Keyword.intern((String) null, "cards");
        MinRocketCardsCountKey = Keyword.intern((String) null, "min-rocket-cards-count");
        PlayKey = Keyword.intern((String) null, "play");
        BombKey = Keyword.intern((String) null, "bomb");
        SeqVar = RT.var("clojure.core", "seq");
        CountVar = RT.var("clojure.core", "count");
        EqualVar = RT.var("clojure.core", "=");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
    }

    public RocketMovePredicate() {
    }

    public bool invokeTyped(Object rules, Object moveArg) {
        Object moveInput;
        moveInput = moveArg;
        Object isSeq;
        isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(moveInput);
        Object moveMap;
        // A move passed as a seq of alternating keys and values is turned into a map before its
        // fields are read.
        moveMap = (isSeq is bool ? (bool)isSeq : isSeq != null)?PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)moveInput)):moveInput;
        Object move;
        move = moveMap;
        Object act;
        act = RT.get(moveMap, ActKey);
        Object cards;
        cards = RT.get(moveMap, CardsKey);
        Object combiType;
        combiType = RT.get(moveMap, CombiTypeKey);
        Object isPlayAct;
        // A set used as a function returns act when it is a member and nil otherwise. The set is
        // rebuilt on every call.
        isPlayAct = ((IFn)RT.set(DeclareAddBaseScoreKey, PlayKey)).invoke(act);
        Object playCheck;
        playCheck = isPlayAct;
        Object result;
        // A non-member act stops here with nil, which booleanCast turns into false.
        if(!(isPlayAct is bool ? (bool)playCheck : playCheck != null)) {
            result = isPlayAct;
        }
        else {
            Object isBomb;
            // Uses =, so only the keyword :bomb matches. A string "bomb" does not.
            isBomb = ((IFn)EqualVar.getRawRoot()).invoke(BombKey, combiType);
            Object bombCheck;
            bombCheck = isBomb;
            // A missing :min-rocket-cards-count falls back to 20, and nil cards count as 0.
            // Example: a :play bomb of 6 cards is true under {:min-rocket-cards-count 6} and false
            // with 5 cards. It is also false under rules without the key, since 6 is less than 20.
            result = (isBomb is bool ? (bool)bombCheck : bombCheck != null)?Numbers.gte(RT.count(cards), ((IFn)MinRocketCardsCountKey).invoke(rules, 20L))?Constants.True:Constants.False:isBomb;
        }
        // Turns nil, false or a Boolean into a plain bool.
        return RT.booleanCast(result);
    }

    override public Object invoke(Object rules, Object moveArg) {
        return invokeTyped(rules, moveArg)?Constants.True:Constants.False;
    }

    public override bool HasArity(int arity) {
        if(arity != 2)
            return false;
        else
            return true;
    }
}
