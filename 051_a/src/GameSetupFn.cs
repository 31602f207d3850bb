/*
 * Builds the initial game state from custom rules. extend-rules produces the full ruleset,
 * gen-deck deals the hands, and map->GdGameState wraps the result. When flop-card-decide-level? is
 * set, flop-cards-decide-level fixes the level, its level-card-num, camps-level and flop-cards are
 * merged into the rules, and exchange-second-flop-card adjusts the hands. Each hand is then sorted
 * with those final rules and wrapped as {:cards ...}. The admin-pos seat is queued to act first
 * with :flop or :declare-level.
 */
using Magic;
using clojure.lang;


public class GameSetupFn : AFunction
{
    static Keyword RandFlopCardKey;

    static Keyword FlopCardsKey;

    static Keyword DeclareLevelKey;

    static Keyword CustomStrCardsKey;

    static Keyword OnTurnKey;

    static Keyword EndKey;

    static Keyword PlayerCountKey;

    static Keyword CampsLevelKey;

    static Keyword DeckKey;

    static Keyword AdminPosKey;

    static Keyword DeclareAddBaseScoreMovesKey;

    static Keyword NbDecksKey;

    static Keyword NbPlayersKey;

    static Keyword RulesKey;

    static Keyword FlopCardKey;

    static Keyword PlayerCardsKey;

    static Keyword NextActsKey;

    static Keyword ExtensionKey;

    static Keyword IntiFlopCardsKey;

    static Keyword FlopCardDecideLevelKey;

    static Keyword CardsKey;

    static Keyword PlayersKey;

    static Keyword FlopKey;

    static Keyword AssignStrategyKey;

    static Keyword IsFlopKey;

    static Keyword AssignStrCardsKey;

    static Keyword LevelCardNumKey;

    static Var SortCardsVar;

    static Var SelectKeysVar;

    static Var FlopCardsDecideLevelVar;

    static Var MergeVar;

    static Var MapvVar;

    static Var ToGameStateVar;

    static Var ApplyVar;

    static Var IdentityVar;

    static Var FlopCardVar;

    static Var ConcatVar;

    static Var GenDeckVar;

    static Var AssocVar;

    static Var SeqVar;

    static Var DissocVar;

    static Var MapVar;

    static Var ExchangeSecondFlopCardVar;

    static Var IsSeqVar;

    static Var RangeVar;

    static Var AssocInVar;

    static Var ExtendRulesVar;

    static Var ShuffleVar;

    static Var FindUniversalCardsVar;

