/*
 * Sets up a namespace of card-combination helpers on the Clojure runtime. A loader runs top-level
 * expression objects in a fixed order, one function requires the namespaces this code depends on,
 * and another records this namespace among the loaded libs. The rank, type, strength, type-table,
 * contains and minus calls each come as a pair built by a factory: a cache function that picks an
 * implementation by the argument's runtime class, falling back to clojure.core/-cache-protocol-fn
 * on a miss, and a dispatch function that casts to Combination or Hand and calls the matching
 * method. The remaining functions build ordered count maps of card numbers, look up a combination
 * type's :f-all finder, and compare or subtract item frequencies of two collections.
 */
using System;
using clojure.lang;
using Magic;

/// <summary>
/// Calls each expression object once, in the listed order, evaluating all but combination_expr_13,
/// which is set up through Register instead of eval.
/// </summary>
public static class ExpressionInitializer { public static void Initialize() { global::norsavel.big_two_expr_0.eval(); global::norsavel.big_two.combination_expr_4.eval(); global::norsavel.big_two.combination_expr_5.eval(); global::norsavel.big_two.combination_expr_6.eval(); global::norsavel.big_two.combination_expr_7.eval(); global::norsavel.big_two.combination_expr_8.eval(); global::norsavel.big_two.combination_expr_9.eval(); global::norsavel.big_two.combination_expr_10.eval(); global::norsavel.big_two.combination_expr_11.eval(); global::norsavel.big_two.combination_expr_12.eval(); global::norsavel.big_two.combination_expr_13.Register(); global::norsavel.big_two.combination_expr_14.eval(); global::norsavel.big_two.combination_expr_15.eval(); global::norsavel.big_two.combination_expr_16.eval(); global::norsavel.big_two.combination_expr_17.eval(); global::norsavel.big_two.combination_expr_18.eval(); global::norsavel.big_two.combination_expr_19.eval(); global::norsavel.big_two.combination_expr_20.eval(); global::norsavel.big_two.combination_expr_21.eval(); global::norsavel.big_two.combination_expr_22.eval(); global::norsavel.big_two.combination_expr_23.eval(); } }

///<summary>(ns norsavel.big-two.combination (:require [clojure.core.protocols :as proto] [norsavel.big-two.utils :refer [datafy]] [clojure.pprint :as pp] [norsavel.poker-utils.card :as card] [norsavel.poker-utils.combination :as p-combi] [norsavel.big-two.combination.rank :as rank] [norsavel.big-two.combination.type :as t]))</summary>
public class RequireNamespaces : AFunction
{

/// <summary>
/// Resolves the clojure.core refer and require vars once per type, so each invoke only reads their
/// current root values.
/// </summary>
static RequireNamespaces()
{
    RefershVar = RT.var(@"clojure.core", @"refer");
    RequireVar = RT.var(@"clojure.core", @"require");
}

public RequireNamespaces() {}


/// <summary>
/// Refers clojure.core into the current namespace, then requires each listed namespace under its
/// alias (only datafy is referred from the utils namespace) and returns whatever require returns.
/// </summary>
public override Object invoke() {
// Opens an empty binding frame on this thread; it must be matched by exactly one pop, which the
// finally block supplies.
Var.pushThreadBindings(((Associative)(PersistentArrayMap.EMPTY)));
try
{
((IFn)(RefershVar.getRawRoot())).invoke(Symbol.intern(((string)null), @"clojure.core"));var result__4657__auto__ = ((IFn)(RequireVar.getRawRoot())).invoke(
    ((APersistentVector)(RT.vector(new Object[] {Symbol.intern(((string)null), @"clojure.core.protocols"), Keyword.intern(((string)null), @"as"), Symbol.intern(((string)null), @"proto")}))),
    ((APersistentVector)(RT.vector(new Object[] {Symbol.intern(((string)null), @"norsavel.big-two.utils"), Keyword.intern(((string)null), @"refer"), ((APersistentVector)(RT.vector(new Object[] {Symbol.intern(((string)null), @"datafy")})))}))),
    ((APersistentVector)(RT.vector(new Object[] {Symbol.intern(((string)null), @"clojure.pprint"), Keyword.intern(((string)null), @"as"), Symbol.intern(((string)null), @"pp")}))),
    ((APersistentVector)(RT.vector(new Object[] {Symbol.intern(((string)null), @"norsavel.poker-utils.card"), Keyword.intern(((string)null), @"as"), Symbol.intern(((string)null), @"card")}))),
    ((APersistentVector)(RT.vector(new Object[] {Symbol.intern(((string)null), @"norsavel.poker-utils.combination"), Keyword.intern(((string)null), @"as"), Symbol.intern(((string)null), @"p-combi")}))),
    ((APersistentVector)(RT.vector(new Object[] {Symbol.intern(((string)null), @"norsavel.big-two.combination.rank"), Keyword.intern(((string)null), @"as"), Symbol.intern(((string)null), @"rank")}))),
    ((APersistentVector)(RT.vector(new Object[] {Symbol.intern(((string)null), @"norsavel.big-two.combination.type"), Keyword.intern(((string)null), @"as"), Symbol.intern(((string)null), @"t")}))));return result__4657__auto__;
}
finally
{
// Runs whether or not refer or require threw, so the frame pushed above never stays on this
// thread's binding stack.
Var.popThreadBindings();
}
}

/// <summary>
/// Only the zero-argument call is accepted, matching the single invoke overload.
/// </summary>
public override bool HasArity(int x)
{
if(x == 0)
return true;

return false;
}

internal static readonly Var RefershVar;
internal static readonly Var RequireVar;
}

