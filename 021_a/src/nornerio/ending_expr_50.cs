/*
 * Advances the chong-guan ending by one queued player per call. ChongGuanEnding reads the game
 * state, scores the position at the head of :chong-guan-queue with single-player-chong-guan-score,
 * and returns the state with that position removed from the queue. ending_expr_50.eval registers
 * the function on the ending-advance multimethod under :declare-chong-guan, so each dispatch on
 * that value uses up one queue entry. Every returned state has :next-pos set from :admin-pos. Its
 * :next-act is :declare-chong-guan while entries remain and :declare-end once the queue is empty.
 * State passes only through the returned map; the class holds only interned keywords and Var
 * handles.
 */
using clojure.lang;

/// <summary>
/// Ending step for :declare-chong-guan. It scores one queued player per call, then either moves on
/// to the next queued player or finishes with :declare-end.
/// </summary>
public class ChongGuanEnding : clojure.lang.AFunction {
    /// <summary>
    /// Interned once by the static constructor. Count is also invoked as a function to look up
    /// :count. StartLine, EndLine, StartColumn, EndColumn, Line, Column and SourceSpan only build
    /// the metadata map attached to the AppendRecord function.
    /// </summary>
    internal static clojure.lang.Keyword StartLine;
    internal static clojure.lang.Keyword SourceSpan;
    internal static clojure.lang.Keyword Independence;
    internal static clojure.lang.Keyword ChongGuanQueue;
    internal static clojure.lang.Keyword NextPos;
    internal static clojure.lang.Keyword AdminPos;
    internal static clojure.lang.Keyword PlayersChongGuan;
    internal static clojure.lang.Keyword EndColumn;
    internal static clojure.lang.Keyword PointFactor;
    internal static clojure.lang.Keyword Column;
    internal static clojure.lang.Keyword Records;
    internal static clojure.lang.Keyword Summary;
    internal static clojure.lang.Keyword DeclareEnd;
    internal static clojure.lang.Keyword Line;
    internal static clojure.lang.Keyword Count;
    internal static clojure.lang.Keyword NextAct;
    internal static clojure.lang.Keyword DeclareChongGuan;
    internal static clojure.lang.Keyword EndLine;
    internal static clojure.lang.Keyword StartColumn;
    internal static clojure.lang.Keyword ChongGuan;
    internal static clojure.lang.Keyword ScoreStrategy;
    internal static clojure.lang.Keyword PlayersNum;
    /// <summary>
    /// These are Var handles, not values: invoke reads each root with getRawRoot on every call, so
    /// rebinding one of these functions takes effect at the next call.
    /// </summary>
    internal static clojure.lang.Var Nth;
    internal static clojure.lang.Var First;
    internal static clojure.lang.Var SinglePlayerChongGuanScore;
    internal static clojure.lang.Var Rest;
    internal static clojure.lang.Var Update;
    internal static clojure.lang.Var Assoc;
    internal static clojure.lang.Var Seq;
    internal static clojure.lang.Var Filter;
    internal static clojure.lang.Var Equal;
    internal static clojure.lang.Var IsSeq;
    internal static clojure.lang.Var Conj;
    internal static clojure.lang.Var Vec;
    internal static clojure.lang.Var UpdateIn;
    /// <summary>
    /// Runs once, before the class is first used. RT.var interns the Vars, so
    /// single-player-chong-guan-score only has to be bound by the time invoke runs, not when this
    /// constructor runs.
    /// </summary>
    static ChongGuanEnding() {
        StartLine = clojure.lang.Keyword.intern(Symbol.intern((string)null, "start-line"));
        SourceSpan = clojure.lang.Keyword.intern(Symbol.intern((string)null, "source-span"));
        Independence = clojure.lang.Keyword.intern(Symbol.intern((string)null, "independence"));
        ChongGuanQueue = clojure.lang.Keyword.intern(Symbol.intern((string)null, "chong-guan-queue"));
        NextPos = clojure.lang.Keyword.intern(Symbol.intern((string)null, "next-pos"));
        AdminPos = clojure.lang.Keyword.intern(Symbol.intern((string)null, "admin-pos"));
        PlayersChongGuan = clojure.lang.Keyword.intern(Symbol.intern((string)null, "players-chong-guan"));
        EndColumn = clojure.lang.Keyword.intern(Symbol.intern((string)null, "end-column"));
        PointFactor = clojure.lang.Keyword.intern(Symbol.intern((string)null, "point-factor"));
        Column = clojure.lang.Keyword.intern(Symbol.intern((string)null, "column"));
        Records = clojure.lang.Keyword.intern(Symbol.intern((string)null, "records"));
        Summary = clojure.lang.Keyword.intern(Symbol.intern((string)null, "summary"));
        DeclareEnd = clojure.lang.Keyword.intern(Symbol.intern((string)null, "declare-end"));
        Line = clojure.lang.Keyword.intern(Symbol.intern((string)null, "line"));
        Count = clojure.lang.Keyword.intern(Symbol.intern((string)null, "count"));
        NextAct = clojure.lang.Keyword.intern(Symbol.intern((string)null, "next-act"));
        DeclareChongGuan = clojure.lang.Keyword.intern(Symbol.intern((string)null, "declare-chong-guan"));
        EndLine = clojure.lang.Keyword.intern(Symbol.intern((string)null, "end-line"));
        StartColumn = clojure.lang.Keyword.intern(Symbol.intern((string)null, "start-column"));
        ChongGuan = clojure.lang.Keyword.intern(Symbol.intern((string)null, "chong-guan"));
        ScoreStrategy = clojure.lang.Keyword.intern(Symbol.intern((string)null, "score-strategy"));
        PlayersNum = clojure.lang.Keyword.intern(Symbol.intern((string)null, "players-num"));
        Nth = clojure.lang.RT.var("clojure.core", "nth");
        First = clojure.lang.RT.var("clojure.core", "first");
        SinglePlayerChongGuanScore = clojure.lang.RT.var("nornerio.eqw.ending", "single-player-chong-guan-score");
        Rest = clojure.lang.RT.var("clojure.core", "rest");
        Update = clojure.lang.RT.var("clojure.core", "update");
        Assoc = clojure.lang.RT.var("clojure.core", "assoc");
        Seq = clojure.lang.RT.var("clojure.core", "seq");
        Filter = clojure.lang.RT.var("clojure.core", "filter");
        Equal = clojure.lang.RT.var("clojure.core", "=");
        IsSeq = clojure.lang.RT.var("clojure.core", "seq?");
        Conj = clojure.lang.RT.var("clojure.core", "conj");
        Vec = clojure.lang.RT.var("clojure.core", "vec");
        UpdateIn = clojure.lang.RT.var("clojure.core", "update-in");
    }

