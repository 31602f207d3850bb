/*
 * Builds the end-of-game summary map from a game state. EndingSummary reads bids, scores and cards
 * from the state, and computes the bottom score and total challenger score when the state does not
 * already hold them. It records give-up and early-end flags and the difference between the total
 * and the bid. It then pairs each win-order entry with per-position bid data that BidPointMapper
 * produces over the initial cards. Finally it merges in dig information and styles computed from
 * the finished summary.
 */
using clojure.lang;

/// <summary>
/// Per-position function for map-indexed: its fields are set by the creator before use, pos is the
/// index, and the card argument is ignored.
/// </summary>
public class BidPointMapper : clojure.lang.AFunction {
    internal static clojure.lang.Keyword BidPoint;
    internal static clojure.lang.Keyword IsBoss;
    internal static clojure.lang.Var Nth;
    internal static clojure.lang.Var Merge;
    internal static clojure.lang.Var BidPointAtPos;
    internal static clojure.lang.Var Equal;
    internal object BidRecords;
    internal object boss;
    /// <summary>
    /// Collection indexed by position; when it is nil or false, nothing extra is merged for any
    /// position.
    /// </summary>
    internal object PositionBids;
    static BidPointMapper() {
        BidPoint = clojure.lang.Keyword.intern(Symbol.intern((string)null, "bid-point"));
        IsBoss = clojure.lang.Keyword.intern(Symbol.intern((string)null, "boss?"));
        Nth = clojure.lang.RT.var("clojure.core", "nth");
        Merge = clojure.lang.RT.var("clojure.core", "merge");
        BidPointAtPos = clojure.lang.RT.var("nornerio.eqw.ending", "bid-point-at-pos");
        Equal = clojure.lang.RT.var("clojure.core", "=");
    }

    #region Methods

    public override object invoke(object pos, object _cards) {
        // The bid point comes from the shared bid records, and :boss? is true only for the
        // position equal to the boss value.
        object bidInfo = clojure.lang.RT.mapUniqueKeys(new object[]
          {BidPoint, ((IFn)BidPointAtPos.getRawRoot()).invoke((object)BidRecords, (object)pos), IsBoss, ((IFn)Equal.getRawRoot()).invoke((object)pos, (object)boss)});
        IFn merge = (IFn)Merge.getRawRoot();
        object positionBids = PositionBids;
        // merge ignores a nil second argument, so without PositionBids the result is only the
        // two-key map; with it, keys from the element at pos replace :bid-point or :boss? when
        // they clash.
        return merge.invoke((object)bidInfo,
          (positionBids is bool ? (bool)positionBids : positionBids != null)
            ? (object)(((IFn)Nth.getRawRoot()).invoke(PositionBids, (object)pos))
            : null);
      }

    public override bool HasArity(int arity) {
        if (arity != 2) {
            return false;
        }
        return true;
      }

    #endregion
  }