/// <summary>
/// Records this namespace as loaded by updating the *loaded-libs* ref.
/// </summary>
public class RefFunctions : AFunction
{

static RefFunctions()
{
    CommuteVar = RT.var(@"clojure.core", @"commute");
    ConjVar = RT.var(@"clojure.core", @"conj");
    DerefVar = RT.var(@"clojure.core", @"deref");
}

public RefFunctions() {}

/// <summary>
/// Uses commute with conj on the ref, so adding a symbol that is already in the set leaves the set
/// unchanged.
/// </summary>
public override Object invoke()
{
    return ((IFn)CommuteVar.getRawRoot()).invoke(((IFn)DerefVar.getRawRoot()).invoke(RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), Symbol.intern(null, "norsavel.big-two.combination"));
}

public override bool HasArity(int x)
{
if(x == 0)
return true;

return false;
}
internal static readonly Var CommuteVar;
internal static readonly Var ConjVar;
internal static readonly Var DerefVar;
}

/// <summary>
/// Hands the rank call to the Combination itself: one argument calls ComputeRank, two arguments
/// call _rank with the given type.
/// </summary>
public class RankDispatch: AFunction, Function<Object,norsavel.big_two.combination.Combination,Object>, Function<Object,norsavel.big_two.combination.Combination> {
public RankDispatch() {}

public virtual Object invokeTyped(norsavel.big_two.combination.Combination gf__combination__27701 ) { 
{

return gf__combination__27701.ComputeRank();

}
}
/// <summary>
/// The cast throws InvalidCastException for a non-null object of another class; null passes the
/// cast but then fails at the method call with NullReferenceException.
/// </summary>
public override Object invoke(Object gf__combination__27701 )
{
return invokeTyped((norsavel.big_two.combination.Combination)gf__combination__27701);
}
public virtual Object invokeTyped(norsavel.big_two.combination.Combination gf__combination__27702 , Object gf__type__27703 ) { 
{

return gf__combination__27702._rank(gf__type__27703);

}
}
public override Object invoke(Object gf__combination__27702 , Object gf__type__27703 )
{
return invokeTyped((norsavel.big_two.combination.Combination)gf__combination__27702, gf__type__27703);
}

public override bool HasArity(int x)
{
if(x == 1)
return true;
if(x == 2)
return true;

return false;
}
}
/// <summary>
/// Entry point for the rank call, choosing an implementation by the first argument's runtime class
/// from the method-impl cache that the factory installs.
/// </summary>
public class RankCacheFn: AFunction {

static RankCacheFn()
{
    CacheProtocolFnVar = RT.var(@"clojure.core", @"-cache-protocol-fn");
}

/// <summary>
/// The direct Combination implementation handed to -cache-protocol-fn on a cache miss; the factory
/// sets it right after construction, and invoke must not run before that.
/// </summary>
internal IFn RankImpl;

public RankCacheFn() {}

/// <summary>
/// Looks up the argument's class with fnFor. A hit invokes the cached function directly. A miss
/// calls -cache-protocol-fn with this function, the argument, the Combination type and RankImpl,
/// then invokes the function it returns with the same argument.
/// </summary>
public override Object invoke( Object gf__combination__27706 )
{Object fec__29885__auto__ = (((AFunction)this).__methodImplCache).fnFor(Util.classOf(((Object)gf__combination__27706))); return ((Object)fec__29885__auto__) == null? ((IFn)(((IFn)(CacheProtocolFnVar.getRawRoot())).invoke(this,((Object)gf__combination__27706),typeof(norsavel.big_two.combination.Combination),RankImpl))).invoke(((Object)gf__combination__27706)) : ((IFn)((IFn)((Object)fec__29885__auto__))).invoke(((Object)gf__combination__27706));}
/// <summary>
/// Same lookup as the one-argument path, keyed only on the combination's class; the type argument
/// is passed untouched to whichever function is chosen.
/// </summary>
public override Object invoke(Object gf__combination__27707 , Object gf__type__27708 )
{Object fec__29885__auto__ = (((AFunction)this).__methodImplCache).fnFor(Util.classOf(((Object)gf__combination__27707))); return ((Object)fec__29885__auto__) == null? ((IFn)(((IFn)(CacheProtocolFnVar.getRawRoot())).invoke(this,((Object)gf__combination__27707),typeof(norsavel.big_two.combination.Combination),RankImpl))).invoke(((Object)gf__combination__27707), gf__type__27708) : ((IFn)((IFn)((Object)fec__29885__auto__))).invoke(((Object)gf__combination__27707), gf__type__27708);}

/// <summary>
/// Arities 1 and 2 match the two invoke overloads and the two arities of RankDispatch.
/// </summary>
public override bool HasArity(int x)
{
if(x == 1)
return true;
if(x == 2)
return true;

return false;
}
internal static readonly Var CacheProtocolFnVar;
}
public class RankDispatchFactory: AFunction {

static RankDispatchFactory()
{
    CacheProtocolFnVar = RT.var(@"clojure.core", @"-cache-protocol-fn");
}

public RankDispatchFactory() {}


/// <summary>
/// Builds a fresh RankDispatch and RankCacheFn pair and gives the cache function the cache passed
/// in. A different kind of object makes the MethodImplCache cast throw, and a null cache passes the
/// cast but makes the first fnFor lookup throw.
/// </summary>
public virtual AFunction invokeTyped(Object cache__23812__auto__) { {

IFn impl = new RankDispatch(); RankCacheFn fn = new RankCacheFn(); fn.RankImpl = impl; fn.__methodImplCache = (MethodImplCache)cache__23812__auto__; return fn;
}}
public override Object invoke(Object cache__23812__auto__) { return invokeTyped(cache__23812__auto__); }

public override bool HasArity(int x)
{
if(x == 1)
return true;

return false;
}
internal static readonly Var CacheProtocolFnVar;
}
/// <summary>
/// Hands the type call to the Combination's own _type method; only the one-argument form exists.
/// </summary>
public class TypeDispatch: AFunction, Function<Object,norsavel.big_two.combination.Combination> {
public TypeDispatch() {}

public virtual Object invokeTyped(norsavel.big_two.combination.Combination gf__combination__27712 ) { 
{

return gf__combination__27712._type();

}
}
public override Object invoke(Object gf__combination__27712 )
{
return invokeTyped((norsavel.big_two.combination.Combination)gf__combination__27712);
}

public override bool HasArity(int x)
{
if(x == 1)
return true;

return false;
}
}
/// <summary>
/// Entry point for the type call, using the same class-keyed cache scheme as RankCacheFn with
/// TypeImpl as the fallback.
/// </summary>
public class TypeCacheFn: AFunction {

static TypeCacheFn()
{
    CacheProtocolFnVar = RT.var(@"clojure.core", @"-cache-protocol-fn");
}

/// <summary>
/// Set by TypeDispatchFactory before use; passed to -cache-protocol-fn when the argument's class is
/// not yet cached.
/// </summary>
internal IFn TypeImpl;

public TypeCacheFn() {}

/// <summary>
/// A cache hit calls the stored function; a miss asks -cache-protocol-fn for one keyed on
/// Combination and calls it with the same argument.
/// </summary>
public override Object invoke( Object gf__combination__27714 )
{Object fec__29885__auto__ = (((AFunction)this).__methodImplCache).fnFor(Util.classOf(((Object)gf__combination__27714))); return ((Object)fec__29885__auto__) == null? ((IFn)(((IFn)(CacheProtocolFnVar.getRawRoot())).invoke(this,((Object)gf__combination__27714),typeof(norsavel.big_two.combination.Combination),TypeImpl))).invoke(((Object)gf__combination__27714)) : ((IFn)((IFn)((Object)fec__29885__auto__))).invoke(((Object)gf__combination__27714));}

public override bool HasArity(int x)
{
if(x == 1)
return true;

return false;
}
internal static readonly Var CacheProtocolFnVar;
}
public class TypeDispatchFactory: AFunction {

static TypeDispatchFactory()
{
    CacheProtocolFnVar = RT.var(@"clojure.core", @"-cache-protocol-fn");
}

public TypeDispatchFactory() {}


/// <summary>
/// Pairs a new TypeDispatch with a new TypeCacheFn sharing the given cache; each call yields
/// independent objects.
/// </summary>
public virtual AFunction invokeTyped(Object cache__23812__auto__) { {

IFn impl = new TypeDispatch(); TypeCacheFn fn = new TypeCacheFn(); fn.TypeImpl = impl; fn.__methodImplCache = (MethodImplCache)cache__23812__auto__; return fn;
}}
public override Object invoke(Object cache__23812__auto__) { return invokeTyped(cache__23812__auto__); }

public override bool HasArity(int x)
{
if(x == 1)
return true;

return false;
}
internal static readonly Var CacheProtocolFnVar;
}
/// <summary>
/// Like RankDispatch, but both arities go to _strength, either with no type or with the type passed
/// on.
/// </summary>
public class StrengthDispatch: AFunction, Function<Object,norsavel.big_two.combination.Combination,Object>, Function<Object,norsavel.big_two.combination.Combination> {
public StrengthDispatch() {}

public virtual Object invokeTyped(norsavel.big_two.combination.Combination gf__combination__27717 ) { 
{

return gf__combination__27717._strength();

}
}
public override Object invoke(Object gf__combination__27717 )
{
return invokeTyped((norsavel.big_two.combination.Combination)gf__combination__27717);
}
public virtual Object invokeTyped(norsavel.big_two.combination.Combination gf__combination__27718 , Object gf__type__27719 ) { 
{

return gf__combination__27718._strength(gf__type__27719);

}
}
public override Object invoke(Object gf__combination__27718 , Object gf__type__27719 )
{
return invokeTyped((norsavel.big_two.combination.Combination)gf__combination__27718, gf__type__27719);
}

public override bool HasArity(int x)
{
if(x == 1)
return true;
if(x == 2)
return true;

return false;
}
}
/// <summary>
/// Entry point for the strength call, picking an implementation by the combination's class with
/// StrengthImpl as the fallback.
/// </summary>
public class StrengthCacheFn: AFunction {

static StrengthCacheFn()
{
    CacheProtocolFnVar = RT.var(@"clojure.core", @"-cache-protocol-fn");
}

/// <summary>
/// Must be set by StrengthDispatchFactory before either invoke runs, since a cache miss passes it
/// on as the implementation.
/// </summary>
internal IFn StrengthImpl;

public StrengthCacheFn() {}

/// <summary>
/// One-argument path: a cached function is called directly, otherwise -cache-protocol-fn supplies
/// one for Combination.
/// </summary>
public override Object invoke( Object gf__combination__27722 )
{Object fec__29885__auto__ = (((AFunction)this).__methodImplCache).fnFor(Util.classOf(((Object)gf__combination__27722))); return ((Object)fec__29885__auto__) == null? ((IFn)(((IFn)(CacheProtocolFnVar.getRawRoot())).invoke(this,((Object)gf__combination__27722),typeof(norsavel.big_two.combination.Combination),StrengthImpl))).invoke(((Object)gf__combination__27722)) : ((IFn)((IFn)((Object)fec__29885__auto__))).invoke(((Object)gf__combination__27722));}
/// <summary>
/// Only the combination's class chooses the function; the type argument does not affect dispatch
/// and is forwarded as is.
/// </summary>
public override Object invoke(Object gf__combination__27723 , Object gf__type__27724 )
{Object fec__29885__auto__ = (((AFunction)this).__methodImplCache).fnFor(Util.classOf(((Object)gf__combination__27723))); return ((Object)fec__29885__auto__) == null? ((IFn)(((IFn)(CacheProtocolFnVar.getRawRoot())).invoke(this,((Object)gf__combination__27723),typeof(norsavel.big_two.combination.Combination),StrengthImpl))).invoke(((Object)gf__combination__27723), gf__type__27724) : ((IFn)((IFn)((Object)fec__29885__auto__))).invoke(((Object)gf__combination__27723), gf__type__27724);}

public override bool HasArity(int x)
{
if(x == 1)
return true;
if(x == 2)
return true;

return false;
}
internal static readonly Var CacheProtocolFnVar;
}
public class StrengthDispatchFactory: AFunction {

static StrengthDispatchFactory()
{
    CacheProtocolFnVar = RT.var(@"clojure.core", @"-cache-protocol-fn");
}

public StrengthDispatchFactory() {}


/// <summary>
/// Wires a new StrengthDispatch into a new StrengthCacheFn and installs the given cache.
/// </summary>
public virtual AFunction invokeTyped(Object cache__23812__auto__) { {

IFn impl = new StrengthDispatch(); StrengthCacheFn fn = new StrengthCacheFn(); fn.StrengthImpl = impl; fn.__methodImplCache = (MethodImplCache)cache__23812__auto__; return fn;
}}
public override Object invoke(Object cache__23812__auto__) { return invokeTyped(cache__23812__auto__); }

public override bool HasArity(int x)
{
if(x == 1)
return true;

return false;
}
internal static readonly Var CacheProtocolFnVar;
}
/// <summary>
/// Hands the type-table call to the Combination's _type_table method with no further arguments.
/// </summary>
public class TypeTableDispatch: AFunction, Function<Object,norsavel.big_two.combination.Combination> {
public TypeTableDispatch() {}

public virtual Object invokeTyped(norsavel.big_two.combination.Combination gf__combination__27728 ) { 
{

return gf__combination__27728._type_table();

}
}
public override Object invoke(Object gf__combination__27728 )
{
return invokeTyped((norsavel.big_two.combination.Combination)gf__combination__27728);
}

public override bool HasArity(int x)
{
if(x == 1)
return true;

return false;
}
}
/// <summary>
/// Entry point for the type-table call, using the same per-class cache lookup as the other cache
/// functions.
/// </summary>
public class TypeTableCacheFn: AFunction {

static TypeTableCacheFn()
{
    CacheProtocolFnVar = RT.var(@"clojure.core", @"-cache-protocol-fn");
}

/// <summary>
/// Fallback implementation set by TypeTableDispatchFactory and used only when the cache has no
/// entry for the argument's class.
/// </summary>
internal IFn TypeTableImpl;

public TypeTableCacheFn() {}

/// <summary>
/// A hit calls the cached function; a miss gets one from -cache-protocol-fn for Combination, then
/// calls it with the same argument.
/// </summary>
public override Object invoke( Object gf__combination__27730 )
{Object fec__29885__auto__ = (((AFunction)this).__methodImplCache).fnFor(Util.classOf(((Object)gf__combination__27730))); return ((Object)fec__29885__auto__) == null? ((IFn)(((IFn)(CacheProtocolFnVar.getRawRoot())).invoke(this,((Object)gf__combination__27730),typeof(norsavel.big_two.combination.Combination),TypeTableImpl))).invoke(((Object)gf__combination__27730)) : ((IFn)((IFn)((Object)fec__29885__auto__))).invoke(((Object)gf__combination__27730));}

public override bool HasArity(int x)
{
if(x == 1)
return true;

return false;
}
internal static readonly Var CacheProtocolFnVar;
}
public class TypeTableDispatchFactory: AFunction {

static TypeTableDispatchFactory()
{
    CacheProtocolFnVar = RT.var(@"clojure.core", @"-cache-protocol-fn");
}

public TypeTableDispatchFactory() {}


/// <summary>
/// Builds the TypeTableDispatch and TypeTableCacheFn pair around the given cache.
/// </summary>
public virtual AFunction invokeTyped(Object cache__23812__auto__) { {

IFn impl = new TypeTableDispatch(); TypeTableCacheFn fn = new TypeTableCacheFn(); fn.TypeTableImpl = impl; fn.__methodImplCache = (MethodImplCache)cache__23812__auto__; return fn;
}}
public override Object invoke(Object cache__23812__auto__) { return invokeTyped(cache__23812__auto__); }

public override bool HasArity(int x)
{
if(x == 1)
return true;

return false;
}
internal static readonly Var CacheProtocolFnVar;
}
/// <summary>
/// Asks the Hand whether it contains other through _contains_QMARK_. Unlike the calls above, the
/// cast and the cache key use Hand rather than Combination.
/// </summary>
public class HandContainsDispatch: AFunction, Function<Object,norsavel.big_two.combination.Hand,Object> {
public HandContainsDispatch() {}

public virtual Object invokeTyped(norsavel.big_two.combination.Hand gf__combination__27832 , Object gf__other__27833 ) { 
{

return gf__combination__27832._contains_QMARK_(gf__other__27833);

}
}
public override Object invoke(Object gf__combination__27832 , Object gf__other__27833 )
{
return invokeTyped((norsavel.big_two.combination.Hand)gf__combination__27832, gf__other__27833);
}

public override bool HasArity(int x)
{
if(x == 2)
return true;

return false;
}
}
/// <summary>
/// Entry point for the contains call; only the first argument's class is used to pick the
/// implementation.
/// </summary>
public class HandContainsCacheFn: AFunction {

static HandContainsCacheFn()
{
    CacheProtocolFnVar = RT.var(@"clojure.core", @"-cache-protocol-fn");
}

/// <summary>
/// The Hand implementation passed to -cache-protocol-fn on a miss; set by
/// HandContainsDispatchFactory.
/// </summary>
internal IFn ContainsImpl;

public HandContainsCacheFn() {}

/// <summary>
/// other plays no part in the lookup and is forwarded to the chosen function unchanged.
/// </summary>
public override Object invoke( Object gf__combination__27835 , Object gf__other__27836 )
{Object fec__29885__auto__ = (((AFunction)this).__methodImplCache).fnFor(Util.classOf(((Object)gf__combination__27835))); return ((Object)fec__29885__auto__) == null? ((IFn)(((IFn)(CacheProtocolFnVar.getRawRoot())).invoke(this,((Object)gf__combination__27835),typeof(norsavel.big_two.combination.Hand),ContainsImpl))).invoke(((Object)gf__combination__27835), gf__other__27836) : ((IFn)((IFn)((Object)fec__29885__auto__))).invoke(((Object)gf__combination__27835), gf__other__27836);}

public override bool HasArity(int x)
{
if(x == 2)
return true;

return false;
}
internal static readonly Var CacheProtocolFnVar;
}
public class HandContainsDispatchFactory: AFunction {

static HandContainsDispatchFactory()
{
    CacheProtocolFnVar = RT.var(@"clojure.core", @"-cache-protocol-fn");
}

public HandContainsDispatchFactory() {}


/// <summary>
/// Pairs a new HandContainsDispatch with a new HandContainsCacheFn around the given cache.
/// </summary>
public virtual AFunction invokeTyped(Object cache__23812__auto__) { {

IFn impl = new HandContainsDispatch(); HandContainsCacheFn fn = new HandContainsCacheFn(); fn.ContainsImpl = impl; fn.__methodImplCache = (MethodImplCache)cache__23812__auto__; return fn;
}}
public override Object invoke(Object cache__23812__auto__) { return invokeTyped(cache__23812__auto__); }

public override bool HasArity(int x)
{
if(x == 1)
return true;

return false;
}
internal static readonly Var CacheProtocolFnVar;
}
/// <summary>
/// Asks the Hand to remove other through _minus and returns what that method gives back.
/// </summary>
public class HandMinusDispatch: AFunction, Function<Object,norsavel.big_two.combination.Hand,Object> {
public HandMinusDispatch() {}

public virtual Object invokeTyped(norsavel.big_two.combination.Hand gf__combination__27839 , Object gf__other__27840 ) { 
{

return gf__combination__27839._minus(gf__other__27840);

}
}
public override Object invoke(Object gf__combination__27839 , Object gf__other__27840 )
{
return invokeTyped((norsavel.big_two.combination.Hand)gf__combination__27839, gf__other__27840);
}

public override bool HasArity(int x)
{
if(x == 2)
return true;

return false;
}
}
/// <summary>
/// Entry point for the minus call, keyed on the first argument's class like the contains call.
/// </summary>
public class HandMinusCacheFn: AFunction {

static HandMinusCacheFn()
{
    CacheProtocolFnVar = RT.var(@"clojure.core", @"-cache-protocol-fn");
}

/// <summary>
/// Set by HandMinusDispatchFactory; used only when the cache lacks the argument's class.
/// </summary>
internal IFn MinusImpl;

public HandMinusCacheFn() {}

/// <summary>
/// A hit calls the cached function; a miss gets one from -cache-protocol-fn for the Hand type, and
/// both paths pass other through.
/// </summary>
public override Object invoke( Object gf__combination__27842 , Object gf__other__27843 )
{Object fec__29885__auto__ = (((AFunction)this).__methodImplCache).fnFor(Util.classOf(((Object)gf__combination__27842))); return ((Object)fec__29885__auto__) == null? ((IFn)(((IFn)(CacheProtocolFnVar.getRawRoot())).invoke(this,((Object)gf__combination__27842),typeof(norsavel.big_two.combination.Hand),MinusImpl))).invoke(((Object)gf__combination__27842), gf__other__27843) : ((IFn)((IFn)((Object)fec__29885__auto__))).invoke(((Object)gf__combination__27842), gf__other__27843);}

public override bool HasArity(int x)
{
if(x == 2)
return true;

return false;
}
internal static readonly Var CacheProtocolFnVar;
}
public class HandMinusDispatchFactory: AFunction {

static HandMinusDispatchFactory()
{
    CacheProtocolFnVar = RT.var(@"clojure.core", @"-cache-protocol-fn");
}

public HandMinusDispatchFactory() {}


/// <summary>
/// Builds the HandMinusDispatch and HandMinusCacheFn pair and installs the given cache.
/// </summary>
public virtual AFunction invokeTyped(Object cache__23812__auto__) { {

IFn impl = new HandMinusDispatch(); HandMinusCacheFn fn = new HandMinusCacheFn(); fn.MinusImpl = impl; fn.__methodImplCache = (MethodImplCache)cache__23812__auto__; return fn;
}}
public override Object invoke(Object cache__23812__auto__) { return invokeTyped(cache__23812__auto__); }

public override bool HasArity(int x)
{
if(x == 1)
return true;

return false;
}
internal static readonly Var CacheProtocolFnVar;
}