    #region Methods

    /// <summary>
    /// The result depends on the state alone. Trace: with :chong-guan-queue [2 0], this call scores
    /// position 2 and returns the queue [0] with :next-act :declare-chong-guan. The next call
    /// scores position 0 and returns [] with :next-act :declare-end.
    /// </summary>
    public override object invoke(object state, object _move) {
        object isSeq = ((clojure.lang.IFn)IsSeq.getRawRoot()).invoke(state);
        // A state given as a seq of alternating keys and values is turned into a hash map before
        // any lookup; a map passes through unchanged.
        object game = (isSeq is bool ? (bool)isSeq : isSeq != null)
          ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)Seq.getRawRoot()).invoke((clojure.lang.ISeq)state))
          : state;
        // All five keys are read up front. A missing key gives nil, which then flows into first,
        // nth or the score function.
        object adminPos = clojure.lang.RT.get(game, (object)AdminPos);
        object queue = clojure.lang.RT.get(game, (object)ChongGuanQueue);
        object playersChongGuan = clojure.lang.RT.get(game, (object)PlayersChongGuan);
        object scoreStrategy = clojure.lang.RT.get(game, (object)ScoreStrategy);
        object playersNum = clojure.lang.RT.get(game, (object)PlayersNum);
        // The head of :chong-guan-queue is the position handled in this call. An empty or nil
        // queue gives a nil position.
        object pos = ((IFn)First.getRawRoot()).invoke((object)queue);
        // :count is read from this position's entry in :players-chong-guan. nth throws when the
        // position is out of range.
        object count = Count.invoke(((IFn)Nth.getRawRoot()).invoke((object)playersChongGuan, (object)pos));
        // Only the first :chong-guan entry in the strategy's :independence list is used. When none
        // exists, the options become nil and the point factor falls back to 1.
        object strategyEntry = ((IFn)First.getRawRoot())
          .invoke(((IFn)Filter.getRawRoot()).invoke((object)new ChongGuanCheck(), (object)Independence.invoke((object)scoreStrategy)));
        // The options are the second element of the chosen entry. Because nth is given a nil
        // default, it returns nil when no entry matched or the entry has fewer than two elements.
        object strategyOptions = ((IFn)Nth.getRawRoot()).invoke((object)strategyEntry, (object)1L, (object)null);
        object optionsIsSeq = ((clojure.lang.IFn)IsSeq.getRawRoot()).invoke(strategyOptions);
        object options = (optionsIsSeq is bool ? (bool)optionsIsSeq : optionsIsSeq != null)
          ? clojure.lang.PersistentHashMap
            .create((clojure.lang.ISeq)((clojure.lang.IFn)Seq.getRawRoot()).invoke((clojure.lang.ISeq)strategyOptions))
          : strategyOptions;
        // :point-factor defaults to 1 when the options map leaves it out.
        object pointFactor = clojure.lang.RT.get(options, (object)PointFactor, (object)1L);
        // The arguments go in this order: player count, position, that position's :count, and the
        // point factor.
        object score = ((clojure.lang.IFn)SinglePlayerChongGuanScore.getRawRoot()).invoke((object)playersNum, (object)pos,
          (object)count, (object)pointFactor);
        // The rest of the queue is made into a vector so the stored queue stays a vector. An
        // exhausted queue becomes [], never nil.
        object restQueue =
          ((IFn)Vec.getRawRoot())
            .invoke((object)(((clojure.lang.IFn)Rest.getRawRoot()).invoke((object)queue)));
        clojure.lang.IFn assoc = (IFn)Assoc.getRawRoot();
        object current = game;
        // A nil or false score leaves the state as it is. Any other score is appended to [:summary
        // :independence :records] through AppendRecord.
        object updated =
          (score is bool ? (bool)score : score != null)
            ? ((IFn)UpdateIn.getRawRoot()).invoke((object)current,
                (object)RT.vector(Summary, Independence, Records),
                (object)new AppendRecord(){ AppendedValue = score }
                  .withMeta(RT.mapUniqueKeys(new object[]
                    {Line, 844, Column, 23, SourceSpan, RT.mapUniqueKeys(new object[]{StartLine, 844, StartColumn, 23, EndLine, 846, EndColumn, 64})})))
            : current;
        // One assoc sets three keys on the possibly updated state: the shortened queue, a
        // :next-act chosen by whether (seq restQueue) is nil, and :next-pos from :admin-pos, which
        // is set on every call, including the last one.
        return assoc.invoke((object)updated,
          (object)ChongGuanQueue, (object)restQueue, (object)NextAct,
          ((((clojure.lang.IFn)Seq.getRawRoot()).invoke((object)restQueue)) == null)
            ? (object)DeclareEnd
            : (object)DeclareChongGuan, (object)NextPos, (object)adminPos);
      }

    /// <summary>
    /// Reports the two-argument arity alone, matching invoke(state, move).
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

    public static class ending_expr_50 {
      #region Methods

      /// <summary>
      /// addMethod stores the new instance under :declare-chong-guan and replaces any method
      /// already there. The cast needs ending-advance to hold a MultiFn root already, so the eval
      /// that defines that Var must run first.
      /// </summary>
      public static void eval() {
        ((clojure.lang.MultiFn)clojure.lang.RT.var("nornerio.eqw.ending", "ending-advance")
          .getRawRoot()).addMethod(
          (object)clojure.lang.Keyword.intern(Symbol.intern(null, "declare-chong-guan")), new ChongGuanEnding());
      }

      #endregion
    }
    public static class ending_expr_51 {
      #region Methods

      public static void eval() {
      }

      #endregion
    }
  }
}
