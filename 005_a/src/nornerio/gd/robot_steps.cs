/*
 * Robot move helpers for the nornerio.gd.robot namespace. AllCondsPredicate tests the
 * card-condition filters of a match against a conditions value. MatchToValidMoves turns a match
 * into at most one play move by calling find-match-cards, then match-type->enum-type, then merge,
 * each through its var's root at call time. RobotDefs and the robot_expr classes bind these and
 * other fn objects into vars, each with :arglists, :doc and :file metadata.
 */
using System;
using clojure.lang;

/// <summary>
/// A match keeps clear of the wild card when none of its card conditions asks for the wild card
/// itself (the level card of hearts).
/// </summary>
public partial class AllCondsPredicate
{
    public bool invokeTyped(object match)
    {
        // Walks each filter found at the [CardsCondKey FilterKey] path of the match through
        // get-in; a missing path gives a nil seq and no iterations.
        for (ISeq s = RT.seq(((IFn)GetInVar.getRawRoot()).invoke(match, RT.vector(CardsCondKey, FilterKey))); s != null; s = s.next())
        {
            object filter = s.first();
            // The first filter for which the SubMapVar fn, called with conditions and that filter,
            // is truthy ends the walk with false, and later filters are never looked at.
            if (RT.booleanCast(((IFn)SubMapVar.getRawRoot()).invoke(conditions, filter))) return false;
        }
        // Reached when no filter hit, including when there were none, so an empty or missing
        // filter list yields true.
        return true;
    }
}

/// <summary>
/// match->valid-moves: the seat's play moves for one match: the hand cards that fill it
/// (find-match-cards), made a combination of the match's type; empty when the hand cannot fill it.
/// </summary>
public class MatchToValidMoves : AFunction
{
    internal static Keyword PosKey = Keyword.intern(null, "pos");
    internal static Keyword ActKey = Keyword.intern(null, "act");
    internal static Keyword PlayKey = Keyword.intern(null, "play");
    internal static Var FindMatchCardsVar = RT.var("nornerio.gd.robot", "find-match-cards");
    internal static Var MatchTypeToEnumTypeVar = RT.var("nornerio.gd.combination", "match-type->enum-type");
    internal static Var FindUniversalCardsVar = RT.var("nornerio.gd.combination", "find-universal-cards");
    internal static Var MergeVar = RT.var("clojure.core", "merge");

    public override object invoke(object match, object pos, object rules, object handCards)
    {
        // The var roots are read on every call, so rebinding find-match-cards takes effect without
        // rebuilding this object; a nil result means the hand cannot fill the match.
        object cards = ((IFn)FindMatchCardsVar.getRawRoot()).invoke(handCards, match);
        if (cards == null) return PersistentVector.EMPTY;
        // The universal cards are found from the rules and the matched cards only, not from the
        // whole hand, and they go in as the third argument.
        object enumType = ((IFn)MatchTypeToEnumTypeVar.getRawRoot()).invoke(cards, match, ((IFn)FindUniversalCardsVar.getRawRoot()).invoke(rules, cards));
        // merge runs left to right, so keys in the enum type override :pos and :act if it has
        // them; with pos 2 the result is a one-move vector [{:pos 2, :act :play, plus the enum
        // keys}].
        return enumType == null ? (object)PersistentVector.EMPTY : RT.vector(((IFn)MergeVar.getRawRoot()).invoke(RT.mapUniqueKeys(PosKey, pos, ActKey, PlayKey), enumType));
    }

    public override bool HasArity(int arity)
    {
        // Exactly four arguments are accepted: match, pos, rules and hand cards.
        return arity == 4;
    }
}