/// <summary>
/// A two-argument comparator that carries a rank map, so a plain comparison call also consults the
/// ranking.
/// </summary>
public class NumComparer : AFunction
{
/// <summary>
/// The rank map passed as the third argument to compare-num; OnmapOfCompare sets it before handing
/// the comparator out, and it stays null if left unset.
/// </summary>
internal Object CompareOptions;
internal static readonly Var CompareNumVar;

static NumComparer()
{
    CompareNumVar = RT.var("norsavel.big-two.combination.rank", "compare-num");
}

public NumComparer() {}


public override Object invoke(
  Object num1,
  Object num2)
{
    // Returns compare-num's result unchanged, so the comparator's sign convention is whatever
    // compare-num uses.
    return ((IFn)CompareNumVar.getRawRoot()).invoke(num1, num2, CompareOptions);
}

public override bool HasArity(int x)
{
if(x == 2)
return true;

return false;
}
}

public class OnmapOfCompare : AFunction
{
internal static readonly Keyword KeyStartLine;
internal static readonly Keyword KeySourceSpan;
internal static readonly Keyword KeyEndColumn;
internal static readonly Keyword KeyColumn;
internal static readonly Keyword KeyLine;
internal static readonly Keyword KeyEndLine;
internal static readonly Keyword KeyStartColumn;
internal static readonly Var OnmapOfVar;
internal static readonly Var CompareNumVar;

static OnmapOfCompare()
{
    KeyStartLine = Keyword.intern(null, "start-line");
    KeySourceSpan = Keyword.intern(null, "source-span");
    KeyEndColumn = Keyword.intern(null, "end-column");
    KeyColumn = Keyword.intern(null, "column");
    KeyLine = Keyword.intern(null, "line");
    KeyEndLine = Keyword.intern(null, "end-line");
    KeyStartColumn = Keyword.intern(null, "start-column");
    OnmapOfVar = RT.var(@"norsavel.poker-utils.combination", @"onmap-of");
    CompareNumVar = RT.var(@"norsavel.big-two.combination.rank", @"compare-num");
}

public OnmapOfCompare() {}

/// <summary>
/// The onmap of nums whose per-count sets sort by compare-num under rank-map.
/// </summary>
public override Object invoke(Object nums, Object rankMap)
{
    // A new comparator on each call, so two calls with different rank maps never share options.
    NumComparer compare = new NumComparer();
    compare.CompareOptions = rankMap;
    // Passes the comparator rather than the rank map, so onmap-of never sees rankMap directly.
    return ((IFn)OnmapOfVar.getRawRoot()).invoke(nums, compare);
}

public override bool HasArity(int x)
{
if(x == 2)
return true;

return false;
}
}

