using System;
using clojure.lang;

public partial class GameOptionsFn
{
    /// <summary>
    /// The default rule set: a 52-card deck (no jokers), 4 players, no shuffle, ◆3 leads the first
    /// move, ♠2 is the penalty card and the penalty-single rule is on; the score sums the :remain,
    /// :penalty-card and :penalty-single points of the round (a card left costs 1, 2 from ten left,
    /// 3 for a full hand; the penalty card costs 10) and settles them by :beat-each-other.
    /// With rand-card-id? the deck's card ids get a fresh random prefix.
    /// </summary>
    public object invokeTyped(ISeq args)
    {
        object randCardId = ((IFn)NthVar.getRawRoot()).invoke(args, 0L, null);
        object cardIdPrefix = (randCardId is Boolean ? (Boolean)randCardId : randCardId != null) ? ((IFn)StrVar.getRawRoot()).invoke(Guid.NewGuid()) : null;
        return RT.mapUniqueKeys(
            DeckKey, ((IFn)FullDeckVar.getRawRoot()).invoke(0L, false, cardIdPrefix),
            NbPlayersKey, 4L,
            ShuffleKey, false,
            StartCardKey, ((IFn)CardVar.getRawRoot()).invoke("d3", cardIdPrefix),
            StartPosKey, null,
            OnTableKey, null,
            PenaltyCardKey, ((IFn)CardVar.getRawRoot()).invoke("s2", cardIdPrefix),
            PenaltySingleKey, true,
            TypesDefKey, DefaultTypesDefVar.getRawRoot(),
            ScoreStrategyKey, RT.mapUniqueKeys(
                RoundsKey, RT.vector(
                    RT.vector(RemainKey, RT.vector(RT.vector(RT.vector(null, 9L), -1L), RT.vector(RT.vector(10L, 12L), -2L), RT.vector(RT.vector(13L, null), -3L))),
                    RT.vector(PenaltyCardKey, -10L),
                    RT.vector(PenaltySingleKey)),
                FinalKey, RT.vector(BeatEachOtherKey)));
    }
}

namespace norsavel.big_two
{
    public static class ruleset_expr_0
    {
        public static void eval()
        {
            Var v = RT.var("norsavel.big-two.ruleset", "default-rules");
            v.bindRoot(new GameOptionsFn());
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] { RT.vector(Symbol.intern(null, "&"), RT.vector(Symbol.intern(null, "rand-card-id?"))) }),
                Keyword.intern(null, "doc"), "Returns the default rules."));
        }
    }

    public static class ruleset_expr_1
    {
        public static void eval()
        {
            Var v = RT.var("norsavel.big-two.ruleset", "custom-cards-deck");
            v.bindRoot(new StrToCardsFn());
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] { RT.vector(Symbol.intern(null, "custom-str-cards"), Symbol.intern(null, "uuid")) }),
                Keyword.intern(null, "doc"), "Returns the deck made of the cards of `custom-str-cards`."));
        }
    }

    public static class ruleset_expr_2
    {
        public static void eval()
        {
            Var v = RT.var("norsavel.big-two.ruleset", "extend-rules");
            v.bindRoot(new CustomRulesFn());
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] { RT.vector(RT.mapUniqueKeys(Keyword.intern(null, "keys"), RT.vector(Symbol.intern(null, "rand-card-id?"), Symbol.intern(null, "custom-str-cards")), Keyword.intern(null, "as"), Symbol.intern(null, "opts"))) }),
                Keyword.intern(null, "doc"), "Returns the default rules extended by the options `opts`."));
        }
    }
}
