/*
 * Loads a ClojureCLR namespace and defines functions that turn nested entity maps into root-headed
 * trees. Bootstrap.Initialize first switches to the render-root namespace, refers clojure.core,
 * pulls fnk and fw from zalnotia.fun-map and records the namespace in *loaded-libs*, then
 * evaluates the numbered render_root expressions in sequence. Calls between functions go through
 * vars looked up by name in static constructors, such as root, children-map->seq and
 * dynamic-entity-list->entity-tree, so each call uses the var's root value at call time. The
 * two-argument functions read their inputs from a keyword map passed first, and the one-argument
 * extractors pull the same keys into a vector.
 */
using System;
using clojure.lang;
public static class Bootstrap {
public static void Initialize()
{
// Runs first so that the namespace is current and fnk and fw are referred by the time the numbered
// expressions are evaluated.
nornerio.integrated_client_expr_26.Evaluate();
nornerio.integrated_client.render_root_expr_0.eval();
nornerio.integrated_client.render_root_expr_1.eval();
nornerio.integrated_client.render_root_expr_2.eval();
nornerio.integrated_client.render_root_expr_3.eval();
}
}
public class FunMapLoader : AFunction
{
static readonly Var ReferVar;
static readonly Var RequireVar;

static FunMapLoader()
{
ReferVar = RT.var("clojure.core","refer");
RequireVar = RT.var("clojure.core","require");
}

public override object invoke()
{
// The empty frame gives the finally block a matching frame to pop, so the thread's binding stack
// stays balanced even when refer or require throws.
Var.pushThreadBindings(PersistentArrayMap.EMPTY);
try
{
((IFn)ReferVar.getRawRoot()).invoke(Symbol.intern(null,"clojure.core"));
// Only fnk and fw are referred into the current namespace, and require's result is returned as
// this function's result.
return ((IFn)RequireVar.getRawRoot()).invoke(RT.vector(Symbol.intern(null,"zalnotia.fun-map"),Keyword.intern(null,"refer"),RT.vector(Symbol.intern(null,"fnk"),Symbol.intern(null,"fw"))));
}
finally
{
Var.popThreadBindings();
}
}

public override bool HasArity(int arity)
{
    if ( arity == 0 )
        return true;
    return false;
}
}
public class LoadedLibsRegistrar : AFunction
{
static readonly Var DerefVar;
static readonly Var CommuteVar;
static readonly Var ConjVar;

static LoadedLibsRegistrar()
{
DerefVar = RT.var("clojure.core","deref");
CommuteVar = RT.var("clojure.core","commute");
ConjVar = RT.var("clojure.core","conj");
}

public override object invoke()
{
// Dereferencing the *loaded-libs* var yields its ref, and commute queues a conj of this
// namespace's symbol onto it. commute works only inside a transaction, which is why Evaluate runs
// this through runInTransaction. Since the ref holds a set, registering the same symbol twice
// keeps it once.
return ((IFn)CommuteVar.getRawRoot()).invoke(((IFn)DerefVar.getRawRoot()).invoke(RT.var("clojure.core","*loaded-libs*")),ConjVar.getRawRoot(),Symbol.intern(null,"nornerio.integrated-client.render-root"));
}

public override bool HasArity(int arity)
{
    if ( arity == 0 )
        return true;
    return false;
}
}
namespace nornerio
{
public static class integrated_client_expr_26
{
public static void Evaluate()
{
((IFn)RT.var("clojure.core","in-ns").getRawRoot()).invoke(Symbol.intern(null,"nornerio.integrated-client.render-root"));
new FunMapLoader().invoke();
// Registration runs inside a transaction because commute throws outside one.
if(!Symbol.intern(null,"nornerio.integrated-client.render-root").Equals((object)Symbol.intern(null,"clojure.core")))
LockingTransaction.runInTransaction(new LoadedLibsRegistrar());
}
}
}
public class NodeChildrenExpander : AFunction
{
static readonly Keyword ChildrenKeyword;
static readonly Var SeqVar;
static readonly Var DissocVar;
static readonly Var MapVar;
static readonly Var SeqPredicateVar;
static readonly Var ConsVar;

static NodeChildrenExpander()
{
ChildrenKeyword = Keyword.intern(null,"children");
SeqVar = RT.var("clojure.core","seq");
DissocVar = RT.var("clojure.core","dissoc");
MapVar = RT.var("clojure.core","map");
SeqPredicateVar = RT.var("clojure.core","seq?");
ConsVar = RT.var("clojure.core","cons");
}

public override object invoke(object p__27306)
{
object e__27307 = p__27306;
object x__27308 = ((IFn)SeqPredicateVar.getRawRoot()).invoke(e__27307);
// A seq argument is read as alternating keys and values and built into a hash map, so (:id 1
// :children []) acts like {:id 1 :children []}. Any other argument is used as the map directly.
object m__27309 = (!( x__27308 is bool ? (bool)(x__27308) : x__27308 != null )) ? e__27307 : PersistentHashMap.create((ISeq)(((IFn)SeqVar.getRawRoot()).invoke(e__27307)));
object m__27311 = m__27309;
object children__27310 = RT.get(m__27309,ChildrenKeyword);
// Returns the node without :children, followed by a lazy seq of this same function applied to each
// child. For example, {:id 1 :children [{:id 2}]} gives ({:id 1} ({:id 2})). A node with no
// :children maps over nil and yields a one-item seq, and a nil node gives (nil).
return ((IFn)ConsVar.getRawRoot()).invoke(((IFn)DissocVar.getRawRoot()).invoke(m__27311,ChildrenKeyword),((IFn)MapVar.getRawRoot()).invoke(this,children__27310));
}

public override bool HasArity(int arity)
{
    if ( arity == 1 )
        return true;
    return false;
}
}
public class EntityTreeBuilder : AFunction
{
static readonly Keyword EntityKeyword;
static readonly Var ChildrenMapToSeqVar;
static readonly Var CompVar;
static readonly Var MapFnVar;
static readonly Var RootVar;
static readonly Var ConsFnVar;

static EntityTreeBuilder()
{
EntityKeyword = Keyword.intern(null,"entity");
ChildrenMapToSeqVar = RT.var("nornerio.integrated-client.render-root","children-map->seq");
CompVar = RT.var("clojure.core","comp");
MapFnVar = RT.var("clojure.core","map");
RootVar = RT.var("nornerio.integrated-client.render-root","root");
ConsFnVar = RT.var("clojure.core","cons");
}

public override object invoke(object p1__27316)
{
// comp applies :entity to each item first, then the function held by children-map->seq, and the
// results follow the root var's value. Items [{:entity e1} {:entity e2}] give (root f(e1) f(e2)),
// where f is children-map->seq. Because map is lazy, f runs only as the seq is walked.
return ((IFn)ConsFnVar.getRawRoot()).invoke(RootVar.getRawRoot(),((IFn)MapFnVar.getRawRoot()).invoke(((IFn)CompVar.getRawRoot()).invoke(ChildrenMapToSeqVar.getRawRoot(),EntityKeyword),p1__27316));
}

public override bool HasArity(int arity)
{
    if ( arity == 1 )
        return true;
    return false;
}
}
public class DynamicEntityListToTree : AFunction
{
static readonly Keyword DynamicEntityListKeyword;
static readonly Var EntityListToTreeVar;

static DynamicEntityListToTree()
{
DynamicEntityListKeyword = Keyword.intern(null,"dynamic-entity-list");
EntityListToTreeVar = RT.var("nornerio.integrated-client.render-root","dynamic-entity-list->entity-tree");
}

public override object invoke(object fmk__27324, object arg)
{
// Only the :dynamic-entity-list key of the first argument is used, and the second argument is
// ignored. A missing key passes nil to dynamic-entity-list->entity-tree.
object entity_list__27325 = RT.get(fmk__27324,DynamicEntityListKeyword);
return ((IFn)EntityListToTreeVar.getRawRoot()).invoke(entity_list__27325);
}

public override bool HasArity(int arity)
{
    if ( arity == 2 )
        return true;
    return false;
}
}
public class DynamicEntityListExtractor : AFunction
{
static readonly Keyword DynamicEntityListKeyword;
static readonly Var SeqVar;
static readonly Var SeqPredicateVar;

static DynamicEntityListExtractor()
{
DynamicEntityListKeyword = Keyword.intern(null,"dynamic-entity-list");
SeqVar = RT.var("clojure.core","seq");
SeqPredicateVar = RT.var("clojure.core","seq?");
}

public override APersistentVector invokeTyped(object p__27327)
{
object e__27328 = p__27327;
object x__27329 = ((IFn)SeqPredicateVar.getRawRoot()).invoke(e__27328);
object m__27330 = (!( x__27329 is bool ? (bool)(x__27329) : x__27329 != null )) ? e__27328 : PersistentHashMap.create((ISeq)(((IFn)SeqVar.getRawRoot()).invoke(e__27328)));
// Destructures the argument the same way NodeChildrenExpander does, then wraps the
// :dynamic-entity-list value in a one-element vector. A missing key gives [nil].
object entity_list__27331 = RT.get(m__27330,DynamicEntityListKeyword);
return (APersistentVector)RT.vector(entity_list__27331);
}

public override object invoke(object p__27327)
{
return invokeTyped(p__27327);
}

public override bool HasArity(int arity)
{
    if ( arity == 1 )
        return true;
    return false;
}
}
public class CardRenderRootBuilder : AFunction
{
static readonly Keyword DynamicEntityTreeKeyword;
static readonly Keyword CardRenderKeyword;
static readonly Var RootVar;
static readonly Var ListVar;

static CardRenderRootBuilder()
{
DynamicEntityTreeKeyword = Keyword.intern(null,"dynamic-entity-tree");
CardRenderKeyword = Keyword.intern("design","card-render");
RootVar = RT.var("nornerio.integrated-client.render-root","root");
ListVar = RT.var("clojure.core","list");
}

public override object invoke(object fmk__27339, object arg)
{
object entity_tree__27340 = RT.get(fmk__27339,DynamicEntityTreeKeyword);
object card_render__27341 = RT.get(fmk__27339,CardRenderKeyword);
// Builds a three-element list in fixed order: the root var's value, the :dynamic-entity-tree
// value, then the namespaced :design/card-render value. Missing keys leave nil in their slots.
return ((IFn)ListVar.getRawRoot()).invoke(RootVar.getRawRoot(),entity_tree__27340,card_render__27341);
}

public override bool HasArity(int arity)
{
    if ( arity == 2 )
        return true;
    return false;
}
}
public class DynamicEntityTreeExtractor : AFunction
{
static readonly Keyword DynamicEntityTreeKeyword;
static readonly Keyword CardRenderKeyword;
static readonly Var SeqVar;
static readonly Var SeqPredicateVar;

static DynamicEntityTreeExtractor()
{
DynamicEntityTreeKeyword = Keyword.intern(null,"dynamic-entity-tree");
CardRenderKeyword = Keyword.intern("design","card-render");
SeqVar = RT.var("clojure.core","seq");
SeqPredicateVar = RT.var("clojure.core","seq?");
}

public override APersistentVector invokeTyped(object p__27343)
{
object e__27344 = p__27343;
object x__27345 = ((IFn)SeqPredicateVar.getRawRoot()).invoke(e__27344);
object m__27346 = (!( x__27345 is bool ? (bool)(x__27345) : x__27345 != null )) ? e__27344 : PersistentHashMap.create((ISeq)(((IFn)SeqVar.getRawRoot()).invoke(e__27344)));
object entity_tree__27347 = RT.get(m__27346,DynamicEntityTreeKeyword);
object card_render__27348 = RT.get(m__27346,CardRenderKeyword);
// Returns [entity-tree card-render] in that order, the two keys CardRenderRootBuilder reads from
// its first argument. As in the other extractor, a seq argument is first turned into a map.
return (APersistentVector)RT.vector(entity_tree__27347,card_render__27348);
}

public override object invoke(object p__27343)
{
return invokeTyped(p__27343);
}

public override bool HasArity(int arity)
{
    if ( arity == 1 )
        return true;
    return false;
}
}