    static GameSetupFn()
    {
        RandFlopCardKey = Keyword.intern(null, "rand-flop-card?");
        FlopCardsKey = Keyword.intern(null, "flop-cards");
        DeclareLevelKey = Keyword.intern(null, "declare-level");
        CustomStrCardsKey = Keyword.intern(null, "custom-str-cards");
        OnTurnKey = Keyword.intern(null, "on-turn");
        EndKey = Keyword.intern(null, "end?");
        PlayerCountKey = Keyword.intern(null, "player-count");
        CampsLevelKey = Keyword.intern(null, "camps-level");
        DeckKey = Keyword.intern(null, "deck");
        AdminPosKey = Keyword.intern(null, "admin-pos");
        DeclareAddBaseScoreMovesKey = Keyword.intern(null, "declare-add-base-score-moves");
        NbDecksKey = Keyword.intern(null, "nb-decks");
        NbPlayersKey = Keyword.intern(null, "nb-players");
        RulesKey = Keyword.intern(null, "rules");
        FlopCardKey = Keyword.intern(null, "flop-card");
        PlayerCardsKey = Keyword.intern(null, "player-cards");
        NextActsKey = Keyword.intern(null, "next-acts");
        ExtensionKey = Keyword.intern(null, "extension");
        IntiFlopCardsKey = Keyword.intern(null, "inti-flop-cards");
        FlopCardDecideLevelKey = Keyword.intern(null, "flop-card-decide-level?");
        CardsKey = Keyword.intern(null, "cards");
        PlayersKey = Keyword.intern(null, "players");
        FlopKey = Keyword.intern(null, "flop");
        AssignStrategyKey = Keyword.intern(null, "assign-strategy");
        IsFlopKey = Keyword.intern(null, "flop?");
        AssignStrCardsKey = Keyword.intern(null, "assign-str-cards");
        LevelCardNumKey = Keyword.intern(null, "level-card-num");
        SortCardsVar = RT.var("nornerio.gd.combination", "sort-cards");
        SelectKeysVar = RT.var("clojure.core", "select-keys");
        FlopCardsDecideLevelVar = RT.var("nornerio.gd", "flop-cards-decide-level");
        MergeVar = RT.var("clojure.core", "merge");
        MapvVar = RT.var("clojure.core", "mapv");
        ToGameStateVar = RT.var("nornerio.gd", "map->GdGameState");
        ApplyVar = RT.var("clojure.core", "apply");
        IdentityVar = RT.var("clojure.core", "identity");
        FlopCardVar = RT.var("nornerio.gd", "flop-card");
        ConcatVar = RT.var("clojure.core", "concat");
        GenDeckVar = RT.var("norsavel.poker-utils.gen", "gen-deck");
        AssocVar = RT.var("clojure.core", "assoc");
        SeqVar = RT.var("clojure.core", "seq");
        DissocVar = RT.var("clojure.core", "dissoc");
        MapVar = RT.var("clojure.core", "map");
        ExchangeSecondFlopCardVar = RT.var("nornerio.gd", "exchange-second-flop-card");
        IsSeqVar = RT.var("clojure.core", "seq?");
        RangeVar = RT.var("clojure.core", "range");
        AssocInVar = RT.var("clojure.core", "assoc-in");
        ExtendRulesVar = RT.var("nornerio.gd.rulesets", "extend-rules");
        ShuffleVar = RT.var("clojure.core", "shuffle");
        FindUniversalCardsVar = RT.var("nornerio.gd.combination", "find-universal-cards");
    }

    public GameSetupFn()
    {
    }

