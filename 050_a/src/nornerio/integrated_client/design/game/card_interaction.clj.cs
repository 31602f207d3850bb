/*
 * Binds the root of the var system-map to a map with four design keys. Each value is a selector
 * object wrapped by fun-wrapper, then trace-wrapper with a null second argument, then
 * cache-wrapper, which also receives a second object. DbKvExtractor is the object given to
 * cache-wrapper for card-dragging. eval must run before system-map is read.
 */
using clojure.lang;
public class DbKvExtractor:AFunction{
internal static Keyword DbKvKey;
internal static Var SeqVar;
internal static Var SeqPredicateVar;
/// <summary>
/// Resolves the seq and seq? vars once. Their root values are read on each call, so later rebinding
/// of those roots is picked up.
/// </summary>
static DbKvExtractor(){
DbKvKey= Keyword.intern(null, "db-kv");
SeqVar= RT.var("clojure.core","seq");
SeqPredicateVar= RT.var("clojure.core","seq?");
}
/// <summary>
/// Gets the :db-kv value and wraps it in a one-element vector. For example, the seq (:db-kv d :x 1)
/// becomes the map {:db-kv d, :x 1} and yields [d]. A missing key yields [nil].
/// </summary>
public override APersistentVector invokeTyped(object p__11374 ){
object @as = p__11374;
object gk=((IFn)SeqPredicateVar.getRawRoot()).invoke(@as);
// Only a seq is turned into a hash map. A map or vector goes to RT.get unchanged.
object by=(gk is bool ? (bool)gk : gk!= null)?PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)@as)):@as;
object @do=RT.get(by,DbKvKey);
return (APersistentVector)((object)RT.vector(@do));
}
public override object invoke(object p__11374 ){
return invokeTyped(p__11374);
}
/// <summary>
/// Reports arity one only, matching the single invoke overload.
/// </summary>
public override bool HasArity(int @as){
if(@as!=1){
return false;
}
return true;
}
}
namespace nornerio.integrated_client.design.game{
public static class card_interaction_expr_17{
public static void eval() {
Var @as=RT.var("nornerio.integrated-client.design.game.card-interaction","system-map");
// Each entry wraps its selector from the inside out as fun-wrapper, then trace-wrapper, then
// cache-wrapper.
@as.bindRoot((APersistentMap)((object)RT.mapUniqueKeys(Keyword.intern("design","card-selection"),((IFn)(object)RT.var("zalnotia.fun-map.wrapper","cache-wrapper").getRawRoot()).invoke(((IFn)(object)RT.var("zalnotia.fun-map.wrapper","trace-wrapper").getRawRoot()).invoke(((IFn)(object)RT.var("zalnotia.fun-map.wrapper","fun-wrapper").getRawRoot()).invoke(new CardSelectionGetter()),null),new DbKvListSelector()),Keyword.intern("design","card-selected-ids"),((IFn)(object)RT.var("zalnotia.fun-map.wrapper","cache-wrapper").getRawRoot()).invoke(((IFn)(object)RT.var("zalnotia.fun-map.wrapper","trace-wrapper").getRawRoot()).invoke(((IFn)(object)RT.var("zalnotia.fun-map.wrapper","fun-wrapper").getRawRoot()).invoke(new CardSelectedIdsSelector()),null),new DbKvSeqSelector()),Keyword.intern("design","card-drag"),((IFn)(object)RT.var("zalnotia.fun-map.wrapper","cache-wrapper").getRawRoot()).invoke(((IFn)(object)RT.var("zalnotia.fun-map.wrapper","trace-wrapper").getRawRoot()).invoke(((IFn)(object)RT.var("zalnotia.fun-map.wrapper","fun-wrapper").getRawRoot()).invoke(new CardDragSelector()),null),new DbKvTupleSelector()),Keyword.intern("design","card-dragging"),((IFn)(object)RT.var("zalnotia.fun-map.wrapper","cache-wrapper").getRawRoot()).invoke(((IFn)(object)RT.var("zalnotia.fun-map.wrapper","trace-wrapper").getRawRoot()).invoke(((IFn)(object)RT.var("zalnotia.fun-map.wrapper","fun-wrapper").getRawRoot()).invoke(new CardDraggingSelector()),null),new DbKvExtractor()))));
// Attaches the defining form's source file, line and column span as metadata on the var.
@as.setMeta((IPersistentMap)((APersistentMap)((object)RT.mapUniqueKeys(Keyword.intern((string) (null),"source-span"),(APersistentMap)((object)RT.mapUniqueKeys(Keyword.intern((string) (null),"start-line"),(RT.intCast(248)),Keyword.intern((string) (null),"start-column"),(RT.intCast(2)),Keyword.intern((string) (null),"end-line"),(RT.intCast(252)),Keyword.intern((string) (null),"end-column"),(RT.intCast(81)))),Keyword.intern((string) (null),"column"),(RT.intCast(2)),Keyword.intern((string) (null),"line"),(RT.intCast(248)),Keyword.intern((string) (null),"file"),"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card_interaction.clj"))));
}
}
}
