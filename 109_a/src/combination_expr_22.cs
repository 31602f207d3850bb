/*
 * Provides a reduce step that moves matched cards from a state's :candidate collection into its
 * :valid-cards. For each card, RemoveCandidateFunction searches the candidates with a
 * SubMapOfFunction closed over that card, using the sub-map? Var to find the first candidate that
 * the card's map is a sub-map of. A card with no match stops the reduction with a reduced nil.
 * MapLookupFunction is a one-argument lookup into a captured map.
 */
using Magic;
using clojure.lang;

public class MapLookupFunction : AFunction {
/// <summary>
/// Map that the lookup reads; RT.get yields nil when this map is null or lacks the key.
/// </summary>
internal object TargetMap;
public MapLookupFunction() {
}
public override object invoke(object key) {
return RT.get(TargetMap,key);
}
public override bool HasArity(int arity) {
switch (arity) {
case 1: return true;
}
return false;
}
}

public class SubMapOfFunction : AFunction {
internal static Var SubMapVar;
internal object TargetMap;
static SubMapOfFunction() {
SubMapVar = RT.var("nornerio.gd.combination", "sub-map?");

}
public SubMapOfFunction() {
}
/// <summary>
/// Argument order matters here: TargetMap is tested as the sub-map, so a card {:num 3} matches a
/// candidate {:num 3 :id 9}, but not the reverse.
/// </summary>
public override object invoke(object candidate) {
return ((IFn)SubMapVar.getRawRoot()).invoke(TargetMap,candidate);
}
public override bool HasArity(int arity) {
switch (arity) {
case 1: return true;
}
return false;
}
}

public class RemoveCandidateFunction : AFunction {
internal static Keyword CandidateKey;
internal static Keyword ValidCardsKey;
internal static Var DisjVar;
internal static Var FilterVar;
internal static Var SubMapVar;
internal static Var IsSeqVar;
internal static Var UpdateVar;
internal static Var ConjVar;
internal static Var ReducedVar;
internal static Var FirstVar;
internal static Var SeqVar;
static RemoveCandidateFunction() {
CandidateKey = Keyword.intern((string)null, "candidate");
ValidCardsKey = Keyword.intern((string)null, "valid-cards");
DisjVar = RT.var("clojure.core", "disj");
FilterVar = RT.var("clojure.core", "filter");
SubMapVar = RT.var("nornerio.gd.combination", "sub-map?");
IsSeqVar = RT.var("clojure.core", "seq?");
UpdateVar = RT.var("clojure.core", "update");
ConjVar = RT.var("clojure.core", "conj");
ReducedVar = RT.var("clojure.core", "reduced");
FirstVar = RT.var("clojure.core", "first");
SeqVar = RT.var("clojure.core", "seq");

}
public RemoveCandidateFunction() {
}
public override object invoke(object stateArg, object card) {
object stateValue = stateArg;
object isSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(stateValue);
// A state given as a seq of alternating keys and values is turned into a hash map first; a map
// passes through unchanged.
object stateMap = ((bool)(isSeq is bool ? (bool)isSeq : isSeq != null))?PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)stateValue)):stateValue;
object state = stateMap;
object candidates = RT.get(stateMap,CandidateKey);
object found = ((IFn)FirstVar.getRawRoot()).invoke(((IFn)FilterVar.getRawRoot()).invoke(new SubMapOfFunction { TargetMap = card },candidates));
object foundValue = found;
object result;
// When no candidate matches, reduced makes the enclosing reduce stop and return nil, so the state
// built up to that point is dropped.
if (!((bool)(found is bool ? (bool)foundValue : foundValue != null))) result = ((IFn)ReducedVar.getRawRoot()).invoke((object)null); else {
object candidate = found;
// Example: state {:candidate #{c} :valid-cards [ ]} with a card matching c becomes {:candidate #{}
// :valid-cards [c]}; disj needs :candidate to be a set.
result = ((IFn)UpdateVar.getRawRoot()).invoke(((IFn)UpdateVar.getRawRoot()).invoke(state,ValidCardsKey,ConjVar.getRawRoot(),candidate),CandidateKey,DisjVar.getRawRoot(),candidate);
}
return result;
}
public override bool HasArity(int arity) {
switch (arity) {
case 2: return true;
}
return false;
}
}
