/*
 * Keeps one independence entry per sub-game, in step with the recorded rounds. It compares the
 * number of round records under [:rounds :records] with the number of entries under [:independence
 * :records]. Equal counts mean a new sub-game has begun, so the sub-score is appended. Otherwise
 * the newest entry is overwritten with it. Either way, a new score map is built with assoc-in.
 */
using System;
using Magic;
using clojure.lang;
using c=clojure.lang;



public class RoundRecordUpdater : c.AFunction
{
    /// <summary>
    /// The keywords and clojure.core vars are resolved once, when the class initializes, and every
    /// instance shares them.
    /// </summary>
    internal static Keyword IndependenceKey;

    internal static Keyword RecordsKey;

    internal static Keyword RoundsKey;

    internal static Var EqualVar;

    internal static Var LastVar;

    internal static Var CountVar;

    internal static Var ConjVar;

    internal static Var AssocInVar;

    internal static Var SeqVar;

    internal static Var UpdateInVar;

    static RoundRecordUpdater()
    {
        RoundRecordUpdater.IndependenceKey = Keyword.intern((string)null, "independence");
        RoundRecordUpdater.RecordsKey = Keyword.intern((string)null, "records");
        RoundRecordUpdater.RoundsKey = Keyword.intern((string)null, "rounds");
        RoundRecordUpdater.EqualVar = RT.@var("clojure.core", "=");
        RoundRecordUpdater.LastVar = RT.@var("clojure.core", "last");
        RoundRecordUpdater.CountVar = RT.@var("clojure.core", "count");
        RoundRecordUpdater.ConjVar = RT.@var("clojure.core", "conj");
        RoundRecordUpdater.AssocInVar = RT.@var("clojure.core", "assoc-in");
        RoundRecordUpdater.SeqVar = RT.@var("clojure.core", "seq");
        RoundRecordUpdater.UpdateInVar = RT.@var("clojure.core", "update-in");
    }

    public RoundRecordUpdater()
    {
    }

    /// <summary>
    /// score-independence: keeps the sub-game's own score beside the rounds, one entry per sub-game
    /// under [:independence :records]. The entry of the sub-game still being played is replaced as
    /// its score changes; a new one is opened once the rounds have recorded the last sub-game.
    /// </summary>
    public override System.Object invoke(System.Object score, System.Object subScore)
    {
        // A missing :independence or :records key yields nil here, and RT.count treats nil as
        // zero.
        System.Object records = RT.get(RT.get(score, RoundRecordUpdater.IndependenceKey), RoundRecordUpdater.RecordsKey);
        System.Object rounds = RT.get(RT.get(score, RoundRecordUpdater.RoundsKey), RoundRecordUpdater.RecordsKey);
        // Example: 3 round records and 3 entries append a fourth entry, while 3 round records and
        // 4 entries overwrite the entry at index 3.
        System.Object opened = ((IFn)RoundRecordUpdater.EqualVar.getRawRoot()).invoke(RT.count(rounds), RT.count(records));
        if (opened is System.Boolean ? (System.Boolean)opened : opened != null)
        {
            // records is turned into a vector first, so conj adds subScore at the end; on a list
            // or seq, conj would add it at the front.
            return ((IFn)RoundRecordUpdater.AssocInVar.getRawRoot()).invoke(score, RT.vector(RoundRecordUpdater.IndependenceKey, RoundRecordUpdater.RecordsKey), ((IFn)RoundRecordUpdater.ConjVar.getRawRoot()).invoke(LazilyPersistentVector.create(records), subScore));
        }
        // Index count-1 addresses the newest entry, and assoc-in at an existing vector index
        // replaces that element without growing the vector.
        return ((IFn)RoundRecordUpdater.AssocInVar.getRawRoot()).invoke(score, RT.vector(RoundRecordUpdater.IndependenceKey, RoundRecordUpdater.RecordsKey, RT.count(records) - 1), subScore);
    }
    public override bool HasArity(System.Int32 arity)
    {
        if (arity != 2)
        {
            return false;
        }
        return true;
    }
}