public class CardNumsOnmap : AFunction
{
internal static readonly Keyword NumKey;
internal static readonly Var MapVar;
internal static readonly Var OnmapOfVar;

static CardNumsOnmap()
{
    NumKey = Keyword.intern(null, "num");
    MapVar = RT.var(@"clojure.core", @"map");
    // Resolved in norsavel.big-two.combination, so whatever that var holds at call time is what
    // runs.
    OnmapOfVar = RT.var(@"norsavel.big-two.combination", @"onmap-of");
}

public CardNumsOnmap() {}


/// <summary>
/// Extracts each card's :num with map, which is lazy and gives nil for a card without :num. It then
/// passes that sequence and x to the onmap-of var of this namespace, not the poker-utils one.
/// </summary>
public override Object invoke(Object cards, Object x)
{
    object nums = ((IFn)MapVar.getRawRoot()).invoke(NumKey, cards);
    return ((IFn)OnmapOfVar.getRawRoot()).invoke(nums, x);
}

public override bool HasArity(int x)
{
if(x == 2)
return true;

return false;
}
}

public class InvalidCombinationError : AFunction
{
internal static readonly Keyword FAllKey;
internal static readonly Keyword CardsKey;
internal static readonly Keyword TypeNameKey;
internal static readonly Var NameTypeVar;
internal static readonly Var SeqPredVar;
internal static readonly Var ExInfoVar;
internal static readonly Var SeqVar;

static InvalidCombinationError()
{
    FAllKey = Keyword.intern(null, "f-all");
    CardsKey = Keyword.intern(null, "cards");
    TypeNameKey = Keyword.intern(null, "type-name");
    NameTypeVar = RT.var(@"norsavel.big-two.combination.type", @"name-type");
    SeqPredVar = RT.var(@"clojure.core", @"seq?");
    ExInfoVar = RT.var(@"clojure.core", @"ex-info");
    SeqVar = RT.var(@"clojure.core", @"seq");
}

public InvalidCombinationError() {}

/// <summary>
/// The combinations of the named type the cards hold, by the type's :f-all; a name the types do
/// not know throws ex-info with the cards and the name.
/// </summary>
public override Object invoke(Object cards, Object types, Object typeName)
{
    // name-type is applied to the whole types value and the result is indexed by typeName; RT.get
    // gives null for a missing key or a null map, so an unknown name reaches the throw below.
    object type = RT.get(((IFn)NameTypeVar.getRawRoot()).invoke(types), typeName);
    object fAll = RT.get(type, FAllKey);
    // A type that exists but has no :f-all also lands here. The ex-info data holds the cards and
    // the requested name, not the types.
    if (fAll == null)
        throw (Exception)((IFn)ExInfoVar.getRawRoot()).invoke("No such combination type", RT.mapUniqueKeys(CardsKey, cards, TypeNameKey, typeName));
    // fAll must accept the cards as its only argument; its result is returned as is.
    return ((IFn)fAll).invoke(cards);
}

public override bool HasArity(int x)
{
if(x == 3)
return true;

return false;
}
}