public class EndingSummary : clojure.lang.AFunction {
    internal static clojure.lang.Keyword LastTurnDigCombi;
    internal static clojure.lang.Keyword BidPoint;
    internal static clojure.lang.Keyword IsBoss;
    internal static clojure.lang.Keyword ChallengerScorecards;
    internal static clojure.lang.Keyword StartLine;
    internal static clojure.lang.Keyword SourceSpan;
    internal static clojure.lang.Keyword InitCards;
    internal static clojure.lang.Keyword DealerGiveUp;
    internal static clojure.lang.Keyword BossGiveUp;
    internal static clojure.lang.Keyword DealerBid;
    internal static clojure.lang.Keyword Boss;
    internal static clojure.lang.Keyword BottomScore;
    internal static clojure.lang.Keyword BottomCards;
    internal static clojure.lang.Keyword LastTurnDigCards;
    internal static clojure.lang.Keyword BossBid;
    internal static clojure.lang.Keyword PlayersChongGuan;
    internal static clojure.lang.Keyword DigMultiplier;
    internal static clojure.lang.Keyword EndColumn;
    internal static clojure.lang.Keyword BidRecords;
    internal static clojure.lang.Keyword EarlyEnd;
    internal static clojure.lang.Keyword Column;
    internal static clojure.lang.Keyword TotalChallengerScore;
    internal static clojure.lang.Keyword Line;
    internal static clojure.lang.Keyword ChallengerScoreDiff;
    internal static clojure.lang.Keyword LastTurnWinnerPos;
    internal static clojure.lang.Keyword EndLine;
    internal static clojure.lang.Keyword StartColumn;
    internal static clojure.lang.Keyword ChallengerScore;
    internal static clojure.lang.Keyword Players;
    internal static clojure.lang.Keyword CardsScore;
    internal static clojure.lang.Var Nth;
    internal static clojure.lang.Var SelectKeys;
    internal static clojure.lang.Var Merge;
    internal static clojure.lang.Var MapVec;
    internal static clojure.lang.Var SummaryStyles;
    internal static clojure.lang.Var Minus;
    internal static clojure.lang.Var WinOrder;
    internal static clojure.lang.Var BidPointAtPos;
    internal static clojure.lang.Var IsTrue;
    internal static clojure.lang.Var Score;
    internal static clojure.lang.Var BossLose;
    internal static clojure.lang.Var DigBottomInfo;
    internal static clojure.lang.Var Seq;
    internal static clojure.lang.Var Plus;
    internal static clojure.lang.Var Equal;
    internal static clojure.lang.Var IsSeq;
    internal static clojure.lang.Var Multiply;
    internal static clojure.lang.Var MapIndexed;
    static EndingSummary() {
        LastTurnDigCombi = clojure.lang.Keyword.intern(Symbol.intern((string)null, "last-turn-dig-combi"));
        BidPoint = clojure.lang.Keyword.intern(Symbol.intern((string)null, "bid-point"));
        IsBoss = clojure.lang.Keyword.intern(Symbol.intern((string)null, "boss?"));
        ChallengerScorecards = clojure.lang.Keyword.intern(Symbol.intern((string)null, "challenger-scorecards"));
        StartLine = clojure.lang.Keyword.intern(Symbol.intern((string)null, "start-line"));
        SourceSpan = clojure.lang.Keyword.intern(Symbol.intern((string)null, "source-span"));
        InitCards = clojure.lang.Keyword.intern(Symbol.intern((string)null, "init-cards"));
        DealerGiveUp = clojure.lang.Keyword.intern(Symbol.intern((string)null, "dealer-give-up?"));
        BossGiveUp = clojure.lang.Keyword.intern(Symbol.intern((string)null, "boss-give-up?"));
        DealerBid = clojure.lang.Keyword.intern(Symbol.intern((string)null, "dealer-bid"));
        Boss = clojure.lang.Keyword.intern(Symbol.intern((string)null, "boss"));
        BottomScore = clojure.lang.Keyword.intern(Symbol.intern((string)null, "bottom-score"));
        BottomCards = clojure.lang.Keyword.intern(Symbol.intern((string)null, "bottom-cards"));
        LastTurnDigCards = clojure.lang.Keyword.intern(Symbol.intern((string)null, "last-turn-dig-cards"));
        BossBid = clojure.lang.Keyword.intern(Symbol.intern((string)null, "boss-bid"));
        PlayersChongGuan = clojure.lang.Keyword.intern(Symbol.intern((string)null, "players-chong-guan"));
        DigMultiplier = clojure.lang.Keyword.intern(Symbol.intern((string)null, "dig-multiplier"));
        EndColumn = clojure.lang.Keyword.intern(Symbol.intern((string)null, "end-column"));
        BidRecords = clojure.lang.Keyword.intern(Symbol.intern((string)null, "bid-records"));
        EarlyEnd = clojure.lang.Keyword.intern(Symbol.intern((string)null, "early-end?"));
        Column = clojure.lang.Keyword.intern(Symbol.intern((string)null, "column"));
        TotalChallengerScore = clojure.lang.Keyword.intern(Symbol.intern((string)null, "total-challenger-score"));
        Line = clojure.lang.Keyword.intern(Symbol.intern((string)null, "line"));
        ChallengerScoreDiff = clojure.lang.Keyword.intern(Symbol.intern((string)null, "challenger-score-diff"));
        LastTurnWinnerPos = clojure.lang.Keyword.intern(Symbol.intern((string)null, "last-turn-winner-pos"));
        EndLine = clojure.lang.Keyword.intern(Symbol.intern((string)null, "end-line"));
        StartColumn = clojure.lang.Keyword.intern(Symbol.intern((string)null, "start-column"));
        ChallengerScore = clojure.lang.Keyword.intern(Symbol.intern((string)null, "challenger-score"));
        Players = clojure.lang.Keyword.intern(Symbol.intern((string)null, "players"));
        CardsScore = clojure.lang.Keyword.intern(Symbol.intern((string)null, "cards-score"));
        Nth = clojure.lang.RT.var("clojure.core", "nth");
        SelectKeys = clojure.lang.RT.var("clojure.core", "select-keys");
        Merge = clojure.lang.RT.var("clojure.core", "merge");
        MapVec = clojure.lang.RT.var("clojure.core", "mapv");
        SummaryStyles = clojure.lang.RT.var("nornerio.eqw.ending.styles", "summary-styles");
        Minus = clojure.lang.RT.var("clojure.core", "-");
        WinOrder = clojure.lang.RT.var("nornerio.eqw.ending", "win-order");
        BidPointAtPos = clojure.lang.RT.var("nornerio.eqw.ending", "bid-point-at-pos");
        IsTrue = clojure.lang.RT.var("clojure.core", "true?");
        Score = clojure.lang.RT.var("nornerio.eqw.core", "score");
        BossLose = clojure.lang.RT.var("nornerio.eqw.ending", "boss-lose?");
        DigBottomInfo = clojure.lang.RT.var("nornerio.eqw.core", "dig-bottom-info");
        Seq = clojure.lang.RT.var("clojure.core", "seq");
        Plus = clojure.lang.RT.var("clojure.core", "+");
        Equal = clojure.lang.RT.var("clojure.core", "=");
        IsSeq = clojure.lang.RT.var("clojure.core", "seq?");
        Multiply = clojure.lang.RT.var("clojure.core", "*");
        MapIndexed = clojure.lang.RT.var("clojure.core", "map-indexed");
    }

