/*
 * Registers EntityHyperlinkHandler on open-hyperlink for :hyperlink.type/entity; it forwards the
 * context and the :hyperlink entry of its argument to new-entity, just as the ui handler does.
 */
using System.Dynamic;
using Microsoft.CSharp.RuntimeBinder;
using System.Runtime.CompilerServices;
using clojure.lang;
namespace nornerio {
public static class dynamic_ui_expr_12 {
public static void RegisterEntityOpener()
{
((clojure.lang.MultiFn)clojure.lang.RT.var("nornerio.hyperlink", "open-hyperlink").getRawRoot()).addMethod(clojure.lang.Keyword.intern("hyperlink.type", "entity"), new EntityHyperlinkHandler());
return;
}
}
}
public class EntityHyperlinkHandler:clojure.lang.AFunction {
internal static clojure.lang.Keyword HyperlinkKey;
internal static clojure.lang.Var NewEntityVar;
internal static clojure.lang.Var SeqPredicateVar;
internal static clojure.lang.Var SeqVar;
static EntityHyperlinkHandler() {
HyperlinkKey = RT.keyword(null, "hyperlink");
NewEntityVar = RT.var("nornerio.dynamic-ui", "new-entity");
SeqPredicateVar = RT.var("clojure.core", "seq?");
SeqVar = RT.var("clojure.core", "seq");
}
public EntityHyperlinkHandler() {
}
public override object invoke(object ctx,object args)
{
object m =args;
object options =  RT.booleanCast(((IFn)(SeqPredicateVar.getRawRoot())).invoke(m))? PersistentHashMap.create((ISeq)((IFn)(SeqVar.getRawRoot())).invoke(m)):m;
// When args lacks :hyperlink or is null, RT.get yields null and new-entity receives null as its
// second argument.
object x =RT.get(options, HyperlinkKey);
return ((IFn)(NewEntityVar.getRawRoot())).invoke(ctx, x);
}
/// <summary>
/// Reports support for two arguments only, matching the invoke(ctx, args) override.
/// </summary>
public override bool HasArity(int n){
if(n==2) {
return true;
}
return false;
}
}