    public override object invoke(object i)
    {
        var custom_rules = ((IFn)ExtendRulesVar.getRawRoot()).invoke(i);
        var ddn = ((IFn)IsSeqVar.getRawRoot()).invoke(custom_rules);
        // A seq of alternating keys and values from extend-rules becomes a hash map; a map passes
        // through unchanged.
        var ddq = (ddn is bool ? (bool)ddn : ddn != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)custom_rules)) : custom_rules;
        var rules = ddq;
        var flop_card___decide_level = RT.get(ddq, FlopCardDecideLevelKey);
        var player_count = RT.get(ddq, PlayerCountKey);
        var dealer = RT.get(ddq, AdminPosKey);
        var flop_card_ = RT.get(ddq, IsFlopKey);
        var rand_flop_card__ = RT.get(ddq, RandFlopCardKey);
        // gen-deck gets defaults of 2 decks and nb-players equal to player-count; rules is merged
        // last, so any :nb-decks or :nb-players it holds overrides these defaults.
        var deck = ((IFn)GenDeckVar.getRawRoot()).invoke(((IFn)MergeVar.getRawRoot()).invoke(RT.mapUniqueKeys(NbDecksKey, 2L, NbPlayersKey, player_count), rules));
        var ddr = ((IFn)IsSeqVar.getRawRoot()).invoke(deck);
        var dds = (ddr is bool ? (bool)ddr : ddr != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)deck)) : deck;
        // card_num is the deal's :player-cards; it is read below by the integer seats 0 to
        // player-count minus 1.
        var card_num = RT.get(dds, PlayerCardsKey);
        // When rand-flop-card? is truthy the shuffle function is passed, otherwise identity. The
        // returned map is read below for :level-card-num, :camps-level, :flop-cards and
        // :inti-flop-cards.
        var decide_level_card_by = ((IFn)FlopCardsDecideLevelVar.getRawRoot()).invoke(rules, card_num, (rand_flop_card__ is bool ? (bool)rand_flop_card__ : rand_flop_card__ != null) ? ShuffleVar.getRawRoot() : IdentityVar.getRawRoot());
        // select-keys keeps only the three level keys, and merge lets them replace the same keys
        // in rules; without the flag the rules stay as they are.
        var rules_ = (flop_card___decide_level is bool ? (bool)flop_card___decide_level : flop_card___decide_level != null) ? ((IFn)MergeVar.getRawRoot()).invoke(rules, ((IFn)SelectKeysVar.getRawRoot()).invoke(decide_level_card_by, RT.vector(LevelCardNumKey, CampsLevelKey, FlopCardsKey))) : rules;
        // Only with the flag are the hands passed to exchange-second-flop-card together with
        // :inti-flop-cards; otherwise the dealt hands are used directly.
        var card_num_ = (flop_card___decide_level is bool ? (bool)flop_card___decide_level : flop_card___decide_level != null) ? ((IFn)ExchangeSecondFlopCardVar.getRawRoot()).invoke(card_num, ((IFn)IntiFlopCardsKey).invoke(decide_level_card_by)) : card_num;
        // Lazy sequence of hands in seat order, e.g. player-count 4 reads seats 0, 1, 2, 3; a seat
        // missing from the map yields nil.
        var player_cards = ((IFn)MapVar.getRawRoot()).invoke(new MapGetterFn
        {
            Map = card_num_
        }, ((IFn)RangeVar.getRawRoot()).invoke(player_count));
        // All hands are concatenated so find-universal-cards sees every dealt card, judged with
        // rules_, which may hold a level-card-num decided above.
        var gd_cards = ((IFn)FindUniversalCardsVar.getRawRoot()).invoke(rules_, ((IFn)ApplyVar.getRawRoot()).invoke(ConcatVar.getRawRoot(), player_cards));
        // Sorting uses rules_ so the decided level card counts; mapv makes players a vector, which
        // the index-based assoc-in on seat 0 below needs.
        var players = ((IFn)MapvVar.getRawRoot()).invoke(new CardsAssocFn(), ((IFn)MapVar.getRawRoot()).invoke(new SortCardsFn
        {
            rules = rules_
        }, player_cards));
        // The deck, custom-str-cards, assign-str-cards and assign-strategy are dropped from the
        // stored rules. When flop? is truthy, seat 0's record gets :flop-card from flop-card. The
        // admin-pos seat gets [:flop] when the level is decided by flop, else [:declare-level];
        // :on-turn starts empty, :end? starts false, and :extension holds an empty
        // :declare-add-base-score-moves vector.
        return ((IFn)ToGameStateVar.getRawRoot()).invoke(RT.mapUniqueKeys(RulesKey, ((IFn)DissocVar.getRawRoot()).invoke(rules_, DeckKey, CustomStrCardsKey, AssignStrCardsKey, AssignStrategyKey), PlayersKey, (flop_card_ is bool ? (bool)flop_card_ : flop_card_ != null) ? ((IFn)AssocInVar.getRawRoot()).invoke(players, RT.vector(0L, FlopCardKey), ((IFn)FlopCardVar.getRawRoot()).invoke(player_cards, gd_cards)) : players, NextActsKey, RT.mapUniqueKeys(dealer, RT.vector((flop_card___decide_level is bool ? (bool)flop_card___decide_level : flop_card___decide_level != null) ? FlopKey : DeclareLevelKey)), OnTurnKey, PersistentVector.EMPTY, EndKey, false, ExtensionKey, RT.mapUniqueKeys(DeclareAddBaseScoreMovesKey, PersistentVector.EMPTY)));
    }

    public override bool HasArity(int i)
    {
        if (i != 1)
        {
            return false;
        }
        return true;
    }
}