namespace nornerio.gd
{
    static class RobotDefs
    {
        /// <summary>
        /// Every var bound through here gets the same :file value, and each Args vector passed in
        /// becomes one arity in :arglists.
        /// </summary>
        internal static void Def(string name, object fn, string doc, params object[] arglists)
        {
            Var v = RT.var("nornerio.gd.robot", name);
            v.bindRoot(fn);
            // PersistentList.create keeps the order of the vectors, so the first Args vector is
            // the first arity listed.
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(arglists), Keyword.intern(null, "doc"), doc, Keyword.intern(null, "file"), "nornerio/gd/robot.cljc"));
        }
        internal static IPersistentVector Args(params string[] names)
        {
            object[] syms = new object[names.Length];
            for (int i = 0; i < names.Length; i++) syms[i] = Symbol.intern(null, names[i]);
            return RT.vector(syms);
        }
    }

    public static class robot_expr_1
    {
        // (declare match->valid-moves): the fns before its definition call it through the var.
        public static void eval() { RT.var("nornerio.gd.robot", "match->valid-moves"); }
    }
    public static class robot_expr_2
    {
        public static void eval() { RobotDefs.Def("stats-hand-cards", new StraightFlushStatsBuilder(), "统计手牌信息：各牌点的张数，需要时包括能组成的同花顺", RobotDefs.Args("rules", "cards", "not-split-combi-types")); }
    }
    public static class robot_expr_3
    {
        public static void eval() { RobotDefs.Def("can-auto-pass-when-lack?", new CardCountCheck(), "手牌张数不够压过桌上的牌并且不足以组成炸弹时，是否可以自动过牌", RobotDefs.Args("auto-pass-when-lack?", "on-table-combi", "cards")); }
    }
    public static class robot_expr_4
    {
        public static void eval() { RobotDefs.Def("robot-auto-pass-when-lack-moves", new AutoPassWhenLackRule(), "牌不够时自动过牌的move", RobotDefs.Args("state", "pos", "on-table-combi")); }
    }
    public static class robot_expr_5
    {
        /// <summary>
        /// MatchToValidMoves resolves find-match-cards only when it is invoked, so this binding has
        /// to be in place before any move is computed, not before expr_7 runs.
        /// </summary>
        public static void eval() { RobotDefs.Def("find-match-cards", new CardsConditionReducer(), "从手牌中找出满足牌匹配条件的牌", RobotDefs.Args("cards", "match")); }
    }
    public static class robot_expr_6
    {
        public static void eval() { RobotDefs.Def("matches-without-universal-card", new LevelCardMatchFilter(), "去掉需要使用万能牌的匹配", RobotDefs.Args("rules", "matches")); }
    }
    public static class robot_expr_7
    {
        /// <summary>
        /// Replaces the unbound var interned by the declare step; callers that go through the var
        /// see the new fn.
        /// </summary>
        public static void eval() { RobotDefs.Def("match->valid-moves", new MatchToValidMoves(), "牌匹配转换成有效的打牌move", RobotDefs.Args("match", "pos", "rules", "hand-cards")); }
    }
    public static class robot_expr_8
    {
        public static void eval() { RobotDefs.Def("leader-last-card-move", new FinishPlayChecker(), "领出时最后一张单牌的move", RobotDefs.Args("moves", "players", "finish-check?")); }
    }
    public static class robot_expr_12
    {
        public static void eval() { RobotDefs.Def("match-include-cards?", new AnyIncludeOneTypeMatcher(), "牌匹配是否包含了不应该包含的牌型", RobotDefs.Args("not-include-combi-types", "combi-match")); }
    }
    public static class robot_expr_14
    {
        public static void eval() { RobotDefs.Def("match-split-same-num-cards?", new SameNumSplitMatcher(), "牌匹配是否拆了手上张数在指定范围内的同点数牌", RobotDefs.Args("combi-match", "card-num-cnt", "count-range")); }
    }
    public static class robot_expr_20
    {
        public static void eval() { RobotDefs.Def("match-split-cards?", new AnySplitOneTypeMatcher(), "牌匹配是否会拆不应该拆的牌型", RobotDefs.Args("not-split-combi-types", "combi-match", "hand-cards-stats")); }
    }
    public static class robot_expr_22
    {
        public static void eval() { RobotDefs.Def("combi-enum->cards-ids-set", new CardIdSetOf(), "枚举型牌型组合的牌id集合", RobotDefs.Args("combi-enum")); }
    }
    public static class robot_expr_23
    {
        public static void eval() { RobotDefs.Def("enum-split-cards?", new AnySplitOneType(), "枚举型牌型组合是否会拆不应该拆的牌型", RobotDefs.Args("not-split-combi-types", "combi-enum", "hand-cards-stats")); }
    }
    public static class robot_expr_26
    {
        public static void eval() { RobotDefs.Def("last-move", new FinishOrderFilter(), "能一次出完手牌的move", RobotDefs.Args("rules", "players", "pos", "moves")); }
    }
    public static class robot_expr_27
    {
        public static void eval() { RobotDefs.Def("find-not-split-move", new RobotMoveSelector(), "按牌型顺序找出不拆牌的最小的move", RobotDefs.Args("state", "pos", "combi-types", "on-table-combi")); }
    }
    public static class robot_expr_28
    {
        public static void eval() { RobotDefs.Def("robot-play-finish-moves", new RobotTurnMoves(), "能出完手牌时自动出牌的move", RobotDefs.Args("state", "pos", "on-table-combi")); }
    }
    public static class robot_expr_29
    {
        public static void eval() { RobotDefs.Def("robot-play-leader-moves", new NotSplitMoveSelector(), "机器人领出牌的move", RobotDefs.Args("state", "pos")); }
    }
    public static class robot_expr_30
    {
        public static void eval() { RobotDefs.Def("robot-play-follower-moves", new RobotMoveGenerator(), "机器人跟牌的move", RobotDefs.Args("state", "pos", "on-table-combi")); }
    }
    public static class robot_expr_31
    {
        public static void eval() { RobotDefs.Def("robot-play-moves", new RobotMoveDispatcher(), "机器人打牌的move", RobotDefs.Args("state", "pos", "on-table-combi")); }
    }
}
