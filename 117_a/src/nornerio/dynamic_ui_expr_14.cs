/*
 * Registers a :hyperlink.type/ui-updater handler that turns a hyperlink into a database
 * transaction rewriting one stored UI. The handler reads the :dynamic-ui map from the context and
 * the :delta-ui-id, :ui and :delta entries from the hyperlink, then fetches the stored entry's
 * :ui. With a delta, it rebuilds that tree by postwalk, letting DeltaUiMerger merge delta entries
 * into nodes by :ui-id. Without a delta, it merges the hyperlink's :ui over the stored one. The
 * result is wrapped in a :db/assoc-in step at [:dynamic-ui id :ui].
 */
using System;
using System.Dynamic;
using Microsoft.CSharp.RuntimeBinder;
using System.Runtime.CompilerServices;
using clojure.lang;
namespace nornerio {
public static class dynamic_ui_expr_14 {
public static void RegisterUiUpdater()
{
((clojure.lang.MultiFn)clojure.lang.RT.var("nornerio.hyperlink", "open-hyperlink").getRawRoot()).addMethod(clojure.lang.Keyword.intern("hyperlink.type", "ui-updater"), new UiUpdaterHyperlinkHandler());
return;
}
}
}
public class DeltaUiMerger:clojure.lang.AFunction {
/// <summary>
/// Map from ui-id to override map, set through the object initializer before postwalk uses it; if
/// left null, every lookup misses and nodes come back unchanged.
/// </summary>
internal object delta;
internal static clojure.lang.Keyword UiIdKey;
internal static clojure.lang.Var MapPredicateVar;
internal static clojure.lang.Var MergeVar;
static DeltaUiMerger() {
UiIdKey = RT.keyword(null, "ui-id");
MapPredicateVar = RT.var("clojure.core", "map?");
MergeVar = RT.var("clojure.core", "merge");
}
public DeltaUiMerger() {
}
public override object invoke(object x)
{
// Non-map nodes skip the lookup, while a map is looked up by its own :ui-id. So {:ui-id :b :text
// "x"} with delta {:b {:text "y"}} becomes {:ui-id :b :text "y"}, since merge lets the right map
// win.
object m =  RT.booleanCast(((IFn)(MapPredicateVar.getRawRoot())).invoke(x))? RT.get(this.delta, ((IFn)UiIdKey).invoke(x)):null;
if( RT.booleanCast(m))
{
object t =m;
return ((IFn)(MergeVar.getRawRoot())).invoke(x, t);
} else
{
// Nodes without a matching delta entry are returned as they are, so postwalk changes only the
// targeted ones.
return x;
}
}
public override bool HasArity(int n){
if(n==1) {
return true;
}
return false;
}
}
public class UiUpdaterHyperlinkHandler:clojure.lang.AFunction {
internal static clojure.lang.Keyword StartLineKey;
internal static clojure.lang.Keyword SourceSpanKey;
internal static clojure.lang.Keyword UiIdKey;
internal static clojure.lang.Keyword EndColumnKey;
internal static clojure.lang.Keyword ColumnKey;
internal static clojure.lang.Keyword DbAssocInKey;
internal static clojure.lang.Keyword LineKey;
internal static clojure.lang.Keyword UiKey;
internal static clojure.lang.Keyword DeltaKey;
internal static clojure.lang.Keyword EndLineKey;
internal static clojure.lang.Keyword StartColumnKey;
internal static clojure.lang.Keyword HyperlinkKey;
internal static clojure.lang.Keyword DbTxKey;
internal static clojure.lang.Keyword DynamicUiKey;
internal static clojure.lang.Keyword DeltaUiIdKey;
internal static clojure.lang.Var PostwalkVar;
internal static clojure.lang.Var SeqPredicateVar;
internal static clojure.lang.Var MapPredicateVar;
internal static clojure.lang.Var SeqVar;
internal static clojure.lang.Var MergeVar;
static UiUpdaterHyperlinkHandler() {
StartLineKey = RT.keyword(null, "start-line");
SourceSpanKey = RT.keyword(null, "source-span");
UiIdKey = RT.keyword(null, "ui-id");
EndColumnKey = RT.keyword(null, "end-column");
ColumnKey = RT.keyword(null, "column");
DbAssocInKey = RT.keyword("db", "assoc-in");
LineKey = RT.keyword(null, "line");
UiKey = RT.keyword(null, "ui");
DeltaKey = RT.keyword(null, "delta");
EndLineKey = RT.keyword(null, "end-line");
StartColumnKey = RT.keyword(null, "start-column");
HyperlinkKey = RT.keyword(null, "hyperlink");
DbTxKey = RT.keyword(null, "db-tx");
DynamicUiKey = RT.keyword(null, "dynamic-ui");
DeltaUiIdKey = RT.keyword(null, "delta-ui-id");
PostwalkVar = RT.var("clojure.walk", "postwalk");
SeqPredicateVar = RT.var("clojure.core", "seq?");
MapPredicateVar = RT.var("clojure.core", "map?");
SeqVar = RT.var("clojure.core", "seq");
MergeVar = RT.var("clojure.core", "merge");
}
public UiUpdaterHyperlinkHandler() {
}
public override object invoke(object context,object args)
{
object m =context;
// Context, args and the hyperlink are normalised like the other handlers' arguments, so each may
// arrive as a map or as a key/value seq.
object contextMap =  RT.booleanCast(((IFn)(SeqPredicateVar.getRawRoot())).invoke(m))? PersistentHashMap.create((ISeq)((IFn)(SeqVar.getRawRoot())).invoke(m)):m;
object x =RT.get(contextMap, DynamicUiKey);
object m2 =args;
object argsMap =  RT.booleanCast(((IFn)(SeqPredicateVar.getRawRoot())).invoke(m2))? PersistentHashMap.create((ISeq)((IFn)(SeqVar.getRawRoot())).invoke(m2)):m2;
object hyperlink =RT.get(argsMap, HyperlinkKey);
object hyperlinkMap = RT.booleanCast(((IFn)(SeqPredicateVar.getRawRoot())).invoke(hyperlink))? PersistentHashMap.create((ISeq)((IFn)(SeqVar.getRawRoot())).invoke(hyperlink)):hyperlink;
object delta_ui_id =RT.get(hyperlinkMap, DeltaUiIdKey);
object dest_ui_kw =RT.get(hyperlinkMap, UiKey);
object delta =RT.get(hyperlinkMap, DeltaKey);
object dest_ui =RT.get(x, delta_ui_id);
// A missing id or entry gives null here, which later suppresses the transaction.
object dest_ui__0 = ((IFn)(UiKey)).invoke(dest_ui);
// Example without delta: stored {:text "a" :color 1} and hyperlink :ui {:text "b"} give {:text "b"
// :color 1}.
object new_ui =  RT.booleanCast(delta)? ((IFn)(PostwalkVar.getRawRoot())).invoke(((IObj)(new DeltaUiMerger()
{delta=delta})).withMeta(((IPersistentMap)RT.map(LineKey, Int32.Parse("129")
,ColumnKey, Int32.Parse("18")
,SourceSpanKey, RT.map(StartLineKey, Int32.Parse("129")
,StartColumnKey, Int32.Parse("18")
,EndLineKey, Int32.Parse("133")
,EndColumnKey, Int32.Parse("24")
)))), dest_ui__0):((IFn)(MergeVar.getRawRoot())).invoke(dest_ui__0, dest_ui_kw);
// Returns {:db-tx [[:db/assoc-in [:dynamic-ui id :ui] new-ui]]}, or null when no stored :ui
// exists, so unknown ids produce no write.
return  RT.booleanCast(dest_ui__0)? RT.map(DbTxKey, RT.vector(RT.vector(DbAssocInKey, RT.vector(DynamicUiKey, delta_ui_id, UiKey), new_ui))):null;
}
public override bool HasArity(int n){
if(n==2) {
return true;
}
return false;
}
}
