using clojure.lang;

/// <summary>
/// The rule sets behind the -&gt;base-rules methods. Fixed tables are written as EDN; the parts
/// that depend on the options (dig multiplier, challenger-win score sections, multiplier, removed
/// cards) are computed with the namespace's builders.
/// </summary>
public static class BaseRulesData
{
    static readonly Var ReadStringVar = RT.var("clojure.edn", "read-string");
    static readonly Var MaxChallengerScoreVar = RT.var("nornerio.eqw.rules", "max-challenger-score");
    static readonly Var DigMultiplierConfigVar = RT.var("nornerio.eqw.rules", "->dig-multiplier-config");
    static readonly Var MultiplierConfigVar = RT.var("nornerio.eqw.rules", "->multiplier-config");
    static readonly Var ChallengerWinScoresVar = RT.var("nornerio.eqw.rules", "->challenger-win-scores-per-section");
    static readonly Var NdhChallengerWinScoresVar = RT.var("nornerio.eqw.rules", "->ndh-challenger-win-scores");
    static readonly Var RemoveStrCardsVar = RT.var("nornerio.eqw.rules", "->remove-str-cards");
    static readonly Var DefaultDigBottomStylesVar = RT.var("nornerio.eqw.rules", "default-dig-bottom-styles");
    static readonly Var EqwStyleDetailsVar = RT.var("nornerio.eqw.rules", "eqw-default-style-details");
    static readonly Var NdhStyleDetailsVar = RT.var("nornerio.eqw.rules", "ndh-default-style-details");

    internal static object Read(string edn)
    {
        return ((IFn)ReadStringVar.getRawRoot()).invoke(edn);
    }

    static object Opt(object opts, string key, object notFound)
    {
        object v = RT.get(opts, Keyword.intern(null, key));
        return v ?? notFound;
    }

    static Keyword K(string name)
    {
        return Keyword.intern(null, name);
    }

    /// <summary>
    /// The two-deck rules with eqw's scoring: bids from 120, give-up from a bid of 75, the dig
    /// multiplier (default 2) on the bottom, challenger wins in sections of 40 (default) up to the
    /// highest challenger score, the boss's camp scoring the bid and the challengers' camp their
    /// score and bottom bonus, and the styles of eqw-default-style-details.
    /// </summary>
    internal static object Eqw(object opts, object styleDetails, object challengerWinScores)
    {
        object dig = Opt(opts, "dig-multiplier", 2L);
        object maxScore = ((IFn)MaxChallengerScoreVar.getRawRoot()).invoke(dig);
        if (challengerWinScores == null)
        {
            challengerWinScores = ((IFn)ChallengerWinScoresVar.getRawRoot()).invoke(maxScore, Opt(opts, "challenger-win-score-section", 40L));
        }
        object multiplier = ((IFn)MultiplierConfigVar.getRawRoot()).invoke(Read("{[0 0] 4 [5 40] 3 [45 80] 2 [85 120] 1}"), Read("{[75 120] -1}"), Read("{[0 0] 3 [5 35] 2 [40 200] 1}"), challengerWinScores, Opt(opts, "multiplier", 1L));
        object useChongGuan = Opt(opts, "use-chong-guan?", false);
        object strategy = RT.mapUniqueKeys(
            K("rounds"), RT.vector(RT.vector(K("camp"), RT.mapUniqueKeys(K("score"), Read("[[:simple {:camp :boss :from :dealer-bid}] [:simple {:camp :challenger :from :challenger-score}] [:bottom-bonus {:camp :challenger}]]"), K("multiplier"), multiplier))),
            K("final"), Read("[:rounds-total]"),
            K("independence"), RT.booleanCast(useChongGuan) ? Read("[[:chong-guan {:type :beat-each-other}]]") : PersistentVector.EMPTY);
        object styles = RT.mapUniqueKeys(
            K("boss-win"), RT.vector(RT.mapUniqueKeys(K("type"), K("total-challenger-score"), K("opts"), RT.mapUniqueKeys(RT.vector(0L, 0L), Read("#{:boss-great-slam}"), RT.vector(5L, 35L), Read("#{:boss-small-slam}"), RT.vector(40L, maxScore), Read("#{:boss-win}")))),
            K("challenger-win"), RT.vector(RT.mapUniqueKeys(K("type"), K("challenger-score-diff"), K("opts"), RT.mapUniqueKeys(RT.vector(0L, 39L), Read("#{:challenger-win}"), RT.vector(40L, 79L), Read("#{:challenger-small-slam}"), RT.vector(80L, maxScore), Read("#{:challenger-great-slam}")))),
            K("give-up"), PersistentVector.EMPTY,
            K("dig-bottom"), DefaultDigBottomStylesVar.getRawRoot());
        return RT.mapUniqueKeys(
            K("maximum-bid"), 120L,
            K("give-up-min-bid"), 75L,
            K("hint-main-cards?"), RT.booleanCast(Opt(opts, "hint-main-cards?", false)),
            K("hide-buried-cards?"), RT.booleanCast(Opt(opts, "hide-buried-cards?", false)),
            K("dig-combi->multplier"), ((IFn)DigMultiplierConfigVar.getRawRoot()).invoke(dig),
            K("score-strategy"), strategy,
            K("styles"), styles,
            K("style-details"), styleDetails,
            K("chong-guan"), Read("{:kings [] :with-kings [] :without-kings [] :no-bid [] :give-up []}"));
    }

    /// <summary>
    /// The deal of a game without some small cards: the cards of -&gt;remove-str-cards leave the
    /// two decks (with the 6s too when remove6 holds), their nums leave the non-main order, and the
    /// bottom takes eight cards plus what does not share out evenly.
    /// </summary>
    static object Removed(object rules, long playersNum, bool remove6)
    {
        string removed = (string)((IFn)RemoveStrCardsVar.getRawRoot()).invoke(remove6);
        int total = 108 - removed.Split(' ').Length;
        long bottom = 8 + (total - 8) % playersNum;
        object order = Read(remove6 ? "[:a :k :q :j :t :9 :8 :5]" : "[:a :k :q :j :t :9 :8 :6 :5]");
        return ((IPersistentMap)rules).assoc(K("players-num"), playersNum).assoc(K("remove-str-cards"), removed).assoc(K("bottom-cards-num"), bottom).assoc(K("non-main-order"), order);
    }

    /// <summary>Three-player eqw: the eqw rules dealt to three players without 3s and 4s.</summary>
    internal static object Prisavio(object opts)
    {
        return Removed(Eqw(opts, EqwStyleDetailsVar.getRawRoot(), null), 3L, false);
    }

    /// <summary>
    /// The da-ha games (sdh with four players, edh with three): eqw scoring with the ndh challenger
    /// win scores and style names, without 3s and 4s (and 6s with :use-remove-6?), the bottom cards
    /// hidden when the boss gives up, and the four suits valid for trump.
    /// </summary>
    internal static object Ndh(object opts, long playersNum)
    {
        object dig = Opt(opts, "dig-multiplier", 2L);
        object maxScore = ((IFn)MaxChallengerScoreVar.getRawRoot()).invoke(dig);
        object rules = Eqw(opts, NdhStyleDetailsVar.getRawRoot(), ((IFn)NdhChallengerWinScoresVar.getRawRoot()).invoke(maxScore));
        rules = ((IPersistentMap)rules).assoc(K("hide-bottom-cards?"), true).assoc(K("valid-suits"), Read("#{:s :h :c :d}"));
        return Removed(rules, playersNum, RT.booleanCast(Opt(opts, "use-remove-6?", false)));
    }
}
