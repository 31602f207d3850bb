/*
 * Assembles the hint queue for a turn when the state has hint-main-cards? set. The queue holds an
 * optional no-main entry for pos from the hint-no-main-entry Var, followed by count entries from
 * the hint-main-counts-entries Var when checkMainCounts is truthy. Both helpers receive the state
 * already converted to a map. The result is a map with :queue and :scenario-b?, where :scenario-b?
 * is true only when count entries came back non-empty. The result is nil when hinting is off or
 * the queue ends up empty.
 */
using clojure.lang;
using Magic;

public class HintQueueBuilder : clojure.lang.AFunction
{
    internal static Keyword QueueKey;

    internal static Keyword HintMainCardsKey;

    internal static Keyword HintedNoMainKey;

    internal static Keyword ScenarioBKey;

    internal static Var IntoVar;

    internal static Var HintMainCountsEntriesVar;

    internal static Var HintNoMainEntryVar;

    internal static Var SeqVar;

    internal static Var IsSeqVar;

    internal static Var ConjVar;

    static HintQueueBuilder()
    {
        QueueKey = Keyword.intern((string) null, "queue");
        HintMainCardsKey = Keyword.intern((string) null, "hint-main-cards?");
        HintedNoMainKey = Keyword.intern((string) null, "hinted-no-main");
        ScenarioBKey = Keyword.intern((string) null, "scenario-b?");
        IntoVar = RT.var("clojure.core", "into");
        HintMainCountsEntriesVar = RT.var("nornerio.eqw.playing", "hint-main-counts-entries");
        HintNoMainEntryVar = RT.var("nornerio.eqw.playing", "hint-no-main-entry");
        SeqVar = RT.var("clojure.core", "seq");
        IsSeqVar = RT.var("clojure.core", "seq?");
        ConjVar = RT.var("clojure.core", "conj");
    }

    public HintQueueBuilder()
    {
    }

    public override object invoke(object state, object mainInfo, object pos, object checkMainCounts, object leaderPos)
    {
        object stateArg = state;
        object stateIsSeq = ((IFn) (object) HintQueueBuilder.IsSeqVar.getRawRoot()).invoke(stateArg);
        // A seq state is converted to a hash map, and the helpers receive this converted map, not
        // the original argument.
        object stateMap = (!(stateIsSeq is bool) ? stateIsSeq != null : (bool) stateIsSeq) ? (object) PersistentHashMap.create((ISeq) ((IFn) (object) HintQueueBuilder.SeqVar.getRawRoot()).invoke((object) (ISeq) stateArg)) : stateArg;
        object stateValue = stateMap;
        object hintMainCards = RT.get(stateMap, (object) HintQueueBuilder.HintMainCardsKey);
        // An absent hinted-no-main defaults to an empty set, so the conj below still yields a set.
        object hintedNoMain = RT.get(stateMap, (object) HintQueueBuilder.HintedNoMainKey, (object) PersistentHashSet.EMPTY);
        object hintValue = hintMainCards;
        APersistentMap result;

        // When hinting is disabled, the result is nil and neither helper is called.
        if (!(!(hintMainCards is bool) ? hintValue != null : (bool) hintValue))
        {
            result = (APersistentMap) null;
        }
        else
        {
            object noMainEntry = ((IFn) (object) HintQueueBuilder.HintNoMainEntryVar.getRawRoot()).invoke(stateValue, mainInfo, pos);
            object hinted = hintedNoMain;
            object entryValue = noMainEntry;
            // When pos gets a no-main entry now, pos is added to the excluded positions so the
            // count entries do not list that player again.
            object aPosSet = (!(noMainEntry is bool) ? entryValue != null : (bool) entryValue) ? (object) ((IFn) (object) HintQueueBuilder.ConjVar.getRawRoot()).invoke(hinted, pos) : hinted;
            object checkValue = checkMainCounts;
            // Count entries are requested only when checkMainCounts is truthy; otherwise they stay
            // nil.
            object countsEntries = (!(checkMainCounts is bool) ? checkValue != null : (bool) checkValue) ? (object) ((IFn) (object) HintQueueBuilder.HintMainCountsEntriesVar.getRawRoot()).invoke(stateValue, mainInfo, aPosSet, leaderPos) : (object) (APersistentMap) null;
            APersistentVector empty = clojure.lang.PersistentVector.EMPTY;
            object entryCheck = noMainEntry;
            // The no-main entry, if there is one, comes first in the queue.
            object queueStart = (!(noMainEntry is bool) ? entryCheck != null : (bool) entryCheck) ? (object) ((IFn) (object) HintQueueBuilder.ConjVar.getRawRoot()).invoke((object) empty, noMainEntry) : (object) empty;
            object entriesValue = countsEntries;
            // into appends the count entries after it in their given order; a nil or empty count
            // result leaves queueStart unchanged.
            object queue = (!(countsEntries is bool) ? entriesValue != null : (bool) entriesValue) ? (object) ((IFn) (object) HintQueueBuilder.IntoVar.getRawRoot()).invoke(queueStart, countsEntries) : (object) queueStart;

            // An empty queue gives nil rather than a map holding an empty queue.
            if ((object) (ISeq) ((IFn) (object) HintQueueBuilder.SeqVar.getRawRoot()).invoke(queue) == null)
            {
                result = (APersistentMap) null;
            }
            else
            {
                // :scenario-b? depends only on whether countsEntries is non-empty, whatever the
                // no-main entry is.
                result = (APersistentMap) RT.mapUniqueKeys((object) HintQueueBuilder.QueueKey, queue, (object) HintQueueBuilder.ScenarioBKey, !RT.booleanCast((object) (ISeq) ((IFn) (object) HintQueueBuilder.SeqVar.getRawRoot()).invoke(countsEntries)) ? (object) Constants.False : (object) Constants.True);
            }
        }

        return (object) result;
    }

    public override bool HasArity(int arity)
    {
        // Only the five-argument call is supported.
        if (arity != 5)
        {
            return false;
        }

        return true;
    }
}