/// <summary>
/// Predicate over one [item count] entry: true when count is no more than freq2's count for that
/// item, with an item missing from freq2 counting as 0.
/// </summary>
public sealed class FrequencyAtMost : AFunction, Function<bool,object>
{
internal static readonly Var NthVar;
/// <summary>
/// Frequency map of the other collection, set before invoke; RT.get on a null map returns the
/// default, so an unset map makes every lookup 0.
/// </summary>
internal object freq2;

static FrequencyAtMost()
{
    NthVar = RT.var(@"clojure.core", @"nth");
}

public FrequencyAtMost() {}


public bool invokeTyped(Object p__27927)
{
    // nth with a null default, so an entry shorter than two elements yields null instead of
    // throwing.
    object k = (object)((IFn)(NthVar.getRawRoot())).invoke(p__27927, (object)0L, null);
    object v = (object)((IFn)(NthVar.getRawRoot())).invoke(p__27927, (object)1L, null);
    // Example: with freq2 {3 2}, entry [3 1] gives 1 <= 2, true; entry [5 1] gives 1 <= 0, false.
    return clojure.lang.Numbers.lte(
      v,
      RT.get(freq2, k, (object)0L));
}

public override Object invoke(Object p__27927)
{
    // Maps the bool onto Magic's shared True and False objects instead of boxing a new value.
    return invokeTyped(p__27927) ? (object)Magic.Constants.True : (object)Magic.Constants.False;
}

public override bool HasArity(int x)
{
if(x == 1)
return true;

return false;
}
}

