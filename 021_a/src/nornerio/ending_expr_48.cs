/*
 * Scores the round for a game that ends in the "declare-dig" way and advances the game map to a
 * declare-score step. The multimethod "ending-advance" calls it through the function object that
 * Register installs for the :declare-dig dispatch value. The function reads the challenger's cards
 * and the bottom cards from the game map and scores both with cards-score. It folds in the
 * multiplier that dig-bottom-info reports, merges the results into the game and into its :summary
 * map, and returns the new map.
 */
using clojure.lang;

public class DeclareDigEnding : clojure.lang.AFunction {
    /// <summary>
    /// Keywords interned once when the class loads, so each call reuses the same instances for map
    /// lookups and for building the result maps.
    /// </summary>
    internal static clojure.lang.Keyword LastTurnDigCombi;
    internal static clojure.lang.Keyword AfterDeclareScore;
    internal static clojure.lang.Keyword ChallengerScorecards;
    internal static clojure.lang.Keyword DeclareResult;
    internal static clojure.lang.Keyword DeclareScore;
    internal static clojure.lang.Keyword BottomScore;
    internal static clojure.lang.Keyword BottomCards;
    internal static clojure.lang.Keyword LastTurnDigCards;
    internal static clojure.lang.Keyword BossBid;
    internal static clojure.lang.Keyword NextPos;
    internal static clojure.lang.Keyword AdminPos;
    internal static clojure.lang.Keyword DigMultiplier;
    internal static clojure.lang.Keyword RoundScoreCards;
    internal static clojure.lang.Keyword Summary;
    internal static clojure.lang.Keyword TotalChallengerScore;
    internal static clojure.lang.Keyword ChallengerScoreDiff;
    internal static clojure.lang.Keyword NextAct;
    internal static clojure.lang.Keyword LastTurnWinnerPos;
    internal static clojure.lang.Keyword CardsScore;
    /// <summary>
    /// Vars are resolved by namespace and name when the class loads. Their roots are read with
    /// getRawRoot on each call, so a later redefinition of a var is picked up.
    /// </summary>
    internal static clojure.lang.Var SelectKeys;
    internal static clojure.lang.Var Merge;
    internal static clojure.lang.Var ScoreCards;
    internal static clojure.lang.Var Minus;
    internal static clojure.lang.Var Update;
    internal static clojure.lang.Var Score;
    internal static clojure.lang.Var DigBottomInfo;
    internal static clojure.lang.Var Seq;
    internal static clojure.lang.Var Plus;
    internal static clojure.lang.Var IsSeq;
    internal static clojure.lang.Var Vec;
    internal static clojure.lang.Var Multiply;
    static DeclareDigEnding() {
        LastTurnDigCombi = clojure.lang.Keyword.intern(Symbol.intern((string)null, "last-turn-dig-combi"));
        AfterDeclareScore = clojure.lang.Keyword.intern(Symbol.intern((string)null, "after-declare-score"));
        ChallengerScorecards = clojure.lang.Keyword.intern(Symbol.intern((string)null, "challenger-scorecards"));
        DeclareResult = clojure.lang.Keyword.intern(Symbol.intern((string)null, "declare-result"));
        DeclareScore = clojure.lang.Keyword.intern(Symbol.intern((string)null, "declare-score"));
        BottomScore = clojure.lang.Keyword.intern(Symbol.intern((string)null, "bottom-score"));
        BottomCards = clojure.lang.Keyword.intern(Symbol.intern((string)null, "bottom-cards"));
        LastTurnDigCards = clojure.lang.Keyword.intern(Symbol.intern((string)null, "last-turn-dig-cards"));
        BossBid = clojure.lang.Keyword.intern(Symbol.intern((string)null, "boss-bid"));
        NextPos = clojure.lang.Keyword.intern(Symbol.intern((string)null, "next-pos"));
        AdminPos = clojure.lang.Keyword.intern(Symbol.intern((string)null, "admin-pos"));
        DigMultiplier = clojure.lang.Keyword.intern(Symbol.intern((string)null, "dig-multiplier"));
        RoundScoreCards = clojure.lang.Keyword.intern(Symbol.intern((string)null, "round-score-cards"));
        Summary = clojure.lang.Keyword.intern(Symbol.intern((string)null, "summary"));
        TotalChallengerScore = clojure.lang.Keyword.intern(Symbol.intern((string)null, "total-challenger-score"));
        ChallengerScoreDiff = clojure.lang.Keyword.intern(Symbol.intern((string)null, "challenger-score-diff"));
        NextAct = clojure.lang.Keyword.intern(Symbol.intern((string)null, "next-act"));
        LastTurnWinnerPos = clojure.lang.Keyword.intern(Symbol.intern((string)null, "last-turn-winner-pos"));
        CardsScore = clojure.lang.Keyword.intern(Symbol.intern((string)null, "cards-score"));
        SelectKeys = clojure.lang.RT.var("clojure.core", "select-keys");
        Merge = clojure.lang.RT.var("clojure.core", "merge");
        ScoreCards = clojure.lang.RT.var("nornerio.eqw.core", "score-cards");
        Minus = clojure.lang.RT.var("clojure.core", "-");
        Update = clojure.lang.RT.var("clojure.core", "update");
        Score = clojure.lang.RT.var("nornerio.eqw.core", "score");
        DigBottomInfo = clojure.lang.RT.var("nornerio.eqw.core", "dig-bottom-info");
        Seq = clojure.lang.RT.var("clojure.core", "seq");
        Plus = clojure.lang.RT.var("clojure.core", "+");
        IsSeq = clojure.lang.RT.var("clojure.core", "seq?");
        Vec = clojure.lang.RT.var("clojure.core", "vec");
        Multiply = clojure.lang.RT.var("clojure.core", "*");
    }

