/*
 * Sets up the Clojure namespace norsavel.poker-utils.gen and binds its functions as var roots: a
 * try-catch wrapper, >=-distinct, comb, connected? and first-connected. GeneratorLoader.Initialize
 * runs the steps in a fixed order, and the namespace step must run first: it switches *ns*, refers
 * clojure.core, requires the string and card libraries and records the namespace in *loaded-libs*.
 * Classes such as Combinations are bound to vars, while helper classes such as PrependFirst are
 * closures that hold captured values in instance fields. Some helpers look up other vars (comb,
 * connected?) at call time, so those vars must be bound before the functions using them are
 * called.
 */
#pragma warning disable 109
using clojure.lang;

public static class GeneratorLoader{
/// <summary>
/// Order matters here: the namespace has to exist and be current before the later steps intern vars
/// in it. connected? is bound before first-connected, which calls it through its var.
/// </summary>
public static void Initialize(){
nornerio.gd_expr_0.Register();
norsavel.poker_utils.gen_expr_0.Register();
norsavel.poker_utils.gen_expr_1.Register();
norsavel.poker_utils.gen_expr_2.Register();
norsavel.poker_utils.gen_expr_3.Register();
norsavel.poker_utils.gen_expr_4.Register();
norsavel.poker_utils.gen_expr_5.Register();
norsavel.poker_utils.gen_expr_6.Register();
norsavel.poker_utils.gen_expr_7.Register();
// From here the steps run through eval rather than Register, after the vars above are bound.
norsavel.poker_utils.gen_expr_8.eval();
norsavel.poker_utils.gen_expr_9.eval();
norsavel.poker_utils.gen_expr_10.eval();
norsavel.poker_utils.gen_expr_11.eval();
norsavel.poker_utils.gen_expr_12.eval();
norsavel.poker_utils.gen_expr_13.eval();
norsavel.poker_utils.gen_expr_14.eval();
norsavel.poker_utils.gen_expr_15.eval();
norsavel.poker_utils.gen_expr_16.eval();
norsavel.poker_utils.gen_expr_17.eval();
norsavel.poker_utils.gen_expr_18.eval();
norsavel.poker_utils.gen_expr_19.eval();
norsavel.poker_utils.gen_expr_20.eval();
norsavel.poker_utils.gen_expr_21.eval();
norsavel.poker_utils.gen_expr_22.eval();
norsavel.poker_utils.gen_expr_23.eval();
norsavel.poker_utils.gen_expr_24.eval();
norsavel.poker_utils.gen_expr_25.eval();
norsavel.poker_utils.gen_expr_26.eval();
norsavel.poker_utils.gen_expr_27.eval();
norsavel.poker_utils.gen_expr_28.eval();
norsavel.poker_utils.gen_expr_29.eval();
norsavel.poker_utils.gen_expr_30.eval();
}
}
/// <summary>
/// A zero-argument function that gives the current namespace its refers and requires; gd_expr_0
/// calls it right after in-ns.
/// </summary>
public class NamespaceImporter:AFunction{
static NamespaceImporter(){
// Vars are resolved once per type, but their roots are read on each call, so a rebinding of refer
// or require is still seen.
ReferVar = RT.var("clojure.core", "refer");
RequireVar = RT.var("clojure.core", "require");
}
public NamespaceImporter()
{
}
internal static Var ReferVar;
internal static Var RequireVar;
public override object invoke(){
// The empty binding frame is pushed and always popped in the finally block, so any thread-local
// bindings that refer or require set up are dropped when the call returns, even if require throws.
Var.pushThreadBindings(((Associative)PersistentArrayMap.EMPTY));
try{
((IFn)ReferVar.getRawRoot()).invoke(Symbol.intern(null, "clojure.core"));
// require loads clojure.string and norsavel.poker-utils.card if needed and aliases them as str and
// card within the current namespace, so it depends on in-ns having run first. The value require
// returns is passed back to the caller.
return ((IFn)RequireVar.getRawRoot()).invoke((clojure.lang.IPersistentVector)RT.vector(new object[]{Symbol.intern(null, "clojure.string"), Keyword.intern(null, "as"), Symbol.intern(null, "str")}), (clojure.lang.IPersistentVector)RT.vector(new object[]{Symbol.intern(null, "norsavel.poker-utils.card"), Keyword.intern(null, "as"), Symbol.intern(null, "card")}));
}finally
{
Var.popThreadBindings();
}
}
/// <summary>
/// Only the zero-argument call is supported; any other arity reports false.
/// </summary>
public override bool HasArity(int arity){
if(arity!=0)
{
return false;
}
return true;
}
}
/// <summary>
/// Run inside a transaction. It adds the namespace symbol to the *loaded-libs* ref, which tells
/// require that this library is already loaded.
/// </summary>
public class LoadedLibsRegistrar:AFunction{
static LoadedLibsRegistrar(){
CommuteVar = RT.var("clojure.core", "commute");
ConjVar = RT.var("clojure.core", "conj");
DerefVar = RT.var("clojure.core", "deref");
}
public LoadedLibsRegistrar()
{
}
internal static Var CommuteVar;
internal static Var ConjVar;
internal static Var DerefVar;
public override object invoke(){
// commute needs a running transaction, which is why gd_expr_0 calls this through
// LockingTransaction.runInTransaction. conj onto the set is idempotent, so running it twice adds
// nothing.
return ((IFn)CommuteVar.getRawRoot()).invoke(((IFn)DerefVar.getRawRoot()).invoke(RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), Symbol.intern(null, "norsavel.poker-utils.gen"));
}
public override bool HasArity(int arity){
if(arity!=0)
{
return false;
}
return true;
}
}
namespace nornerio{
public static class gd_expr_0{
/// <summary>
/// in-ns creates norsavel.poker-utils.gen if it is missing and makes it the current namespace, so
/// the importer's refer and require act on it.
/// </summary>
public static void Register(){
((IFn)RT.var("clojure.core", "in-ns").getRawRoot()).invoke(Symbol.intern(null, "norsavel.poker-utils.gen"));
((IFn)new NamespaceImporter()).invoke();
if(!Symbol.intern(null, "norsavel.poker-utils.gen").Equals((Symbol.intern(null, "clojure.core"))))
{
LockingTransaction.runInTransaction((IFn)new LoadedLibsRegistrar());
}
}
}
}
/// <summary>
/// Variadic wrapper bound as try-catch. It takes a function plus any number of arguments and
/// reports the outcome as a two-element vector instead of throwing.
/// </summary>
public class SafeApply:RestFn{
static SafeApply(){
ApplyVar = RT.var("clojure.core", "apply");
}
public SafeApply()
{
}
internal static Var ApplyVar;
/// <summary>
/// Returns [result nil] on success and [nil exception] when apply throws any System.Exception. For
/// example, calling it with / and the arguments 1 and 0 yields [nil ex]. A lazy result is returned
/// unrealized, so an exception thrown while it is realized later is not captured here.
/// </summary>
public clojure.lang.APersistentVector invokeTyped(object f, clojure.lang.ISeq args){
try{
return (clojure.lang.APersistentVector)RT.vector(((IFn)ApplyVar.getRawRoot()).invoke(f,args), null);
}catch(System.Exception ex){
return (clojure.lang.APersistentVector)RT.vector(null, ex);
}
}
/// <summary>
/// The rest arguments arrive as a seq, or null when only f was passed. apply then calls f with no
/// arguments.
/// </summary>
public override object doInvoke(object f, object args){
return invokeTyped(f, (clojure.lang.ISeq)args);
}
/// <summary>
/// At least one argument, f, is required; getRequiredArity matches this.
/// </summary>
public override bool HasArity(int arity){
if(arity<1)
{
return false;
}
return true;
}
public override int getRequiredArity(){
return 1;
}
}
namespace norsavel.poker_utils{
public static class gen_expr_0{
public static void Register(){
IObj meta;
// The var root is a copy of the wrapper carrying :rettag metadata, not the bare SafeApply
// instance.
meta = (IObj)(new SafeApply()).withMeta((clojure.lang.IPersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "rettag"), null}));
Var tryCatchVar = clojure.lang.RT.var("norsavel.poker-utils.gen", "try-catch");
tryCatchVar.bindRoot(meta);
// Sets :arglists [f & args] plus source-position metadata on the var.
tryCatchVar.setMeta((clojure.lang.IPersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create(new object[]{(clojure.lang.IPersistentVector)RT.vector(new object[]{Symbol.intern(null, "f"), Symbol.intern(null, "&"), Symbol.intern(null, "args")})}), Keyword.intern(null, "source-span"), (clojure.lang.IPersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "start-line"), 9, Keyword.intern(null, "start-column"), 14, Keyword.intern(null, "end-line"), 9, Keyword.intern(null, "end-column"), 97}), Keyword.intern(null, "column"), 14, Keyword.intern(null, "line"), 9, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/norsavel/poker-utils-master/src/norsavel/poker_utils/gen.cljc"}));
}
}
}
/// <summary>
/// Body of one lazy step of &gt;=-distinct. It walks coll, updating a frequency map, and emits an
/// item at the moment its count reaches exactly n.
/// </summary>
public class LazyCountFilter:AFunction{
static LazyCountFilter(){
EqualVar = RT.var("clojure.core", "=");
NotVar = RT.var("clojure.core", "not");
ConsVar = RT.var("clojure.core", "cons");
PlusVar = RT.var("clojure.core", "+");
FirstVar = RT.var("clojure.core", "first");
RestVar = RT.var("clojure.core", "rest");
MergeWithVar = RT.var("clojure.core", "merge-with");
SeqVar = RT.var("clojure.core", "seq");
}
public LazyCountFilter()
{
}
internal static Var EqualVar;
internal static Var NotVar;
internal static Var ConsVar;
internal static Var PlusVar;
internal static Var FirstVar;
internal static Var RestVar;
internal static Var MergeWithVar;
internal static Var SeqVar;
/// <summary>
/// Remaining input, the counts seen so far, the target count, and the AtLeastNDistinct instance
/// used to build the next lazy step; all are set before the LazySeq realizes this body.
/// </summary>
internal object coll;
internal object freq;
internal object n;
internal object SelfFn;
public override object invoke(){
object t;
// An empty or nil coll ends the sequence, and the unused counts are dropped.
if((object)((ISeq)((IFn)SeqVar.getRawRoot()).invoke(coll))==null)
{
t = null;
}
else
{
object item = ((IFn)FirstVar.getRawRoot()).invoke(coll);
// merge-with + adds 1 to the item's count, or starts it at 1. For example, {a 1} and a give {a 2}.
object newFreq = ((IFn)MergeWithVar.getRawRoot()).invoke(PlusVar.getRawRoot(), freq, (clojure.lang.IPersistentMap)RT.mapUniqueKeys(new object[]{item, 1L}));
// Equality, not >=, so an item is emitted only once, on its nth occurrence, and later occurrences
// never equal n again.
object reached = ((IFn)EqualVar.getRawRoot()).invoke(RT.get(newFreq, item), n);
// Either way the rest is another LazySeq built by SelfFn with the updated counts. Example with n=2
// over (a b a c b a): counts go a1 b1 a2 (emit a) c1 b2 (emit b) a3, so the result is (a b).
t = !((reached is bool) ? (bool)reached : reached != null)?(object)((IFn)SelfFn).invoke(n, newFreq, (ISeq)((IFn)RestVar.getRawRoot()).invoke(coll)):(object)((IFn)ConsVar.getRawRoot()).invoke(item, (object)((IFn)SelfFn).invoke(n, newFreq, (ISeq)((IFn)RestVar.getRawRoot()).invoke(coll)));
}
return t;
}
public override bool HasArity(int arity){
if(arity!=0)
{
return false;
}
return true;
}
}
/// <summary>
/// Bound as &gt;=-distinct. It returns items that occur at least n times, ordered by where their
/// nth occurrence falls; with n=1 each item appears once, at its first occurrence.
/// </summary>
public class AtLeastNDistinct:AFunction, Magic.Function<LazySeq, object, object, object>
{
static AtLeastNDistinct(){
EqualVar = RT.var("clojure.core", "=");
NotVar = RT.var("clojure.core", "not");
ConsVar = RT.var("clojure.core", "cons");
PlusVar = RT.var("clojure.core", "+");
FirstVar = RT.var("clojure.core", "first");
RestVar = RT.var("clojure.core", "rest");
MergeWithVar = RT.var("clojure.core", "merge-with");
SeqVar = RT.var("clojure.core", "seq");
}
public AtLeastNDistinct()
{
}
internal static Var EqualVar;
internal static Var NotVar;
internal static Var ConsVar;
internal static Var PlusVar;
internal static Var FirstVar;
internal static Var RestVar;
internal static Var MergeWithVar;
internal static Var SeqVar;
/// <summary>
/// The two-argument form starts counting from an empty map.
/// </summary>
public override object invoke(object n, object coll){
return ((IFn)this).invoke(n, PersistentArrayMap.EMPTY, coll);
}
/// <summary>
/// Nothing is counted until the result is realized. The three-argument form lets a caller seed
/// counts: with freq {a 1} and n 2, the first a in coll is emitted immediately.
/// </summary>
public override LazySeq invokeTyped(object n, object freq, object coll){
LazyCountFilter body;
body = new LazyCountFilter();
body.coll = coll;
body.freq = freq;
body.n = n;
body.SelfFn = this;
return (new LazySeq(body));
}
public override object invoke(object n, object freq, object coll){
return invokeTyped(n, freq, coll);
}
/// <summary>
/// Accepts only 2 or 3 arguments, matching the two invoke overloads.
/// </summary>
public override bool HasArity(int arity){
if(arity!=2 && arity!=3)
{
return false;
}
return true;
}
}
namespace norsavel.poker_utils{
public static class gen_expr_1{
public static void Register(){
Var v;
v = clojure.lang.RT.var("norsavel.poker-utils.gen", ">=-distinct");
// The var holds a shared instance; each call creates its own LazyCountFilter state, so calls do
// not interfere.
v.bindRoot((object)new AtLeastNDistinct());
v.setMeta((clojure.lang.IPersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create(new object[]{(clojure.lang.IPersistentVector)RT.vector(new object[]{Symbol.intern(null, "n"), Symbol.intern(null, "coll")}), (clojure.lang.IPersistentVector)RT.vector(new object[]{Symbol.intern(null, "n"), Symbol.intern(null, "freq"), Symbol.intern(null, "coll")})}), Keyword.intern(null, "doc"), "返回出现次数超过 n 的元素的序列，按照元素第 n 次出现的顺序进行排序。\n  该函数和 `distinct` 有以下区别：\n  1. 删除出现次数不超过 n 的元素。\n  2. 所有元素根据第 n 次而不是第 1 次出现的次序排序。\n  当 n=1 时，该函数等价于 `distnct`。", Keyword.intern(null, "source-span"), (clojure.lang.IPersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "start-line"), 12, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 27, Keyword.intern(null, "end-column"), 58}), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 12, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/norsavel/poker-utils-master/src/norsavel/poker_utils/gen.cljc"}));
}
}
public static class gen_expr_2{
public static void Register(){
}
}
}
/// <summary>
/// Closure that puts the first element of the captured suffix s in front of each sub-combination
/// passed in.
/// </summary>
public class PrependFirst:AFunction{
static PrependFirst(){
ConsVar = RT.var("clojure.core", "cons");
FirstVar = RT.var("clojure.core", "first");
}
public PrependFirst()
{
}
internal static Var ConsVar;
internal static Var FirstVar;
internal object s;
/// <summary>
/// The result is a cons seq, not a vector; only the n&lt;=0 base case of comb yields a vector.
/// </summary>
public override object invoke(object rest){
return ((IFn)ConsVar.getRawRoot()).invoke(((IFn)FirstVar.getRawRoot()).invoke(s), rest);
}
public override bool HasArity(int arity){
if(arity!=1)
{
return false;
}
return true;
}
}
/// <summary>
/// For one suffix s, produces every combination of size n that starts with (first s), by recursing
/// on (rest s) with n-1.
/// </summary>
public class CombinationMapper:AFunction{
static CombinationMapper(){
ConsVar = RT.var("clojure.core", "cons");
DecVar = RT.var("clojure.core", "dec");
MapVar = RT.var("clojure.core", "map");
FirstVar = RT.var("clojure.core", "first");
RestVar = RT.var("clojure.core", "rest");
}
public CombinationMapper()
{
}
internal static Var ConsVar;
internal static Var DecVar;
internal static Var MapVar;
internal static Var FirstVar;
internal static Var RestVar;
/// <summary>
/// comb is the Combinations instance itself, so the recursion goes through this object rather than
/// the comb var.
/// </summary>
internal object comb;
internal object n;
public override object invoke(object s){
PrependFirst prepend;
IFn map;
prepend = new PrependFirst();
prepend.s = s;
map = (IFn)MapVar.getRawRoot();
// Example: with n=2 and s=(1 2 3), comb 1 over (2 3) gives ((2) (3)), and prepending 1 gives ((1
// 2) (1 3)).
return map.invoke(prepend, ((IFn)comb).invoke(((IFn)DecVar.getRawRoot()).invoke(n), (ISeq)((IFn)RestVar.getRawRoot()).invoke(s)));
}
public override bool HasArity(int arity){
if(arity!=1)
{
return false;
}
return true;
}
}
/// <summary>
/// Bound as comb: all size-n combinations of coll, keeping the input order both within and across
/// combinations.
/// </summary>
public class Combinations:AFunction{
static Combinations(){
StartLineKey = Keyword.intern(null, "start-line");
SourceSpanKey = Keyword.intern(null, "source-span");
EndColumnKey = Keyword.intern(null, "end-column");
ColumnKey = Keyword.intern(null, "column");
LineKey = Keyword.intern(null, "line");
EndLineKey = Keyword.intern(null, "end-line");
StartColumnKey = Keyword.intern(null, "start-column");
MapcatVar = RT.var("clojure.core", "mapcat");
TakeWhileVar = RT.var("clojure.core", "take-while");
ConsVar = RT.var("clojure.core", "cons");
IterateVar = RT.var("clojure.core", "iterate");
DecVar = RT.var("clojure.core", "dec");
MapVar = RT.var("clojure.core", "map");
FirstVar = RT.var("clojure.core", "first");
RestVar = RT.var("clojure.core", "rest");
SeqVar = RT.var("clojure.core", "seq");
}
public Combinations()
{
}
internal static Keyword StartLineKey;
internal static Keyword SourceSpanKey;
internal static Keyword EndColumnKey;
internal static Keyword ColumnKey;
internal static Keyword LineKey;
internal static Keyword EndLineKey;
internal static Keyword StartColumnKey;
internal static Var MapcatVar;
internal static Var TakeWhileVar;
internal static Var ConsVar;
internal static Var IterateVar;
internal static Var DecVar;
internal static Var MapVar;
internal static Var FirstVar;
internal static Var RestVar;
internal static Var SeqVar;
public override object invoke(object n, object coll){
object t;
// n<=0 is the base case and yields one empty combination; a negative n is treated the same as 0.
if(!(Numbers.lte(n, 0L)))
{
CombinationMapper mapper;
IFn mapcat;
mapper = new CombinationMapper();
mapper.comb = this;
mapper.n = n;
mapcat = (IFn)MapcatVar.getRawRoot();
// iterate rest produces coll, (rest coll), and so on; take-while seq stops at the first empty
// suffix. mapcat joins each suffix's combinations. Example: comb 2 over (1 2 3) gives ((1 2) (1 3)
// (2 3)). If n exceeds the count, the deeper suffixes run out and the result is empty.
t = mapcat.invoke(((IObj)mapper).withMeta((clojure.lang.IPersistentMap)RT.mapUniqueKeys(new object[]{LineKey, 42, ColumnKey, 12, SourceSpanKey, (clojure.lang.IPersistentMap)RT.mapUniqueKeys(new object[]{StartLineKey, 42, StartColumnKey, 12, EndLineKey, 44, EndColumnKey, 45})})), ((IFn)TakeWhileVar.getRawRoot()).invoke(SeqVar.getRawRoot(), ((IFn)IterateVar.getRawRoot()).invoke(RestVar.getRawRoot(), coll)));
}
else
{
// [[]] rather than an empty result, so the caller's prepend step has one combination to extend.
t = (clojure.lang.IPersistentVector)RT.vector(new object[]{PersistentVector.EMPTY});
}
return t;
}
public override bool HasArity(int arity){
if(arity!=2)
{
return false;
}
return true;
}
}
namespace norsavel.poker_utils{
public static class gen_expr_3{
public static void Register(){
Var combVar;
combVar = clojure.lang.RT.var("norsavel.poker-utils.gen", "comb");
// first-connected resolves this var when it is called, so the var must be bound before that call.
combVar.bindRoot((object)new Combinations());
combVar.setMeta((clojure.lang.IPersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create(new object[]{(clojure.lang.IPersistentVector)RT.vector(new object[]{Symbol.intern(null, "n"), Symbol.intern(null, "coll")})}), Keyword.intern(null, "doc"), "返回所有 n 个元素的组合，保证顺序。", Keyword.intern(null, "source-span"), (clojure.lang.IPersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "start-line"), 34, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 44, Keyword.intern(null, "end-column"), 49}), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 34, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/norsavel/poker-utils-master/src/norsavel/poker_utils/gen.cljc"}));
}
}
public static class gen_expr_4{
public static void Register(){
}
}
}
/// <summary>
/// Tests one pair from partition: true when the second element equals the first plus one, so (4 5)
/// passes and (4 4) or (5 4) do not.
/// </summary>
public class IsSuccessorPair:AFunction{
static IsSuccessorPair(){
EqualVar = RT.var("clojure.core", "=");
IncVar = RT.var("clojure.core", "inc");
NthVar = RT.var("clojure.core", "nth");
}
public IsSuccessorPair()
{
}
internal static Var EqualVar;
internal static Var IncVar;
internal static Var NthVar;
public override object invoke(object pairArg){
object pair;
IFn equal;
pair = pairArg;
// partition only passes full pairs here, so the nil defaults are not reached on that path.
object first = ((IFn)NthVar.getRawRoot()).invoke(pair, 0L, null);
object second = ((IFn)NthVar.getRawRoot()).invoke(pair, 1L, null);
equal = (IFn)EqualVar.getRawRoot();
return equal.invoke(((IFn)IncVar.getRawRoot()).invoke(first), second);
}
public override bool HasArity(int arity){
if(arity!=1)
{
return false;
}
return true;
}
}
/// <summary>
/// Bound as connected?: true when each element is exactly one more than the one before it, in the
/// given order without sorting.
/// </summary>
public class IsConsecutive:AFunction, Magic.Function<bool, object>
{
static IsConsecutive(){
StartLineKey = Keyword.intern(null, "start-line");
SourceSpanKey = Keyword.intern(null, "source-span");
EndColumnKey = Keyword.intern(null, "end-column");
ColumnKey = Keyword.intern(null, "column");
LineKey = Keyword.intern(null, "line");
EndLineKey = Keyword.intern(null, "end-line");
StartColumnKey = Keyword.intern(null, "start-column");
EqualVar = RT.var("clojure.core", "=");
EveryVar = RT.var("clojure.core", "every?");
IncVar = RT.var("clojure.core", "inc");
NthVar = RT.var("clojure.core", "nth");
PartitionVar = RT.var("clojure.core", "partition");
}
public IsConsecutive()
{
}
internal static Keyword StartLineKey;
internal static Keyword SourceSpanKey;
internal static Keyword EndColumnKey;
internal static Keyword ColumnKey;
internal static Keyword LineKey;
internal static Keyword EndLineKey;
internal static Keyword StartColumnKey;
internal static Var EqualVar;
internal static Var EveryVar;
internal static Var IncVar;
internal static Var NthVar;
internal static Var PartitionVar;
public bool invokeTyped(object ints){
// partition 2 1 makes overlapping pairs: (3 4 5) gives (3 4) (4 5). A sequence with zero or one
// element has no pairs, and every? on no pairs is true.
object result = ((IFn)EveryVar.getRawRoot()).invoke(((IObj)(new IsSuccessorPair())).withMeta((clojure.lang.IPersistentMap)RT.mapUniqueKeys(new object[]{LineKey, 60, ColumnKey, 10, SourceSpanKey, (clojure.lang.IPersistentMap)RT.mapUniqueKeys(new object[]{StartLineKey, 60, StartColumnKey, 10, EndLineKey, 61, EndColumnKey, 27})})), ((IFn)PartitionVar.getRawRoot()).invoke(2L, 1L, ints));
// Clojure truthiness: anything other than false or nil counts as true.
return (result is bool) ? (bool)result : result != null;
}
public override object invoke(object ints){
// The boxed form returns the shared true and false constants.
return (bool)invokeTyped(ints)?Magic.Constants.True:Magic.Constants.False;
}
public override bool HasArity(int arity){
if(arity!=1)
{
return false;
}
return true;
}
}
namespace norsavel.poker_utils{
public static class gen_expr_5{
public static void Register(){
Var v;
v = clojure.lang.RT.var("norsavel.poker-utils.gen", "connected?");
v.bindRoot((object)new IsConsecutive());
v.setMeta((clojure.lang.IPersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create(new object[]{(clojure.lang.IPersistentVector)RT.vector(new object[]{Symbol.intern(null, "ints")})}), Keyword.intern(null, "doc"), "判断一个整数序列是否连续。", Keyword.intern(null, "source-span"), (clojure.lang.IPersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "start-line"), 54, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 61, Keyword.intern(null, "end-column"), 30}), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 54, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/norsavel/poker-utils-master/src/norsavel/poker_utils/gen.cljc"}));
}
}
}
/// <summary>
/// Filter predicate for first-connected. It maps the key function over one combination, sorts the
/// keys, and asks connected? whether they form a run.
/// </summary>
public class SortedConsecutiveCheck:AFunction{
static SortedConsecutiveCheck(){
MapVar = RT.var("clojure.core", "map");
SortVar = RT.var("clojure.core", "sort");
// Only the var is resolved here. Its root is read at call time, so connected? must already be
// bound by gen_expr_5.
ConnectedVar = RT.var("norsavel.poker-utils.gen", "connected?");
}
public SortedConsecutiveCheck()
{
}
internal static Var MapVar;
internal static Var SortVar;
internal static Var ConnectedVar;
/// <summary>
/// The key function from first-connected; identity in the two-argument form.
/// </summary>
internal object KeyFunction;
public override object invoke(object ints){
// Sorting makes the combination's order irrelevant: (5 3 4) sorts to (3 4 5) and passes.
return ((IFn)ConnectedVar.getRawRoot()).invoke(((IFn)SortVar.getRawRoot()).invoke(((IFn)MapVar.getRawRoot()).invoke(KeyFunction, ints)));
}
public override bool HasArity(int arity){
if(arity!=1)
{
return false;
}
return true;
}
}
/// <summary>
/// Bound as first-connected. It searches comb's combinations of ints, in their order, for the first
/// one whose sorted keys are consecutive.
/// </summary>
public class FirstConsecutive:AFunction{
static FirstConsecutive(){
StartLineKey = Keyword.intern(null, "start-line");
SourceSpanKey = Keyword.intern(null, "source-span");
EndColumnKey = Keyword.intern(null, "end-column");
ColumnKey = Keyword.intern(null, "column");
LineKey = Keyword.intern(null, "line");
EndLineKey = Keyword.intern(null, "end-line");
StartColumnKey = Keyword.intern(null, "start-column");
IdentityVar = RT.var("clojure.core", "identity");
CombinationsVar = RT.var("norsavel.poker-utils.gen", "comb");
FilterVar = RT.var("clojure.core", "filter");
MapVar = RT.var("clojure.core", "map");
SortVar = RT.var("clojure.core", "sort");
FirstVar = RT.var("clojure.core", "first");
ConnectedVar = RT.var("norsavel.poker-utils.gen", "connected?");
}
public FirstConsecutive()
{
}
internal static Keyword StartLineKey;
internal static Keyword SourceSpanKey;
internal static Keyword EndColumnKey;
internal static Keyword ColumnKey;
internal static Keyword LineKey;
internal static Keyword EndLineKey;
internal static Keyword StartColumnKey;
internal static Var IdentityVar;
internal static Var CombinationsVar;
internal static Var FilterVar;
internal static Var MapVar;
internal static Var SortVar;
internal static Var FirstVar;
internal static Var ConnectedVar;
/// <summary>
/// Returns the matching combination of the original elements, not their keys. Example with n=3 over
/// (2 9 3 4): (2 9 3) and (2 9 4) fail, and (2 3 4) is returned. The result is nil when none match,
/// including when n exceeds the count. When n&lt;=0 the empty combination trivially passes.
/// </summary>
public override object invoke(object n, object f, object ints){
SortedConsecutiveCheck check;
IFn first;
IFn filter;
check = new SortedConsecutiveCheck();
check.KeyFunction = f;
first = (IFn)FirstVar.getRawRoot();
filter = (IFn)FilterVar.getRawRoot();
return first.invoke(filter.invoke(((IObj)check).withMeta((clojure.lang.IPersistentMap)RT.mapUniqueKeys(new object[]{LineKey, 68, ColumnKey, 11, SourceSpanKey, (clojure.lang.IPersistentMap)RT.mapUniqueKeys(new object[]{StartLineKey, 68, StartColumnKey, 11, EndLineKey, 69, EndColumnKey, 52})})), ((IFn)CombinationsVar.getRawRoot()).invoke(n, ints)));
}
/// <summary>
/// The two-argument form compares the ints themselves.
/// </summary>
public override object invoke(object n, object ints){
return ((IFn)this).invoke(n, IdentityVar.getRawRoot(), ints);
}
public override bool HasArity(int arity){
if(arity!=3 && arity!=2)
{
return false;
}
return true;
}
}
namespace norsavel.poker_utils{
public static class gen_expr_6{
public static void Register(){
Var firstConnectedVar;
firstConnectedVar = clojure.lang.RT.var("norsavel.poker-utils.gen", "first-connected");
// Requires comb and connected? to be bound before this function is called, since it uses both
// through their vars.
firstConnectedVar.bindRoot((object)new FirstConsecutive());
firstConnectedVar.setMeta((clojure.lang.IPersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create(new object[]{(clojure.lang.IPersistentVector)RT.vector(new object[]{Symbol.intern(null, "n"), Symbol.intern(null, "key-fn"), Symbol.intern(null, "ints")}), (clojure.lang.IPersistentVector)RT.vector(new object[]{Symbol.intern(null, "n"), Symbol.intern(null, "ints")})}), Keyword.intern(null, "doc"), "找到第一个连续的整数序列。", Keyword.intern(null, "source-span"), (clojure.lang.IPersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "start-line"), 63, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 72, Keyword.intern(null, "end-column"), 39}), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 63, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/norsavel/poker-utils-master/src/norsavel/poker_utils/gen.cljc"}));
}
}
public static class gen_expr_7{
public static void Register(){
}
}
}