    #region Methods

    public override object invoke(object state) {
        // A seq state, such as keyword arguments (:boss 1 :bid-records ...), is turned into a hash
        // map from its alternating keys and values; any other value, usually a map, is used as it
        // is.
        object isSeq = ((clojure.lang.IFn)IsSeq.getRawRoot()).invoke(state);
        object game = (isSeq is bool ? (bool)isSeq : isSeq != null)
          ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)Seq.getRawRoot()).invoke((clojure.lang.ISeq)state))
          : state;
        object bossBid = clojure.lang.RT.get(game, (object)BossBid);
        object cardsScore = clojure.lang.RT.get(game, (object)CardsScore);
        object challengerScorecards = clojure.lang.RT.get(game, (object)ChallengerScorecards);
        object bossGiveUp = clojure.lang.RT.get(game, (object)BossGiveUp);
        object bottomCards = clojure.lang.RT.get(game, (object)BottomCards);
        object initCards = clojure.lang.RT.get(game, (object)InitCards);
        object bidRecords = clojure.lang.RT.get(game, (object)BidRecords);
        object boss = clojure.lang.RT.get(game, (object)Boss);
        object earlyEnd = clojure.lang.RT.get(game, (object)EarlyEnd);
        // Keywords are invoked here and below as lookup functions, which is the same as RT.get on
        // the map.
        object lastTurnWinner = LastTurnWinnerPos.invoke((object)game);
        // When a last-turn winner is recorded, only the four last-turn keys are kept as dig
        // information; a missing or false winner falls through to dig-bottom-info.
        object lastTurnInfo = (lastTurnWinner is bool ? (bool)lastTurnWinner : lastTurnWinner != null)
          ? ((IFn)SelectKeys.getRawRoot())
            .invoke((object)game,
              (object)clojure.lang.RT.vector(LastTurnWinnerPos, LastTurnDigCombi, LastTurnDigCards,
                DigMultiplier))
          : null;
        object digInfo =
          (lastTurnInfo is bool ? (bool)lastTurnInfo : lastTurnInfo != null)
            ? lastTurnInfo
            : ((IFn)DigBottomInfo.getRawRoot()).invoke((object)game);
        // The challenger score is always computed from the card-score table and the challenger
        // scorecards. The bottom score and the total are computed only when the state lacks them.
        object challengerScore = ((IFn)Score.getRawRoot()).invoke((object)cardsScore, (object)challengerScorecards);
        object storedBottomScore = BottomScore.invoke((object)game);
        object bottomScore =
          (storedBottomScore is bool ? (bool)storedBottomScore : storedBottomScore != null)
            ? storedBottomScore
            : ((IFn)Score.getRawRoot()).invoke((object)cardsScore, (object)bottomCards);
        object storedTotal = TotalChallengerScore.invoke((object)game);
        // Total = challenger score + bottom score × dig multiplier, and the multiplier defaults to
        // 0 when the dig info lacks it. Example: challenger 60, bottom 10 and multiplier 2 give
        // 80; with no multiplier the bottom adds nothing and the total stays 60.
        object totalChallengerScore =
          (storedTotal is bool ? (bool)storedTotal : storedTotal != null)
            ? storedTotal
            : ((IFn)Plus.getRawRoot())
              .invoke((object)challengerScore, (object)((clojure.lang.IFn)Multiply.getRawRoot()).invoke((object)bottomScore,
                (object)DigMultiplier.invoke((object)digInfo, (object)0L)));
        // true? accepts only the boolean true, so any other truthy value, such as a keyword, still
        // yields false for :dealer-give-up? and :early-end?.
        object bossGaveUp = ((clojure.lang.IFn)IsTrue.getRawRoot()).invoke((object)bossGiveUp);
        object endedEarly = ((clojure.lang.IFn)IsTrue.getRawRoot()).invoke((object)earlyEnd);
        // The boss bid is stored under :dealer-bid. The difference is the total minus the bid: a
        // total of 80 against a bid of 75 gives 5, and a total below the bid gives a negative
        // value.
        object summary = RT.mapUniqueKeys(new object[]
          {DealerBid, bossBid, DealerGiveUp,
            (bossGaveUp is bool ? (bool)bossGaveUp : bossGaveUp != null) ? (object)Magic.Constants.True : (object)Magic.Constants.False, EarlyEnd,
            (endedEarly is bool ? (bool)endedEarly : endedEarly != null) ? (object)Magic.Constants.True : (object)Magic.Constants.False, BottomScore, bottomScore,
            ChallengerScore, challengerScore, TotalChallengerScore,
            totalChallengerScore, ChallengerScoreDiff,
            ((IFn)Minus.getRawRoot()).invoke((object)totalChallengerScore, (object)bossBid)
          });
        // boss-lose? receives the summary built so far, so the summary must be assembled before
        // this call; its result is then passed on to win-order.
        object bossLose = ((IFn)BossLose.getRawRoot()).invoke((object)game, (object)summary);
        object playersChongGuan = PlayersChongGuan.invoke((object)game);
        // One mapper serves every position; its fields link each position to the bid records, the
        // boss and the :players-chong-guan collection.
        BidPointMapper mapper = new BidPointMapper(){ BidRecords = bidRecords, boss = boss, PositionBids = playersChongGuan };
        // mapv merge combines the i-th win-order entry with the mapper's map for the i-th initial
        // hand. It stops at the shorter of the two sequences, so positions beyond either length
        // are dropped.
        object players = ((IFn)MapVec.getRawRoot()).invoke(Merge.getRawRoot(),
          ((IFn)WinOrder.getRawRoot()).invoke((object)game, (object)bossLose),
          ((IFn)MapIndexed.getRawRoot()).invoke(
            (object)mapper.withMeta(RT.mapUniqueKeys(new object[]
              {Line, 913, Column, 24, SourceSpan, RT.mapUniqueKeys(new object[]{StartLine, 913, StartColumn, 24, EndLine, 916, EndColumn, 82})})),
            (object)initCards));
        // merge lets later maps win, so keys from digInfo replace the same keys in the summary or
        // in :players.
        object result = ((IFn)Merge.getRawRoot()).invoke((object)summary, (object)RT.mapUniqueKeys(new object[]{Players, players}), (object)digInfo);
        // Styles are derived from the finished result and merged last, so any key they return
        // replaces the same key in the result.
        return ((IFn)Merge.getRawRoot()).invoke((object)result, (object)((IFn)SummaryStyles.getRawRoot()).invoke((object)game, (object)result));
      }

    /// <summary>
    /// Only arity 1 is reported as supported, which matches the single invoke overload this class
    /// overrides.
    /// </summary>
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
      }

    #endregion
  }