    #region Methods

    /// <summary>
    /// If the state arrives as a seq of alternating keys and values, it is first turned into a hash
    /// map, as Clojure keyword-argument destructuring does. Any other value is used as the map
    /// directly.
    /// </summary>
    public override object invoke(object state, object _move) {
        object isSeq = ((clojure.lang.IFn)IsSeq.getRawRoot()).invoke(state);
        object game = (isSeq is bool ? (bool)isSeq : isSeq != null)
          ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)Seq.getRawRoot()).invoke((clojure.lang.ISeq)state))
          : state;
        object adminPos = clojure.lang.RT.get(game, (object)AdminPos);
        object cardsScore = clojure.lang.RT.get(game, (object)CardsScore);
        object challengerScorecards = clojure.lang.RT.get(game, (object)ChallengerScorecards);
        object bottomCards = clojure.lang.RT.get(game, (object)BottomCards);
        object bossBid = clojure.lang.RT.get(game, (object)BossBid);
        // The dig info supplies the multiplier and the last-turn fields. It also supplies the
        // extra entries merged into :summary at the end.
        object digInfo = ((IFn)DigBottomInfo.getRawRoot()).invoke((object)game);
        object challengerScore = ((IFn)Score.getRawRoot()).invoke((object)cardsScore, (object)challengerScorecards);
        object bottomScore = ((IFn)Score.getRawRoot()).invoke((object)cardsScore, (object)bottomCards);
        // Looks up :dig-multiplier as a keyword with a default, so a missing multiplier counts as
        // 0.
        object digMultiplier = DigMultiplier.invoke((object)digInfo, 0L);
        // Total is the challenger score plus the bottom score times the multiplier. For example, a
        // challenger score of 60, a bottom score of 10 and a multiplier of 2 give 60 + 10 × 2 =
        // 80. A multiplier of 0 leaves the total at 60.
        object totalChallengerScore = ((IFn)Plus.getRawRoot()).invoke((object)challengerScore, (object)((IFn)Multiply.getRawRoot()).invoke((object)bottomScore, (object)digMultiplier));
        // The scoring bottom cards are listed only when the multiplier is above zero. Otherwise
        // the value is nil, and it is written as an empty vector below.
        object roundScoreCards =
          Numbers.isPos((object)digMultiplier)
            ? ((IFn)Vec.getRawRoot()).invoke((object)((IFn)ScoreCards.getRawRoot()).invoke((object)cardsScore, (object)bottomCards))
            : null;
        IFn update = (IFn)Update.getRawRoot();
        IFn merge = (IFn)Merge.getRawRoot();
        object current = game;
        // select-keys keeps only those of the four keys that are present in the dig info, so
        // absent fields are not added to the game as nil.
        object digKeys = ((IFn)SelectKeys.getRawRoot()).invoke((object)digInfo, (object)RT.vector(DigMultiplier, LastTurnWinnerPos, LastTurnDigCombi, LastTurnDigCards));
        // The round moves to :declare-score at the admin position. :after-declare-score holds the
        // step that follows, :declare-result, at the same position. Because these entries are
        // merged last, they override same-named keys in the game and in the dig keys.
        object[] entries = new object[]
          {BottomScore, bottomScore, TotalChallengerScore, totalChallengerScore, RoundScoreCards, (roundScoreCards is bool ? (bool)roundScoreCards : roundScoreCards != null) ? roundScoreCards : PersistentVector.EMPTY, NextAct, DeclareScore,
            NextPos, adminPos, AfterDeclareScore, RT.mapUniqueKeys(new object[]{NextAct, DeclareResult, NextPos, adminPos})};
        // update merges into the current :summary, first the score map and then the whole dig
        // info. A key found in both ends up with the dig info's value. With a total of 80 and a
        // boss bid of 70, :challenger-score-diff is 10. If there is no :summary yet, merge
        // starting from nil still yields a map.
        return update.invoke(
          merge.invoke(current, digKeys, RT.mapUniqueKeys(entries)), Summary, Merge.getRawRoot(),
          RT.mapUniqueKeys(new object[]
            {BottomScore, bottomScore, TotalChallengerScore, totalChallengerScore, ChallengerScoreDiff, ((IFn)Minus.getRawRoot()).invoke((object)totalChallengerScore, (object)bossBid)}), digInfo);
      }

    /// <summary>
    /// Only two arguments, the state and the move, are accepted, matching the single invoke
    /// overload.
    /// </summary>
    public override bool HasArity(int arity) {
        if (arity != 2) {
            return false;
        }
        return true;
      }

    #endregion
  }

namespace nornerio {
  namespace eqw {

    public static class ending_expr_48 {
      #region Methods

      /// <summary>
      /// Registers the function as the :declare-dig method of "ending-advance". The var's root must
      /// already hold a MultiFn, or the cast fails. Calling it again replaces the method for that
      /// dispatch value.
      /// </summary>
      public static void Register() {
        ((clojure.lang.MultiFn)clojure.lang.RT.var("nornerio.eqw.ending", "ending-advance")
          .getRawRoot()).addMethod(
          (object)clojure.lang.Keyword.intern(Symbol.intern(null, "declare-dig")), new DeclareDigEnding());
      }

      #endregion
    }
    public static class ending_expr_49 {
      #region Methods

      public static void Initialize() {
      }

      #endregion
    }
  }
}
