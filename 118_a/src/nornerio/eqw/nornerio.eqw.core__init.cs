/*
 * Registers functions of the nornerio.eqw.core namespace as Clojure vars, each with its metadata,
 * to work out raise multipliers between one boss position and the other player positions.
 * effective-mul reads one position's chosen multiplier from a choices map and falls back to a
 * default when the value is missing or not positive. calc-raise-muls is a multimethod dispatched
 * on a mul-mode keyword: :default yields nil, and :per-pair builds a map from [boss pos] vectors
 * to the product of the two effective multipliers. The pairs are produced lazily by a seq function
 * that walks (range players-num), skips the boss and recurses through itself. A parallel set of
 * types tags each pair with one shared global value instead. core_expr_118 and core_expr_119 cast
 * the var root to MultiFn, so core_expr_117 must run before them.
 */
using System;
using Magic;
using clojure.lang;
namespace nornerio.eqw{  
public static class core_expr_113{
 public static void eval() {
      var fn = 
          RT.var("nornerio.eqw.core","open-raise-window")
          ;
        // The var root is bound to a fresh instance, replacing any earlier root; the arglists
        // metadata below declares a single map argument destructured by the keys raise-config,
        // players-num and boss.
        var impl = new RaiseConfigKeys();
        fn.bindRoot(impl);
      fn.setMeta((IPersistentMap)RT.mapUniqueKeys(
          Keyword.intern(null,"arglists"), PersistentList.create(new System.Collections.Generic.List<Object>{RT.vector(RT.mapUniqueKeys(Keyword.intern(null,"keys"), RT.vector(Symbol.intern(null,"raise-config"), Symbol.intern(null,"players-num"), Symbol.intern(null,"boss"))))}),
          Keyword.intern(null,"doc"), "初始化加注窗口状态。返回 raise 相关的 state 字段 map，无配置时返回 nil。\n   dealer-first/sequential 模式下仅庄家可加注，闲家需等庄家选择后才加入。",
          Keyword.intern(null,"source-span"), RT.mapUniqueKeys(Keyword.intern(null,"start-line"), 1800, Keyword.intern(null,"start-column"), 2, Keyword.intern(null,"end-line"), 1808, Keyword.intern(null,"end-column"), 49),
          Keyword.intern(null,"column"), 2,
          Keyword.intern(null,"line"), 1800,
          Keyword.intern(null,"file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/core.cljc"))
      ;
 }
}
public static class core_expr_114{
 public static void eval() {
      }
}
}  

public class EffectiveMulFn : AFunction {
/// <summary>
/// Looked up through getRawRoot on every call rather than captured once, so a later rebinding of
/// the var's root takes effect here too.
/// </summary>
static Var SomePredicateVar = RT.var("clojure.core","some?");
public EffectiveMulFn(){}
static public Object invokeStatic(Object raiseChoices,Object pos) {
return invokeStatic(raiseChoices,pos,1L);
}
public  override object invoke(object raiseChoices,object pos) {
return invokeStatic(raiseChoices,pos);
}
/// <summary>
/// Worked example with raiseChoices {0 2, 1 0}: pos 0 gives 2; pos 1 gives 0, which is not
/// positive, so the result is defaultMul; pos 2 is absent, RT.get gives null, and the result is
/// defaultMul as well.
/// </summary>
public static Object invokeStatic(Object raiseChoices,Object pos,Object defaultMul) {
// RT.get returns null for a missing key or a null map, which the some? test below treats as no
// choice.
object mul = RT.get(raiseChoices, pos);
object present;
bool isSome;
present = ((IFn)SomePredicateVar.getRawRoot()).invoke(mul);
// Converts the result of some? into a C# bool with Clojure truthiness: a boxed bool is used as is,
// and any other value counts as true when it is non-null.
isSome=((present is bool) ? ((bool) present) : (present != null));
// Numbers.isPos is evaluated only when mul is non-nil, so a nil value never reaches the numeric
// test; a non-nil mul must be numeric for that test to work.
return (object)((isSome ? Numbers.isPos(mul) : isSome) ? mul : defaultMul);
}
public  override object invoke(object raiseChoices,object pos,object defaultMul) {
return invokeStatic(raiseChoices,pos,defaultMul);
}
public override bool HasArity(int arity) {
switch(arity) {
case 2:
case 3:
return true;
default:
return false;
}
}
}

namespace nornerio.eqw{  
public static class core_expr_115{
 public static void eval() {
      var fn = 
          RT.var("nornerio.eqw.core","effective-mul")
          ;
        var impl = new EffectiveMulFn();
        fn.bindRoot(impl);
      fn.setMeta((IPersistentMap)RT.mapUniqueKeys(
          Keyword.intern(null,"private"), Magic.Constants.True,
          Keyword.intern(null,"arglists"), PersistentList.create(new System.Collections.Generic.List<Object>{RT.vector(Symbol.intern(null,"raise-choices"), Symbol.intern(null,"pos")), RT.vector(Symbol.intern(null,"raise-choices"), Symbol.intern(null,"pos"), Symbol.intern(null,"default"))}),
          Keyword.intern(null,"doc"), "取玩家的生效倍数。0（不加倍）和 nil（未选择）均视为 default（默认 1）。",
          Keyword.intern(null,"source-span"), RT.mapUniqueKeys(Keyword.intern(null,"start-line"), 1823, Keyword.intern(null,"start-column"), 2, Keyword.intern(null,"end-line"), 1829, Keyword.intern(null,"end-column"), 48),
          Keyword.intern(null,"column"), 2,
          Keyword.intern(null,"line"), 1823,
          Keyword.intern(null,"file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/core.cljc"))
      ;
 }
}
public static class core_expr_116{
 public static void eval() {
      }
}
}  

/// <summary>
/// Dispatch function for calc-raise-muls: the dispatch value is the mul-mode argument itself, and
/// the choices, boss and player count are ignored when picking a method.
/// </summary>
public class MulModeDispatch : AFunction {
public MulModeDispatch(){}
static public Object invokeStatic(Object mulMode,Object raiseChoices,Object _boss,Object playersNum) {
return mulMode;
}
public  override object invoke(object mulMode,object raiseChoices,object _boss,object playersNum) {
return invokeStatic(mulMode,raiseChoices,_boss,playersNum);
}
public override bool HasArity(int arity) {
switch(arity) {
case 4:
return true;
default:
return false;
}
}
}

namespace nornerio.eqw{  
public static class core_expr_117{
 public static void eval() {
      var fn = 
          RT.var("nornerio.eqw.core","calc-raise-muls")
          ;
      fn.setMeta((IPersistentMap)RT.mapUniqueKeys(
          Keyword.intern(null,"doc"), "按 mul-mode 计算各庄闲对的原始倍数。\n   返回 {[boss pos] N}。分发值为 mul-mode 关键字。",
          Keyword.intern(null,"file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/core.cljc"))
      ;
      // Checks whether the var already holds a MultiFn, so that evaluating this again keeps the
      // methods already registered on it instead of discarding them.
      Var existing = fn;
bool hasRoot = existing.hasRoot();
object current;
if(hasRoot) {
    current = existing.deref();
} else {
    current = null;
}
// A new MultiFn is created only when the var has no root or its root is not a MultiFn.
if(!(current is MultiFn)) {
var multi = RT.var("nornerio.eqw.core","calc-raise-muls");
IFn dispatch = (IFn)((IObj)new MulModeDispatch()).withMeta((IPersistentMap)RT.mapUniqueKeys(
    Keyword.intern(null,"line"), 1853,
    Keyword.intern(null,"column"), 4,
    Keyword.intern(null,"source-span"), RT.mapUniqueKeys(Keyword.intern(null,"start-line"), 1853, Keyword.intern(null,"start-column"), 4, Keyword.intern(null,"end-line"), 1853, Keyword.intern(null,"end-column"), 61)));
// Uses :default as the fallback dispatch value and the global hierarchy for isa? matching, so a
// mul-mode with no method of its own goes to the :default method.
multi.bindRoot(new MultiFn("calc-raise-muls", dispatch, Keyword.intern(null,"default"), (IRef)RT.var("clojure.core","global-hierarchy")))
;
multi.setMeta((IPersistentMap)RT.mapUniqueKeys(
    Keyword.intern(null,"doc"), "按 mul-mode 计算各庄闲对的原始倍数。\n   返回 {[boss pos] N}。分发值为 mul-mode 关键字。",
    Keyword.intern(null,"file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/core.cljc"))
;
}
 }
}
}  

/// <summary>
/// Method for the :default dispatch value: any mul-mode without its own method, including nil,
/// gives null here rather than raising a missing-method error.
/// </summary>
public class NullMulDefault : AFunction {
public NullMulDefault(){}
static public Object invokeStatic(Object mulMode,Object raiseChoices,Object boss,Object playersNum) {
return null;
}
public  override object invoke(object mulMode,object raiseChoices,object boss,object playersNum) {
return invokeStatic(mulMode,raiseChoices,boss,playersNum);
}
public override bool HasArity(int arity) {
switch(arity) {
case 4:
return true;
default:
return false;
}
}
}

namespace nornerio.eqw{  
public static class core_expr_118{
 public static void eval() {
      ((MultiFn)RT.var("nornerio.eqw.core","calc-raise-muls").getRawRoot()).addMethod(Keyword.intern(null,"default"), new NullMulDefault())
      ;
 }
}
}  

/// <summary>
/// Body of one lazy step of the per-pair seq: it realises the next batch of [[boss pos] product]
/// entries and defers the rest through Iterator.
/// </summary>
public class BossPairsBody : AFunction {
static Var ChunkRestVar = RT.var("clojure.core","chunk-rest");
static Var ChunkFirstVar = RT.var("clojure.core","chunk-first");
static Var FirstVar = RT.var("clojure.core","first");
static Var ChunkVar = RT.var("clojure.core","chunk");
static Var RestVar = RT.var("clojure.core","rest");
static Var ChunkedSeqPredVar = RT.var("clojure.core","chunked-seq?");
static Var ChunkAppendVar = RT.var("clojure.core","chunk-append");
static Var IntVar = RT.var("clojure.core","int");
static Var UncheckedIncVar = RT.var("clojure.core","unchecked-inc");
static Var ChunkConsVar = RT.var("clojure.core","chunk-cons");
static Var SeqVar = RT.var("clojure.core","seq");
static Var EffectiveMulVar = RT.var("nornerio.eqw.core","effective-mul");
static Var CountVar = RT.var("clojure.core","count");
static Var NotEqualVar = RT.var("clojure.core","not=");
static Var MultiplyVar = RT.var("clojure.core","*");
static Var ConsVar = RT.var("clojure.core","cons");
static Var ChunkBufferVar = RT.var("clojure.core","chunk-buffer");
static Var LessThanVar = RT.var("clojure.core","<");
/// <summary>
/// The input seq of positions not yet consumed at this step.
/// </summary>
internal object Remaining;
internal object boss;
internal object RaiseState;
/// <summary>
/// The BossPairsSeq that created this body; calling it on the rest gives the next LazySeq with the
/// same boss and choices.
/// </summary>
internal object Iterator;
public BossPairsBody(){}
private object Pair(object pos) {
// Product of the boss's and pos's effective multipliers, each defaulting to 1; with choices {0 2,
// 1 3} and boss 0, pos 1 gives [[0 1] 6].
return RT.vector(RT.vector(boss, pos), ((IFn)MultiplyVar.getRawRoot()).invoke(((IFn)EffectiveMulVar.getRawRoot()).invoke(RaiseState, boss), ((IFn)EffectiveMulVar.getRawRoot()).invoke(RaiseState, pos)));
}
public  override object invoke() {
object remaining = Remaining;
// Loops only over single, unchunked elements equal to boss; every other path returns, so a boss
// element is skipped without growing the stack.
while(true) {
ISeq current = (ISeq)((IFn)SeqVar.getRawRoot()).invoke(remaining);
if(current == null) {
return null;
}
// A chunked input such as a small range is handled one whole chunk at a time: every non-boss
// element in the chunk is added to a buffer of the chunk's size, and the rest of the input stays
// lazy behind chunk-cons.
if(RT.booleanCast(((IFn)ChunkedSeqPredVar.getRawRoot()).invoke(current))) {
IChunk chunk = (IChunk)((IFn)ChunkFirstVar.getRawRoot()).invoke(current);
int size = RT.count(chunk);
ChunkBuffer buffer = (ChunkBuffer)((IFn)ChunkBufferVar.getRawRoot()).invoke(size);
for(int i = 0; i < size; i++) {
object pos = ((Indexed)chunk).nth(i);
if(RT.booleanCast(((IFn)NotEqualVar.getRawRoot()).invoke(pos, boss))) {
((IFn)ChunkAppendVar.getRawRoot()).invoke(buffer, Pair(pos));
}
}
// The filtered chunk may be empty if it held only the boss; chunk-cons still links it to the
// lazily computed rest.
return ((IFn)ChunkConsVar.getRawRoot()).invoke(((IFn)ChunkVar.getRawRoot()).invoke(buffer), ((IFn)Iterator).invoke(((IFn)ChunkRestVar.getRawRoot()).invoke(current)));
}
object first = ((IFn)FirstVar.getRawRoot()).invoke(current);
if(RT.booleanCast(((IFn)NotEqualVar.getRawRoot()).invoke(first, boss))) {
// Returns as soon as one non-boss element is found, wrapping the remainder in a new lazy step.
return ((IFn)ConsVar.getRawRoot()).invoke(Pair(first), ((IFn)Iterator).invoke(((IFn)RestVar.getRawRoot()).invoke(current)));
}
remaining = ((IFn)RestVar.getRawRoot()).invoke(current);
}
}
public override bool HasArity(int arity) {
switch(arity) {
case 0:
return true;
default:
return false;
}
}
}

public class BossPairsSeq : AFunction, Magic.Function<LazySeq, object> {
static Var ChunkRestVar = RT.var("clojure.core","chunk-rest");
static Var ChunkFirstVar = RT.var("clojure.core","chunk-first");
static Var FirstVar = RT.var("clojure.core","first");
static Var ChunkVar = RT.var("clojure.core","chunk");
static Var RestVar = RT.var("clojure.core","rest");
static Var ChunkedSeqPredVar = RT.var("clojure.core","chunked-seq?");
static Var ChunkAppendVar = RT.var("clojure.core","chunk-append");
static Var IntVar = RT.var("clojure.core","int");
static Var UncheckedIncVar = RT.var("clojure.core","unchecked-inc");
static Var ChunkConsVar = RT.var("clojure.core","chunk-cons");
static Var SeqVar = RT.var("clojure.core","seq");
static Var EffectiveMulVar = RT.var("nornerio.eqw.core","effective-mul");
static Var CountVar = RT.var("clojure.core","count");
static Var NotEqualVar = RT.var("clojure.core","not=");
static Var MultiplyVar = RT.var("clojure.core","*");
static Var ConsVar = RT.var("clojure.core","cons");
static Var ChunkBufferVar = RT.var("clojure.core","chunk-buffer");
static Var LessThanVar = RT.var("clojure.core","<");
internal object boss;
internal object RaiseState;
public BossPairsSeq(){}
/// <summary>
/// Each call makes a new body carrying the same boss and choices, so every step of the seq is
/// deferred until it is realised.
/// </summary>
public LazySeq invokeTyped(object remaining) {
BossPairsBody body = new BossPairsBody();
body.Remaining = remaining;
body.boss = boss;
body.RaiseState = RaiseState;
body.Iterator = this;
return new LazySeq(body);
}
public  override object invoke(object remaining) {
return invokeTyped(remaining);
}
public override bool HasArity(int arity) {
switch(arity) {
case 1:
return true;
default:
return false;
}
}
}

public class PerPairMulsFn : AFunction {
static Var ChunkRestVar = RT.var("clojure.core","chunk-rest");
static Var IntoVar = RT.var("clojure.core","into");
static Var ChunkFirstVar = RT.var("clojure.core","chunk-first");
static Var FirstVar = RT.var("clojure.core","first");
static Var ChunkVar = RT.var("clojure.core","chunk");
static Var RestVar = RT.var("clojure.core","rest");
static Var ChunkedSeqPredVar = RT.var("clojure.core","chunked-seq?");
static Var ChunkAppendVar = RT.var("clojure.core","chunk-append");
static Var IntVar = RT.var("clojure.core","int");
static Var UncheckedIncVar = RT.var("clojure.core","unchecked-inc");
static Var ChunkConsVar = RT.var("clojure.core","chunk-cons");
static Var SeqVar = RT.var("clojure.core","seq");
static Var EffectiveMulVar = RT.var("nornerio.eqw.core","effective-mul");
static Var CountVar = RT.var("clojure.core","count");
static Var RangeVar = RT.var("clojure.core","range");
static Var NotEqualVar = RT.var("clojure.core","not=");
static Var MultiplyVar = RT.var("clojure.core","*");
static Var ConsVar = RT.var("clojure.core","cons");
static Var ChunkBufferVar = RT.var("clojure.core","chunk-buffer");
static Var LessThanVar = RT.var("clojure.core","<");
public PerPairMulsFn(){}
/// <summary>
/// Worked example with playersNum 3, boss 0 and choices {0 2, 1 3}: (range 3) gives 0, 1, 2; 0 is
/// skipped as the boss; 1 gives [[0 1] 6] and 2 gives [[0 2] 2], since a missing choice counts as
/// 1; into then yields {[0 1] 6, [0 2] 2}.
/// </summary>
static public Object invokeStatic(Object mulMode,Object raiseChoices,Object boss,Object playersNum) {
IFn into = (IFn)IntoVar.getRawRoot();
BossPairsSeq pairs = new BossPairsSeq();
pairs.boss = boss;
pairs.RaiseState = raiseChoices;
// into realises the whole lazy seq into an empty array map, and a later pair with the same key
// would overwrite an earlier one; mulMode is not used by this method, and playersNum 0 gives an
// empty map.
return into.invoke(PersistentArrayMap.EMPTY, pairs.invoke(((IFn)RangeVar.getRawRoot()).invoke(playersNum)))
;
}
public  override object invoke(object mulMode,object raiseChoices,object boss,object playersNum) {
return invokeStatic(mulMode,raiseChoices,boss,playersNum);
}
public override bool HasArity(int arity) {
switch(arity) {
case 4:
return true;
default:
return false;
}
}
}

namespace nornerio.eqw{  
public static class core_expr_119{
 public static void eval() {
      ((MultiFn)RT.var("nornerio.eqw.core","calc-raise-muls").getRawRoot()).addMethod(Keyword.intern(null,"per-pair"), new PerPairMulsFn())
      ;
 }
}
}  

/// <summary>
/// Fixes the choices map as RaiseState, so calling it with a single pos returns effective-mul with
/// the default multiplier of 1.
/// </summary>
public class EffectiveMulBound : AFunction {
static Var EffectiveMulVar = RT.var("nornerio.eqw.core","effective-mul");
internal object RaiseState;
public EffectiveMulBound(){}
public  override object invoke(object pos) {
return ((IFn)EffectiveMulVar.getRawRoot()).invoke(RaiseState, pos);
}
public override bool HasArity(int arity) {
switch(arity) {
case 1:
return true;
default:
return false;
}
}
}

public class GlobalPairsBody : AFunction {
static Var ChunkRestVar = RT.var("clojure.core","chunk-rest");
static Var ChunkFirstVar = RT.var("clojure.core","chunk-first");
static Var FirstVar = RT.var("clojure.core","first");
static Var ChunkVar = RT.var("clojure.core","chunk");
static Var RestVar = RT.var("clojure.core","rest");
static Var ChunkedSeqPredVar = RT.var("clojure.core","chunked-seq?");
static Var ChunkAppendVar = RT.var("clojure.core","chunk-append");
static Var IntVar = RT.var("clojure.core","int");
static Var UncheckedIncVar = RT.var("clojure.core","unchecked-inc");
static Var ChunkConsVar = RT.var("clojure.core","chunk-cons");
static Var SeqVar = RT.var("clojure.core","seq");
static Var CountVar = RT.var("clojure.core","count");
static Var NotEqualVar = RT.var("clojure.core","not=");
static Var ConsVar = RT.var("clojure.core","cons");
static Var ChunkBufferVar = RT.var("clojure.core","chunk-buffer");
static Var LessThanVar = RT.var("clojure.core","<");
internal object Remaining;
internal object boss;
internal object @global;
internal object Iterator;
public GlobalPairsBody(){}
private object Pair(object pos) {
// With boss 1, positions 0 to 2 and @global 4, this step yields [[1 0] 4] and [[1 2] 4].
return RT.vector(RT.vector(boss, pos), @global);
}
public  override object invoke() {
object remaining = Remaining;
while(true) {
ISeq current = (ISeq)((IFn)SeqVar.getRawRoot()).invoke(remaining);
if(current == null) {
return null;
}
if(RT.booleanCast(((IFn)ChunkedSeqPredVar.getRawRoot()).invoke(current))) {
IChunk chunk = (IChunk)((IFn)ChunkFirstVar.getRawRoot()).invoke(current);
int size = RT.count(chunk);
ChunkBuffer buffer = (ChunkBuffer)((IFn)ChunkBufferVar.getRawRoot()).invoke(size);
for(int i = 0; i < size; i++) {
object pos = ((Indexed)chunk).nth(i);
if(RT.booleanCast(((IFn)NotEqualVar.getRawRoot()).invoke(pos, boss))) {
((IFn)ChunkAppendVar.getRawRoot()).invoke(buffer, Pair(pos));
}
}
return ((IFn)ChunkConsVar.getRawRoot()).invoke(((IFn)ChunkVar.getRawRoot()).invoke(buffer), ((IFn)Iterator).invoke(((IFn)ChunkRestVar.getRawRoot()).invoke(current)));
}
object first = ((IFn)FirstVar.getRawRoot()).invoke(current);
if(RT.booleanCast(((IFn)NotEqualVar.getRawRoot()).invoke(first, boss))) {
return ((IFn)ConsVar.getRawRoot()).invoke(Pair(first), ((IFn)Iterator).invoke(((IFn)RestVar.getRawRoot()).invoke(current)));
}
remaining = ((IFn)RestVar.getRawRoot()).invoke(current);
}
}
public override bool HasArity(int arity) {
switch(arity) {
case 0:
return true;
default:
return false;
}
}
}

public class GlobalPairsSeq : AFunction, Magic.Function<LazySeq, object> {
static Var ChunkRestVar = RT.var("clojure.core","chunk-rest");
static Var ChunkFirstVar = RT.var("clojure.core","chunk-first");
static Var FirstVar = RT.var("clojure.core","first");
static Var ChunkVar = RT.var("clojure.core","chunk");
static Var RestVar = RT.var("clojure.core","rest");
static Var ChunkedSeqPredVar = RT.var("clojure.core","chunked-seq?");
static Var ChunkAppendVar = RT.var("clojure.core","chunk-append");
static Var IntVar = RT.var("clojure.core","int");
static Var UncheckedIncVar = RT.var("clojure.core","unchecked-inc");
static Var ChunkConsVar = RT.var("clojure.core","chunk-cons");
static Var SeqVar = RT.var("clojure.core","seq");
static Var CountVar = RT.var("clojure.core","count");
static Var NotEqualVar = RT.var("clojure.core","not=");
static Var ConsVar = RT.var("clojure.core","cons");
static Var ChunkBufferVar = RT.var("clojure.core","chunk-buffer");
static Var LessThanVar = RT.var("clojure.core","<");
internal object boss;
internal object @global;
public GlobalPairsSeq(){}
public LazySeq invokeTyped(object remaining) {
GlobalPairsBody body = new GlobalPairsBody();
body.Remaining = remaining;
body.boss = boss;
body.@global = @global;
body.Iterator = this;
return new LazySeq(body);
}
public  override object invoke(object remaining) {
return invokeTyped(remaining);
}
public override bool HasArity(int arity) {
switch(arity) {
case 1:
return true;
default:
return false;
}
}
}
