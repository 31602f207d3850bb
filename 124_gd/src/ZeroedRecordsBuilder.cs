/*
 * Runs one round over a score. It first makes sure a score exists, then appends a record of zeros
 * with one slot per player. Next it resets :last-round-detail to one empty map per player. It then
 * reduces RuleFns over the score through CapturedArgInvoker, so each function is called as (f
 * score detail). The record is appended before any rule function runs because DetailedRoundReducer
 * writes into the last record.
 */
using clojure.lang;

public class ZeroedRecordsBuilder : AFunction
{
    internal static Keyword StartLineKeyword;
    internal static Keyword SourceSpanKeyword;
    internal static Keyword EndColumnKeyword;
    internal static Keyword ColumnKeyword;
    internal static Keyword RecordsKeyword;
    internal static Keyword LastRoundDetailKeyword;
    internal static Keyword TotalKeyword;
    internal static Keyword LineKeyword;
    internal static Keyword EndLineKeyword;
    internal static Keyword StartColumnKeyword;
    internal static Keyword PlayersKeyword;
    internal static Keyword RoundsKeyword;
    internal static Var RepeatVar;
    internal static Var CountVar;
    internal static Var VecVar;
    internal static Var ReduceVar;
    internal static Var ConjVar;
    internal static Var AssocVar;
    internal static Var UpdateInVar;
    /// <summary>
    /// Not read: the player count comes from the summary's :players.
    /// </summary>
    internal object PlayerCount;
    /// <summary>
    /// The score functions of the rounds rules, run in order over the opened round.
    /// </summary>
    internal object RuleFns;

    static ZeroedRecordsBuilder() {
        StartLineKeyword = RT.keyword(null, "start-line");
        SourceSpanKeyword = RT.keyword(null, "source-span");
        EndColumnKeyword = RT.keyword(null, "end-column");
        ColumnKeyword = RT.keyword(null, "column");
        RecordsKeyword = RT.keyword(null, "records");
        LastRoundDetailKeyword = RT.keyword(null, "last-round-detail");
        TotalKeyword = RT.keyword(null, "total");
        LineKeyword = RT.keyword(null, "line");
        EndLineKeyword = RT.keyword(null, "end-line");
        StartColumnKeyword = RT.keyword(null, "start-column");
        PlayersKeyword = RT.keyword(null, "players");
        RoundsKeyword = RT.keyword(null, "rounds");
        RepeatVar = RT.var("clojure.core", "repeat");
        CountVar = RT.var("clojure.core", "count");
        VecVar = RT.var("clojure.core", "vec");
        ReduceVar = RT.var("clojure.core", "reduce");
        ConjVar = RT.var("clojure.core", "conj");
        AssocVar = RT.var("clojure.core", "assoc");
        UpdateInVar = RT.var("clojure.core", "update-in");
    }

    public ZeroedRecordsBuilder()
    {
    }

    /// <summary>
    /// Starts the score when there is none, opens this round's zeroed record, then lets every
    /// rule's score function (RuleFns) add its points.
    /// </summary>
    public override object invoke(object score, object detail) {
        // n is this round's seat count; a missing :players gives 0, and then every zero vector is
        // empty.
        object n = ((IFn)CountVar.getRawRoot()).invoke(RT.get(detail, PlayersKeyword));
        IFn zeros = new ZeroesFn { Count = n };
        // A nil score starts with no records and a total of n zeros, for example [0 0 0 0] for
        // four players. An existing score keeps its total as it is.
        object start = score ?? RT.mapUniqueKeys(RoundsKeyword, RT.mapUniqueKeys(RecordsKeyword, PersistentVector.EMPTY, TotalKeyword, zeros.invoke()));
        // conj on a vector appends, so the new zero record becomes the last entry of :rounds
        // :records.
        object opened = ((IFn)UpdateInVar.getRawRoot()).invoke(start, RT.vector(RoundsKeyword, RecordsKeyword), ConjVar.getRawRoot(), zeros.invoke());
        // Each round starts with an empty detail map per seat, so the previous round's details are
        // dropped.
        opened = ((IFn)AssocVar.getRawRoot()).invoke(opened, LastRoundDetailKeyword, ((IFn)VecVar.getRawRoot()).invoke(((IFn)RepeatVar.getRawRoot()).invoke(n, PersistentArrayMap.EMPTY)));
        // Each rule function receives the running score and this round's detail, and the last
        // result is returned; with no rule functions the opened score is returned.
        return ((IFn)ReduceVar.getRawRoot()).invoke(new CapturedArgInvoker { CapturedArgument = detail }, opened, RuleFns);
    }

    /// <summary>
    /// Builds a vector of Count zero longs on each call, for example [0 0 0] for Count 3.
    /// </summary>
    class ZeroesFn : AFunction {
        internal object Count;
        public override object invoke() { return ((IFn)VecVar.getRawRoot()).invoke(((IFn)RepeatVar.getRawRoot()).invoke(Count, 0L)); }
    }

    public override bool HasArity(int arity){
        if ((arity != 2)) {
            return false;
        }
        return true;
    }
}
