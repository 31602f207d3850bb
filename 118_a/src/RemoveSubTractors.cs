/*
 * Keeps a collection of tractors in which no two share a card, favouring the longer ones. Tractors
 * are sorted by size with the largest first and turned into sets. They are then folded with
 * AddNonOverlappingTractor, which starts from the largest and adds each later tractor only if it
 * is disjoint from everything kept so far.
 */
using clojure.lang;
using Magic;

public class RemoveSubTractors : AFunction
{
  internal static Keyword StartLineKey;
  internal static Keyword SourceSpanKey;
  internal static Keyword EndColumnKey;
  internal static Keyword ColumnKey;
  internal static Keyword LineKey;
  internal static Keyword EndLineKey;
  internal static Keyword StartColumnKey;
  internal static Var SetVar;
  internal static Var SortByVar;
  internal static Var FirstVar;
  internal static Var IntersectionVar;
  internal static Var RestVar;
  internal static Var NotAnyVar;
  internal static Var ReduceVar;
  internal static Var GreaterVar;
  internal static Var SeqVar;
  internal static Var MapVar;
  internal static Var CountVar;
  internal static Var ConjVar;
  internal static Var IsEmptyVar;
  
  static RemoveSubTractors() {
    StartLineKey = Keyword.intern(null, "start-line");
    SourceSpanKey = Keyword.intern(null, "source-span");
    EndColumnKey = Keyword.intern(null, "end-column");
    ColumnKey = Keyword.intern(null, "column");
    LineKey = Keyword.intern(null, "line");
    EndLineKey = Keyword.intern(null, "end-line");
    StartColumnKey = Keyword.intern(null, "start-column");
    SetVar = RT.var("clojure.core", "set");
    SortByVar = RT.var("clojure.core", "sort-by");
    FirstVar = RT.var("clojure.core", "first");
    IntersectionVar = RT.var("clojure.set", "intersection");
    RestVar = RT.var("clojure.core", "rest");
    NotAnyVar = RT.var("clojure.core", "not-any?");
    ReduceVar = RT.var("clojure.core", "reduce");
    GreaterVar = RT.var("clojure.core", ">");
    SeqVar = RT.var("clojure.core", "seq");
    MapVar = RT.var("clojure.core", "map");
    CountVar = RT.var("clojure.core", "count");
    ConjVar = RT.var("clojure.core", "conj");
    IsEmptyVar = RT.var("clojure.core", "empty?");
  }
  
  public override object invoke(object tractors){
    object result;
    // Empty input is returned as it is, because the reduce below needs a first element to seed its
    // accumulator.
    if (!RT.booleanCast(((IFn)IsEmptyVar.getRawRoot()).invoke(tractors))) {
      // Sorting by count with > puts the largest tractor first. sort-by is stable, so tractors of
      // equal size keep their input order, and the earlier one wins when two of them overlap.
      var sorted_tractors = ((IFn)MapVar.getRawRoot()).invoke(SetVar.getRawRoot(), ((IFn)SortByVar.getRawRoot()).invoke(CountVar.getRawRoot(), GreaterVar.getRawRoot(), tractors));
      // Trace: #{a b c d}, #{c d} and #{e f} give [#{a b c d} #{e f}], because #{c d} overlaps the
      // first. On this branch the result is always a vector.
      result = ((IFn)ReduceVar.getRawRoot()).invoke(((IObj)new AddNonOverlappingTractor()).withMeta(RT.mapUniqueKeys(new object[] {LineKey, 998, ColumnKey, 16, SourceSpanKey, RT.mapUniqueKeys(new object[] {StartLineKey, 998, StartColumnKey, 16, EndLineKey, 1001, EndColumnKey, 35})})), RT.vector(((IFn)FirstVar.getRawRoot()).invoke(sorted_tractors)), (ISeq)((IFn)RestVar.getRawRoot()).invoke(sorted_tractors));
    } else {
      result = tractors;
    }
    return result;
  }

  public override bool HasArity(int arity) {
    return arity == 1;
  }
}
