/// <summary>
/// Merges per-player style sets across all round records into one sequence of sets. The seed is n
/// empty sets from repeat, where n is the count of :players in the first record. reduce then folds
/// in each record with UnionStyles, which unions position by position with that record's :styles.
/// For example, two players with styles [#{:a} #{}] and then [#{:b} #{:c}] give [#{:a :b} #{:c}].
/// Because mapv stops at the shorter input, a record with fewer styles than players shortens the
/// result. With no records, n is 0 and the empty seed is returned unchanged.
/// </summary>
public class MergeSummaryStyles : clojure.lang.AFunction
{
internal static clojure.lang.Keyword startLineKey;
internal static clojure.lang.Keyword sourceSpanKey;
internal static clojure.lang.Keyword endColumnKey;
internal static clojure.lang.Keyword columnKey;
internal static clojure.lang.Keyword lineKey;
internal static clojure.lang.Keyword endLineKey;
internal static clojure.lang.Keyword stylesKey;
internal static clojure.lang.Keyword startColumnKey;
internal static clojure.lang.Keyword playersKey;
internal static clojure.lang.Var firstVar;
internal static clojure.lang.Var mapvVar;
internal static clojure.lang.Var reduceVar;
internal static clojure.lang.Var countVar;
internal static clojure.lang.Var unionVar;
internal static clojure.lang.Var repeatVar;
static MergeSummaryStyles()
{
startLineKey = clojure.lang.Keyword.intern(null, "start-line");
sourceSpanKey = clojure.lang.Keyword.intern(null, "source-span");
endColumnKey = clojure.lang.Keyword.intern(null, "end-column");
columnKey = clojure.lang.Keyword.intern(null, "column");
lineKey = clojure.lang.Keyword.intern(null, "line");
endLineKey = clojure.lang.Keyword.intern(null, "end-line");
stylesKey = clojure.lang.Keyword.intern(null, "styles");
startColumnKey = clojure.lang.Keyword.intern(null, "start-column");
playersKey = clojure.lang.Keyword.intern(null, "players");
firstVar = clojure.lang.RT.var("clojure.core", "first");
mapvVar = clojure.lang.RT.var("clojure.core", "mapv");
reduceVar = clojure.lang.RT.var("clojure.core", "reduce");
countVar = clojure.lang.RT.var("clojure.core", "count");
unionVar = clojure.lang.RT.var("clojure.set", "union");
repeatVar = clojure.lang.RT.var("clojure.core", "repeat");
    }

public override object invoke(object rounds_records)
        {
            return ((clojure.lang.IFn)(reduceVar.getRawRoot())).invoke(((clojure.lang.IObj)(new UnionStyles())).withMeta((clojure.lang.IPersistentMap)((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object [] {lineKey, 329, columnKey, 12, sourceSpanKey, (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object [] {startLineKey, 329, startColumnKey, 12, endLineKey, 330, endColumnKey, 54})}))), (((clojure.lang.IFn)(repeatVar.getRawRoot())).invoke(clojure.lang.RT.count((((clojure.lang.IFn)(playersKey)).invoke((((clojure.lang.IFn)(firstVar.getRawRoot())).invoke(rounds_records))))), clojure.lang.PersistentHashSet.EMPTY)), rounds_records);
        }

public override bool
HasArity(int arity)
{
if(arity != 1)
return false;
return true;
}
    }