public partial class FrequencySubset : AFunction, Function<bool,object,object>
{
internal static readonly Keyword KeyStartLine;
internal static readonly Keyword KeySourceSpan;
internal static readonly Keyword KeyEndColumn;
internal static readonly Keyword KeyColumn;
internal static readonly Keyword KeyLine;
internal static readonly Keyword KeyEndLine;
internal static readonly Keyword KeyStartColumn;
internal static readonly Var EveryVar;
internal static readonly Var NthVar;
internal static readonly Var FrequenciesVar;

static FrequencySubset()
{
    KeyStartLine = Keyword.intern(null, "start-line");
    KeySourceSpan = Keyword.intern(null, "source-span");
    KeyEndColumn = Keyword.intern(null, "end-column");
    KeyColumn = Keyword.intern(null, "column");
    KeyLine = Keyword.intern(null, "line");
    KeyEndLine = Keyword.intern(null, "end-line");
    KeyStartColumn = Keyword.intern(null, "start-column");
    EveryVar = RT.var(@"clojure.core", @"every?");
    NthVar = RT.var(@"clojure.core", @"nth");
    FrequenciesVar = RT.var(@"clojure.core", @"frequencies");
}

public FrequencySubset() {}


/// <summary>
/// Converts invokeTyped's bool into the shared True or False constant, so callers get a Clojure
/// boolean.
/// </summary>
public override Object invoke(Object coll1, Object coll2)
{
    return invokeTyped(coll1, coll2) ? (object)Magic.Constants.True : (object)Magic.Constants.False;
}

public override bool HasArity(int x)
{
if(x == 2)
return true;

return false;
}
}

