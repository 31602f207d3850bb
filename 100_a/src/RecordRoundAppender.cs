/// <summary>
/// Function handed to update-in to place one round's record in a summary's records vector; history
/// and newRecord must be set before it is called. If the records count equals the count of :records
/// under :score :rounds in history, newRecord is appended. Otherwise the last record is dropped and
/// newRecord takes its place. For example, with 2 scored records, [r1 r2] becomes [r1 r2 new], and
/// [r1 r2 r3] also becomes [r1 r2 new]. A missing path counts as 0, so empty records with no score
/// give [new].
/// </summary>
public class RecordRoundAppender : clojure.lang.AFunction
{
internal static clojure.lang.Keyword recordsKey;
internal static clojure.lang.Keyword scoreKey;
internal static clojure.lang.Keyword roundsKey;
internal static clojure.lang.Var dropLastVar;
internal static clojure.lang.Var countVar;
internal static clojure.lang.Var equalsVar;
internal static clojure.lang.Var conjVar;
internal static clojure.lang.Var vecVar;
internal object history;
internal object newRecord;
static RecordRoundAppender()
{
recordsKey = clojure.lang.Keyword.intern(null, "records");
scoreKey = clojure.lang.Keyword.intern(null, "score");
roundsKey = clojure.lang.Keyword.intern(null, "rounds");
dropLastVar = clojure.lang.RT.var("clojure.core", "drop-last");
countVar = clojure.lang.RT.var("clojure.core", "count");
equalsVar = clojure.lang.RT.var("clojure.core", "=");
conjVar = clojure.lang.RT.var("clojure.core", "conj");
vecVar = clojure.lang.RT.var("clojure.core", "vec");
}
public override object
invoke(object records)
{
bool sameCount = clojure.lang.RT.count(records) == clojure.lang.RT.count(((clojure.lang.IFn)recordsKey).invoke(((clojure.lang.IFn)roundsKey).invoke(((clojure.lang.IFn)scoreKey).invoke(history))));
if (!sameCount)
return ((clojure.lang.IFn)conjVar.getRawRoot()).invoke(((clojure.lang.IFn)vecVar.getRawRoot()).invoke(((clojure.lang.IFn)dropLastVar.getRawRoot()).invoke(records)), newRecord);
return ((clojure.lang.IFn)conjVar.getRawRoot()).invoke(((clojure.lang.IFn)vecVar.getRawRoot()).invoke(records), newRecord);
}
public override bool
HasArity(int arity)
{
if(arity != 1)
return false;
return true;
}
}
