/*
 * Orders a hand of cards. It takes each card's :num, turns the level number into :l through
 * LevelCardMapper and converts the numbers to points with nums->points. It then pairs every card
 * with its point, sorts the pairs by CardStrengthFunction and keeps only the cards, returned as a
 * vector. The two-argument form calls the three-argument form with a nil level number.
 */
using clojure.lang;

public class SortCardsFunction : AFunction {
    internal static Keyword SuitKey;
    internal static Keyword NumKey;
    /// <summary>
    /// These position keys are used only to build the metadata attached to the strength function.
    /// </summary>
    internal static Keyword StartLineKey;
    internal static Keyword SourceSpanKey;
    internal static Keyword EndColumnKey;
    internal static Keyword LevelKey;
    internal static Keyword ColumnKey;
    internal static Keyword LineKey;
    internal static Keyword EndLineKey;
    internal static Keyword StartColumnKey;
    internal static Var EqualsVar;
    internal static Var SortByVar;
    internal static Var VectorVar;
    internal static Var MultiplyVar;
    internal static Var NthVar;
    internal static Var MapvVar;
    internal static Var SeqPredicateVar;
    internal static Var MapVar;
    internal static Var PlusVar;
    internal static Var FirstVar;
    internal static Var NumsToPointsVar;
    internal static Var SeqVar;
    internal static Var SuitToIntVar;
    static SortCardsFunction() {
        SuitKey = Keyword.intern((string)null, "suit");
        NumKey = Keyword.intern((string)null, "num");
        StartLineKey = Keyword.intern((string)null, "start-line");
        SourceSpanKey = Keyword.intern((string)null, "source-span");
        EndColumnKey = Keyword.intern((string)null, "end-column");
        LevelKey = Keyword.intern((string)null, "l");
        ColumnKey = Keyword.intern((string)null, "column");
        LineKey = Keyword.intern((string)null, "line");
        EndLineKey = Keyword.intern((string)null, "end-line");
        StartColumnKey = Keyword.intern((string)null, "start-column");
        EqualsVar = RT.var("clojure.core", "=");
        SortByVar = RT.var("clojure.core", "sort-by");
        VectorVar = RT.var("clojure.core", "vector");
        MultiplyVar = RT.var("clojure.core", "*");
        NthVar = RT.var("clojure.core", "nth");
        MapvVar = RT.var("clojure.core", "mapv");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
        MapVar = RT.var("clojure.core", "map");
        PlusVar = RT.var("clojure.core", "+");
        FirstVar = RT.var("clojure.core", "first");
        NumsToPointsVar = RT.var("nornerio.gd.combination.type", "nums->points");
        SeqVar = RT.var("clojure.core", "seq");
        SuitToIntVar = RT.var("nornerio.gd.combination", "suit->int");
    }
    public SortCardsFunction() {
    }
    public override object invoke(object cards, object can_a_as_1_Q) {
        // With nil as level_card_num, LevelCardMapper turns only nil numbers, such as those of
        // cards lacking :num, into :l.
        return ((IFn)this).invoke(cards, can_a_as_1_Q, null);
    }
    public override object invoke(object cards, object can_a_as_1_Q, object level_card_num) {
        IFn map = (IFn)MapVar.getRawRoot();
        LevelCardMapper levelCardMapper = new LevelCardMapper();
        levelCardMapper.Target = level_card_num;
        // nums stays lazy and keeps the same order as cards, which the pairing below relies on.
        object nums = map.invoke(levelCardMapper, ((IFn)MapVar.getRawRoot()).invoke(NumKey, cards));
        // nums->points receives the mapped numbers and the flag unchanged. The later map vector
        // stops at the shorter input, so nums->points must return one point per card or trailing
        // cards are dropped.
        object points = ((IFn)NumsToPointsVar.getRawRoot()).invoke(nums, can_a_as_1_Q);
        // The metadata holds position entries only and does not change how pairs compare. Example:
        // two cards with :num 3 and suits :s and :c, both scoring 3 points, get strengths 34 and
        // 31, so the :c card sorts first.
        IObj strength = new CardStrengthFunction().withMeta(RT.mapUniqueKeys(LineKey, 110, ColumnKey, 21, SourceSpanKey, RT.mapUniqueKeys(StartLineKey, 110, StartColumnKey, 21, EndLineKey, 111, EndColumnKey, 56)));
        // Each card is paired with its point in a vector, so equal duplicate cards stay separate and
        // the result has the same length as the input.
        return ((IFn)MapvVar.getRawRoot()).invoke(FirstVar.getRawRoot(), ((IFn)SortByVar.getRawRoot()).invoke(strength, ((IFn)MapVar.getRawRoot()).invoke(VectorVar.getRawRoot(), cards, points)));
    }
    public override bool HasArity(int arity) {
        return arity == 2 || arity == 3;
    }
}