/// <summary>
/// Turns one [item count] entry into count copies of item by calling repeat with the count first.
/// </summary>
public sealed class RepeatByCount : AFunction
{
internal static readonly Var RepeatVar;
internal static readonly Var NthVar;

static RepeatByCount()
{
    RepeatVar = RT.var(@"clojure.core", @"repeat");
    NthVar = RT.var(@"clojure.core", @"nth");
}

public RepeatByCount() {}


public override Object invoke(Object p__27957)
{
    object k = (object)((IFn)(NthVar.getRawRoot())).invoke(p__27957, (object)0L, null);
    object v = (object)((IFn)(NthVar.getRawRoot())).invoke(p__27957, (object)1L, null);
    // Example: [7 2] gives (7 7). A zero or negative count gives an empty sequence, which is how
    // ExpandFrequencies drops items that coll2 holds at least as often as coll1.
    return ((IFn)(RepeatVar.getRawRoot())).invoke(
      v,
      k);
}

public override bool HasArity(int x)
{
if(x == 1)
return true;

return false;
}
}

/// <summary>
/// Maps one [item count] entry from coll1's frequencies to the item paired with what is left after
/// subtracting freq2's count for it.
/// </summary>
public sealed class RemainingFrequency : AFunction
{
internal static readonly Var MinusVar;
internal static readonly Var NthVar;
/// <summary>
/// Frequencies of the second collection, set by ExpandFrequencies before the mapping runs; an item
/// absent here subtracts 0.
/// </summary>
internal object freq2;

static RemainingFrequency()
{
    MinusVar = RT.var(@"clojure.core", @"-");
    NthVar = RT.var(@"clojure.core", @"nth");
}

public RemainingFrequency() {}


public APersistentVector invokeTyped(Object p__27962)
{
    object k = (object)((IFn)(NthVar.getRawRoot())).invoke(p__27962, (object)0L, null);
    object v = (object)((IFn)(NthVar.getRawRoot())).invoke(p__27962, (object)1L, null);
    // Example: with freq2 {3 1}, [3 2] becomes [3 1] and [5 1] stays [5 1]; with freq2 {3 4}, [3
    // 1] becomes [3 -3], which RepeatByCount turns into nothing.
    return (APersistentVector)RT.vector(
          k,
          ((IFn)(MinusVar.getRawRoot())).invoke(v, RT.get(freq2, k, (object)0L)));
}

public override Object invoke(Object p__27962)
{
    return invokeTyped(p__27962);
}

public override bool HasArity(int x)
{
if(x == 1)
return true;

return false;
}
}

