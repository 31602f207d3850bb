/*
 * Registers UiCloserHyperlinkHandler on open-hyperlink under :hyperlink.type/ui-closer, so such
 * hyperlinks pass their :hyperlink value and the context to close-entity.
 */
using System.Dynamic;
using Microsoft.CSharp.RuntimeBinder;
using System.Runtime.CompilerServices;
using clojure.lang;
namespace nornerio {
public static class dynamic_ui_expr_11 {
public static void RegisterUiCloser()
{
((clojure.lang.MultiFn)clojure.lang.RT.var("nornerio.hyperlink", "open-hyperlink").getRawRoot()).addMethod(clojure.lang.Keyword.intern("hyperlink.type", "ui-closer"), new UiCloserHyperlinkHandler());
return;
}
}
}
public class UiCloserHyperlinkHandler:clojure.lang.AFunction {
internal static clojure.lang.Keyword HyperlinkKey;
/// <summary>
/// Only the Var is kept, and its root is read on every invoke, so a redefined close-entity takes
/// effect without registering again.
/// </summary>
internal static clojure.lang.Var CloseEntityVar;
internal static clojure.lang.Var SeqPredicateVar;
internal static clojure.lang.Var SeqVar;
static UiCloserHyperlinkHandler() {
HyperlinkKey = RT.keyword(null, "hyperlink");
CloseEntityVar = RT.var("nornerio.dynamic-ui", "close-entity");
SeqPredicateVar = RT.var("clojure.core", "seq?");
SeqVar = RT.var("clojure.core", "seq");
}
public UiCloserHyperlinkHandler() {
}
public override object invoke(object ctx,object args)
{
object m =args;
// A seq argument such as (:hyperlink h) is read as alternating keys and values and built into a
// hash map; a map passes through unchanged.
object options =  RT.booleanCast(((IFn)(SeqPredicateVar.getRawRoot())).invoke(m))? PersistentHashMap.create((ISeq)((IFn)(SeqVar.getRawRoot())).invoke(m)):m;
object x =RT.get(options, HyperlinkKey);
return ((IFn)(CloseEntityVar.getRawRoot())).invoke(ctx, x);
}
public override bool HasArity(int n){
if(n==2) {
return true;
}
return false;
}
}
