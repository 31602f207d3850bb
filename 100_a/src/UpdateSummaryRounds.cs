/// <summary>
/// Refreshes the round records of a meta game's summary after a sub-game changes, and returns the
/// updated summary rather than the meta game. meta_game, then its :history, are each turned into a
/// hash map first if they are seqs. The history's :summary is the map that gets updated. The new
/// sub-game's -summary supplies the :final record. update-in applies a RecordRoundAppender, given
/// the raw history and that record, at [:rounds :records]. For example, if the history's score
/// holds 2 round records and the summary holds 3, the third is replaced; if the summary holds 2,
/// the new record becomes the third.
/// </summary>
public class UpdateSummaryRounds : clojure.lang.AFunction
{
internal static clojure.lang.Keyword historyKey;
internal static clojure.lang.Keyword finalKey;
internal static clojure.lang.Keyword recordsKey;
internal static clojure.lang.Keyword summaryKey;
internal static clojure.lang.Keyword scoreKey;
internal static clojure.lang.Keyword roundsKey;
internal static clojure.lang.Var dropLastVar;
internal static clojure.lang.Var seqVar;
internal static clojure.lang.Var summaryVar;
internal static clojure.lang.Var countVar;
internal static clojure.lang.Var equalsVar;
internal static clojure.lang.Var seqPredicateVar;
internal static clojure.lang.Var conjVar;
internal static clojure.lang.Var vecVar;
internal static clojure.lang.Var updateInVar;
static UpdateSummaryRounds()
{
historyKey = clojure.lang.Keyword.intern(null, "history");
finalKey = clojure.lang.Keyword.intern(null, "final");
recordsKey = clojure.lang.Keyword.intern(null, "records");
summaryKey = clojure.lang.Keyword.intern(null, "summary");
scoreKey = clojure.lang.Keyword.intern(null, "score");
roundsKey = clojure.lang.Keyword.intern(null, "rounds");
dropLastVar = clojure.lang.RT.var("clojure.core", "drop-last");
seqVar = clojure.lang.RT.var("clojure.core", "seq");
summaryVar = clojure.lang.RT.var("norsavel.game-protocols.game", "-summary");
countVar = clojure.lang.RT.var("clojure.core", "count");
equalsVar = clojure.lang.RT.var("clojure.core", "=");
seqPredicateVar = clojure.lang.RT.var("clojure.core", "seq?");
conjVar = clojure.lang.RT.var("clojure.core", "conj");
vecVar = clojure.lang.RT.var("clojure.core", "vec");
updateInVar = clojure.lang.RT.var("clojure.core", "update-in");
}
public override object
invoke(object meta_game, object new_sub_game)
{
object isMetaGameSeq = ((clojure.lang.IFn)seqPredicateVar.getRawRoot()).invoke(meta_game);
object meta_game_map = (isMetaGameSeq is bool ? (bool)isMetaGameSeq : isMetaGameSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)seqVar.getRawRoot()).invoke(meta_game)) : meta_game;
object history = clojure.lang.RT.get(meta_game_map, historyKey);
object isHistorySeq = ((clojure.lang.IFn)seqPredicateVar.getRawRoot()).invoke(history);
object history_map = (isHistorySeq is bool ? (bool)isHistorySeq : isHistorySeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)seqVar.getRawRoot()).invoke(history)) : history;
object old_summary = clojure.lang.RT.get(history_map, summaryKey);
object final_record = ((clojure.lang.IFn)finalKey).invoke(((clojure.lang.IFn)summaryVar.getRawRoot()).invoke(new_sub_game));
clojure.lang.IFn updateIn = (clojure.lang.IFn)updateInVar.getRawRoot();
RecordRoundAppender appender = new RecordRoundAppender();
appender.history = history;
appender.newRecord = final_record;
return updateIn.invoke(old_summary, clojure.lang.RT.vector(new object [] {roundsKey, recordsKey}), appender);
}
public override bool
HasArity(int arity)
{
if(arity != 2)
return false;
return true;
}
}