public sealed class ExpandFrequencies : AFunction
{
internal static readonly Keyword KeyStartLine;
internal static readonly Keyword KeySourceSpan;
internal static readonly Keyword KeyEndColumn;
internal static readonly Keyword KeyColumn;
internal static readonly Keyword KeyLine;
internal static readonly Keyword KeyEndLine;
internal static readonly Keyword KeyStartColumn;
internal static readonly Var MapcatVar;
internal static readonly Var MinusVar;
internal static readonly Var RepeatVar;
internal static readonly Var NthVar;
internal static readonly Var FrequenciesVar;
internal static readonly Var MapVar;

static ExpandFrequencies()
{
    KeyStartLine = Keyword.intern(null, "start-line");
    KeySourceSpan = Keyword.intern(null, "source-span");
    KeyEndColumn = Keyword.intern(null, "end-column");
    KeyColumn = Keyword.intern(null, "column");
    KeyLine = Keyword.intern(null, "line");
    KeyEndLine = Keyword.intern(null, "end-line");
    KeyStartColumn = Keyword.intern(null, "start-column");
    MapcatVar = RT.var(@"clojure.core", @"mapcat");
    MinusVar = RT.var(@"clojure.core", @"-");
    RepeatVar = RT.var(@"clojure.core", @"repeat");
    NthVar = RT.var(@"clojure.core", @"nth");
    FrequenciesVar = RT.var(@"clojure.core", @"frequencies");
    MapVar = RT.var(@"clojure.core", @"map");
}

public ExpandFrequencies() {}

/// <summary>
/// What coll1 holds beyond coll2, each item as often as it is left over.
/// </summary>
public override Object invoke(Object coll1, Object coll2)
{
    // One RemainingFrequency per call carries coll2's frequencies into the mapping step.
    RemainingFrequency remaining = new RemainingFrequency();
    // coll2's frequencies are computed once and shared by every entry visited; a nil coll2 gives
    // an empty map, so nothing is subtracted.
    remaining.freq2 = ((IFn)FrequenciesVar.getRawRoot()).invoke(coll2);
    // Walks coll1's frequency map, not coll1 itself, so output order follows that map's iteration
    // order, items found only in coll2 never appear, and the result is lazy. Example: coll1 [3 3
    // 5] and coll2 [3 9] give {3 2, 5 1} and {3 1, 9 1}, then [3 1] and [5 1], so one 3 and one 5.
    return ((IFn)MapcatVar.getRawRoot()).invoke(new RepeatByCount(), ((IFn)MapVar.getRawRoot()).invoke(remaining, ((IFn)FrequenciesVar.getRawRoot()).invoke(coll1)));
}

public override bool HasArity(int x)
{
if(x == 2)
return true;

return false;
}
}
