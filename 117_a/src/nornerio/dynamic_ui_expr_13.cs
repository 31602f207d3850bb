/*
 * Registers EntityCloserHyperlinkHandler on open-hyperlink for :hyperlink.type/entity-closer. Its
 * invoke turns the argument into a map, takes :hyperlink, and returns whatever close-entity gives
 * for the context and that value.
 */
using System.Dynamic;
using Microsoft.CSharp.RuntimeBinder;
using System.Runtime.CompilerServices;
using clojure.lang;
namespace nornerio {
public static class dynamic_ui_expr_13 {
public static void RegisterEntityCloser()
{
((clojure.lang.MultiFn)clojure.lang.RT.var("nornerio.hyperlink", "open-hyperlink").getRawRoot()).addMethod(clojure.lang.Keyword.intern("hyperlink.type", "entity-closer"), new EntityCloserHyperlinkHandler());
return;
}
}
}
public class EntityCloserHyperlinkHandler:clojure.lang.AFunction {
internal static clojure.lang.Keyword HyperlinkKey;
internal static clojure.lang.Var CloseEntityVar;
internal static clojure.lang.Var SeqPredicateVar;
internal static clojure.lang.Var SeqVar;
/// <summary>
/// The keyword and vars are resolved once per type. RT.var creates a var that does not yet exist,
/// so this runs before nornerio.dynamic-ui is loaded, but invoking then needs close-entity's root
/// to be bound.
/// </summary>
static EntityCloserHyperlinkHandler() {
HyperlinkKey = RT.keyword(null, "hyperlink");
CloseEntityVar = RT.var("nornerio.dynamic-ui", "close-entity");
SeqPredicateVar = RT.var("clojure.core", "seq?");
SeqVar = RT.var("clojure.core", "seq");
}
public EntityCloserHyperlinkHandler() {
}
public override object invoke(object ctx,object args)
{
object m =args;
object options =  RT.booleanCast(((IFn)(SeqPredicateVar.getRawRoot())).invoke(m))? PersistentHashMap.create((ISeq)((IFn)(SeqVar.getRawRoot())).invoke(m)):m;
object x =RT.get(options, HyperlinkKey);
// The result goes straight back to the multimethod caller.
return ((IFn)(CloseEntityVar.getRawRoot())).invoke(ctx, x);
}
public override bool HasArity(int n){
if(n==2) {
return true;
}
return false;
}
}
