/*
 * Adds a method for dispatch value :hyperlink.type/ui to the open-hyperlink multimethod. That
 * method turns its second argument into a map, reads :hyperlink from it, and hands that value with
 * the context to new-entity, returning new-entity's result.
 */
using System.Dynamic;
using Microsoft.CSharp.RuntimeBinder;
using System.Runtime.CompilerServices;
using clojure.lang;
namespace nornerio {
public static class dynamic_ui_expr_10 {
/// <summary>
/// The var's root must already hold a MultiFn, or the cast throws. Calling this again replaces the
/// method registered for the same dispatch value.
/// </summary>
public static void RegisterUiOpener()
{
((clojure.lang.MultiFn)clojure.lang.RT.var("nornerio.hyperlink", "open-hyperlink").getRawRoot()).addMethod(clojure.lang.Keyword.intern("hyperlink.type", "ui"), new UiHyperlinkHandler());
return;
}
}
}
public class UiHyperlinkHandler:clojure.lang.AFunction {
internal static clojure.lang.Keyword HyperlinkKey;
internal static clojure.lang.Var NewEntityVar;
internal static clojure.lang.Var SeqPredicateVar;
internal static clojure.lang.Var SeqVar;
static UiHyperlinkHandler() {
HyperlinkKey = RT.keyword(null, "hyperlink");
NewEntityVar = RT.var("nornerio.dynamic-ui", "new-entity");
SeqPredicateVar = RT.var("clojure.core", "seq?");
SeqVar = RT.var("clojure.core", "seq");
}
public UiHyperlinkHandler() {
}
public override object invoke(object ctx,object args)
{
object m =args;
object options =  RT.booleanCast(((IFn)(SeqPredicateVar.getRawRoot())).invoke(m))? PersistentHashMap.create((ISeq)((IFn)(SeqVar.getRawRoot())).invoke(m)):m;
object x =RT.get(options, HyperlinkKey);
return ((IFn)(NewEntityVar.getRawRoot())).invoke(ctx, x);
}
public override bool HasArity(int n){
if(n==2) {
return true;
}
return false;
}
}
