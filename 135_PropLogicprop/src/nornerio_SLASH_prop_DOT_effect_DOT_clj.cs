using System;
using clojure.lang;

/// <summary>
/// Runs the namespace's steps in a fixed order. The namespace setup and requires come first, then
/// the reward-effect multimethod, then its handlers and the user-with-store helper. Each handler
/// registration casts the reward-effect var's root to MultiFn, which only succeeds after
/// effect_expr_1 has bound it, so running a registration earlier makes that cast throw.
/// </summary>
public static class EffectBootstrap {
public static void Initialize() {
// Must run first: it makes the namespace current and loads nornerio.prop.core and
// nornerio.prop.effect.impl, whose seed->prop and update-user vars the handlers call.
nornerio.prop.operations_expr_1.eval();
nornerio.prop.effect_expr_1.eval();
nornerio.prop.effect_expr_2.eval();
nornerio.prop.effect_expr_3.eval();
nornerio.prop.effect_expr_4.eval();
nornerio.prop.effect_expr_5.eval();
// Binds user-with-store before any store reward can be handled. The store handlers look it up
// through its var on every call, so they need no reregistration if it is rebound.
nornerio.prop.effect_expr_6.eval();
nornerio.prop.effect_expr_7.eval();
nornerio.prop.effect_expr_8.eval();
nornerio.prop.effect_expr_9.eval();
nornerio.prop.effect_expr_10.eval();
}
}
/// <summary>
/// A zero-argument function that performs the namespace's require step. The refer and require vars
/// are resolved once in the static constructor, and their current roots are read on each call.
/// </summary>
public class CoreRequirer : AFunction {
internal static Var ReferFn;
internal static Var RequireFn;
static CoreRequirer() {
ReferFn = RT.var("clojure.core", "refer");
RequireFn = RT.var("clojure.core", "require");
}
public CoreRequirer() {
}
/// <summary>
/// The ns form's :require: clojure.core is referred, then nornerio.prop.core (seed->prop) and
/// nornerio.prop.effect.impl (update-user) are loaded.
/// </summary>
public override Object invoke() {
((IFn)ReferFn.getRawRoot()).invoke(Symbol.intern(null, "clojure.core"));
// Both libs are required in one call under the aliases core and impl. If either fails to load,
// require throws, and Initialize stops before the multimethod is defined.
return ((IFn)RequireFn.getRawRoot()).invoke(RT.vector(new Object[] {Symbol.intern(null, "nornerio.prop.core"), Keyword.intern(null, "as"), Symbol.intern(null, "core")}), RT.vector(new Object[] {Symbol.intern(null, "nornerio.prop.effect.impl"), Keyword.intern(null, "as"), Symbol.intern(null, "impl")}));
}
public override bool HasArity(int arity) {
if (arity == 0) { return true; } else { return false; }
}}
/// <summary>
/// Records nornerio.prop.effect in clojure.core's *loaded-libs* ref, so a later require of this
/// namespace sees it as already loaded and does not load it again.
/// </summary>
public class LoadedLibsRegistrar : AFunction {
internal static Var DerefFn;
internal static Var CommuteFn;
internal static Var ConjFn;
static LoadedLibsRegistrar() {
DerefFn = RT.var("clojure.core", "deref");
CommuteFn = RT.var("clojure.core", "commute");
ConjFn = RT.var("clojure.core", "conj");
}
public LoadedLibsRegistrar() {
}
public override Object invoke() {
// commute may only be called inside a transaction, which is why the caller wraps this in
// LockingTransaction.runInTransaction. conj adds the symbol to the set, so running this twice
// leaves the set unchanged.
return ((IFn)CommuteFn.getRawRoot()).invoke(((IFn)DerefFn.getRawRoot()).invoke(RT.var("clojure.core", "*loaded-libs*")), ConjFn.getRawRoot(), (Symbol)((IObj)Symbol.intern(null, "nornerio.prop.effect")).withMeta((APersistentMap)new PersistentArrayMap(new Object[] {Keyword.intern(null, "doc"), "道具核心逻辑奖励效果模块"})));
}
public override bool HasArity(int arity) {
if (arity == 0) { return true; } else { return false; }
}}
namespace nornerio.prop {
public static class operations_expr_1 {
/// <summary>
/// in-ns makes the namespace current and creates it if absent. resetMeta then replaces any existing
/// namespace metadata with the single doc entry rather than merging with it.
/// </summary>
public static void eval() {
((IFn)RT.var("clojure.core", "in-ns").getRawRoot()).invoke((Symbol)((IObj)Symbol.intern(null, "nornerio.prop.effect")).withMeta((APersistentMap)new PersistentArrayMap(new Object[] {Keyword.intern(null, "doc"), "道具核心逻辑奖励效果模块"})));
((Namespace)Namespace.find((Symbol)((IObj)Symbol.intern(null, "nornerio.prop.effect")).withMeta((APersistentMap)new PersistentArrayMap(new Object[] {Keyword.intern(null, "doc"), "道具核心逻辑奖励效果模块"})))).resetMeta((APersistentMap)new PersistentArrayMap(new Object[] {Keyword.intern(null, "doc"), "道具核心逻辑奖励效果模块"}));
((IFn)(new CoreRequirer())).invoke();
// The symbol compared here is a literal that is never clojure.core, so the loaded-libs
// registration runs every time.
if (!((Symbol)((IObj)Symbol.intern(null, "nornerio.prop.effect")).withMeta((APersistentMap)new PersistentArrayMap(new Object[] {Keyword.intern(null, "doc"), "道具核心逻辑奖励效果模块"}))).Equals(Symbol.intern(null, "clojure.core")))
{LockingTransaction.runInTransaction((IFn)(new LoadedLibsRegistrar()));
}
}
}
}
/// <summary>
/// Dispatch function for reward-effect. The dispatch value is the first argument's :reward/type, so
/// a reward must carry a namespaced value such as :reward.type/gem to reach a handler. Further
/// arguments are accepted and ignored, letting prop, context and extra pass through unchanged. A
/// reward without :reward/type dispatches on nil, and no method for nil or :default is registered
/// here, so such a call throws.
/// </summary>
public class RewardTypeDispatch : RestFn {
internal static Keyword RewardTypeKey;
static RewardTypeDispatch() {
RewardTypeKey = Keyword.intern("reward", "type");
}
public RewardTypeDispatch() {
}
public Object invokeTyped(Object reward,ISeq more) {
return ((IFn)RewardTypeKey).invoke(reward);
}
public override Object doInvoke(Object reward, Object more) {
return invokeTyped(reward, (ISeq) more ); }

public override bool HasArity(int arity) {
if (arity >= 1) { return true; } else { return false; }
}
/// <summary>
/// The RestFn needs one fixed argument; any further arguments arrive in more as a seq.
/// </summary>
public override int getRequiredArity() { return 1; }
}
namespace nornerio.prop {
/// <summary>
/// Defines the reward-effect multimethod. The doc and file metadata is set on the var before and
/// after the binding step, so the var carries it whether or not a new MultiFn is created.
/// </summary>
public static class effect_expr_1 {
public static void eval() {
Var rewardEffect;
rewardEffect = RT.var("nornerio.prop.effect", "reward-effect");
rewardEffect.setMeta((APersistentMap)new PersistentArrayMap(new Object[] {Keyword.intern(null, "doc"), "返回奖品的效果，由奖品中 :reward/type 域决定", Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/prop-logic-master/src/nornerio/prop/effect.cljc"}));
Var existing = rewardEffect;
bool hasRoot = existing.hasRoot();
// A new MultiFn is bound only when the var has no root or its root is not already a MultiFn.
// Rerunning this step therefore keeps the existing multimethod and every method added to it, while
// a var holding any other value is replaced.
if ( !(hasRoot ? ((IDeref)existing).deref() is MultiFn : hasRoot))
{Var target = RT.var("nornerio.prop.effect", "reward-effect");
// The MultiFn uses :default as its fallback dispatch value and clojure.core's global hierarchy for
// isa?-based matching of dispatch values.
target.bindRoot(new MultiFn("reward-effect", (IFn)((IObj)(new RewardTypeDispatch())).withMeta((APersistentMap)new PersistentArrayMap(new Object[] {Keyword.intern(null, "line"), 8, Keyword.intern(null, "column"), 12, Keyword.intern(null, "source-span"), new PersistentArrayMap(new Object[] {Keyword.intern(null, "start-line"), 8, Keyword.intern(null, "start-column"), 12, Keyword.intern(null, "end-line"), 8, Keyword.intern(null, "end-column"), 50})})), Keyword.intern(null, "default"), (IRef)RT.var("clojure.core", "global-hierarchy")));
target.setMeta((APersistentMap)new PersistentArrayMap(new Object[] {Keyword.intern(null, "doc"), "返回奖品的效果，由奖品中 :reward/type 域决定", Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/prop-logic-master/src/nornerio/prop/effect.cljc"}));
}
}
}
}
/// <summary>
/// Handler for :reward.type/wuxing. The reward and the prop may each arrive either as a map or as a
/// seq of alternating keys and values.
/// </summary>
public class WuxingRewardHandler : AFunction {
internal static Keyword PropOwnerKey;
internal static Keyword UserBalanceKey;
internal static Keyword WuxingAmountKey;
internal static Keyword UserNameKey;
internal static Var SeqVar;
internal static Var SeqPredicateVar;
internal static Var UpdateUserVar;
static WuxingRewardHandler() {
PropOwnerKey = Keyword.intern("prop", "owner");
UserBalanceKey = Keyword.intern("user", "balance");
WuxingAmountKey = Keyword.intern("wuxing", "amount");
UserNameKey = Keyword.intern("user", "name");
SeqVar = RT.var("clojure.core", "seq");
SeqPredicateVar = RT.var("clojure.core", "seq?");
UpdateUserVar = RT.var("nornerio.prop.effect.impl", "update-user");
}
public WuxingRewardHandler() {
}
/// <summary>
/// Adds the reward's amount to the prop owner's balance through update-user.
/// </summary>
public override Object invoke(Object reward, Object prop, Object context,Object extra) {
// Keyword-argument destructuring: a seq reward such as the list (:wuxing/amount 5) becomes the map
// {:wuxing/amount 5}, and anything else, including a map or nil, is used as is. Vectors are not
// seqs, so a vector reward stays a vector and the lookups below yield nil.
object rewardIsSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(reward);
object rewardMap = (rewardIsSeq is bool ? (bool)rewardIsSeq : rewardIsSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq) reward)) : reward;
object propIsSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(prop);
object propMap = (propIsSeq is bool ? (bool)propIsSeq : propIsSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq) prop)) : prop;
// A missing :prop/owner or :wuxing/amount is passed on as nil; nothing here checks either value.
Object owner = RT.get(propMap, PropOwnerKey);
Object amount = RT.get(rewardMap, WuxingAmountKey);
// update-user receives the context and a vector holding one user patch. For example, owner "u1"
// with amount 5 gives the patch {:user/name "u1", :user/balance 5}. Whatever update-user returns
// is this handler's effect.
return ((IFn)UpdateUserVar.getRawRoot()).invoke(context, RT.vector(new Object[] {new PersistentArrayMap(new Object[] {UserNameKey, owner, UserBalanceKey, amount})}));
}
public override bool HasArity(int arity) {
if (arity == 4) { return true; } else { return false; }
}}
namespace nornerio.prop {
public static class effect_expr_2 {
/// <summary>
/// Registers the wuxing handler. Adding a method again under the same dispatch value replaces the
/// earlier handler.
/// </summary>
public static void eval() {
((MultiFn)RT.var("nornerio.prop.effect", "reward-effect").getRawRoot()).addMethod(Keyword.intern("reward.type", "wuxing"), (IFn)(new WuxingRewardHandler()));
}
}
}
/// <summary>
/// Handler for :reward.type/gem. It follows the wuxing handler step for step, but reads :gem/amount
/// and writes it under :user/gem.
/// </summary>
public class GemRewardHandler : AFunction {
internal static Keyword UserGemKey;
internal static Keyword PropOwnerKey;
internal static Keyword UserNameKey;
internal static Keyword GemAmountKey;
internal static Var SeqVar;
internal static Var SeqPredicateVar;
internal static Var UpdateUserVar;
static GemRewardHandler() {
UserGemKey = Keyword.intern("user", "gem");
PropOwnerKey = Keyword.intern("prop", "owner");
UserNameKey = Keyword.intern("user", "name");
GemAmountKey = Keyword.intern("gem", "amount");
SeqVar = RT.var("clojure.core", "seq");
SeqPredicateVar = RT.var("clojure.core", "seq?");
UpdateUserVar = RT.var("nornerio.prop.effect.impl", "update-user");
}
public GemRewardHandler() {
}
/// <summary>
/// Adds the reward's amount to the prop owner's gems through update-user.
/// </summary>
public override Object invoke(Object reward, Object prop, Object context,Object extra) {
object rewardIsSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(reward);
object rewardMap = (rewardIsSeq is bool ? (bool)rewardIsSeq : rewardIsSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq) reward)) : reward;
object propIsSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(prop);
object propMap = (propIsSeq is bool ? (bool)propIsSeq : propIsSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq) prop)) : prop;
Object owner = RT.get(propMap, PropOwnerKey);
Object amount = RT.get(rewardMap, GemAmountKey);
// Example: a prop owned by "u1" and a reward with :gem/amount 3 produce the patch {:user/name
// "u1", :user/gem 3}.
return ((IFn)UpdateUserVar.getRawRoot()).invoke(context, RT.vector(new Object[] {new PersistentArrayMap(new Object[] {UserNameKey, owner, UserGemKey, amount})}));
}
public override bool HasArity(int arity) {
if (arity == 4) { return true; } else { return false; }
}}
namespace nornerio.prop {
public static class effect_expr_3 {
/// <summary>
/// Registers the gem handler under :reward.type/gem.
/// </summary>
public static void eval() {
((MultiFn)RT.var("nornerio.prop.effect", "reward-effect").getRawRoot()).addMethod(Keyword.intern("reward.type", "gem"), (IFn)(new GemRewardHandler()));
}
}
}
public partial class SeedRewardHandler : AFunction {
internal static Keyword PropIdKey;
internal static Keyword DbKey;
internal static Keyword PropOwnerKey;
internal static Keyword SeedIdKey;
internal static Keyword PropChildrenKey;
internal static Keyword RewardSeedKey;
internal static Keyword EntityKey;
internal static Var SeedToPropVar;
internal static Var SeqVar;
internal static Var SeqPredicateVar;
static SeedRewardHandler() {
PropIdKey = Keyword.intern("prop", "id");
DbKey = Keyword.intern(null, "db");
PropOwnerKey = Keyword.intern("prop", "owner");
SeedIdKey = Keyword.intern("seed", "id");
PropChildrenKey = Keyword.intern("prop", "children");
RewardSeedKey = Keyword.intern("reward", "seed");
EntityKey = Keyword.intern(null, "entity");
SeedToPropVar = RT.var("nornerio.prop.core", "seed->prop");
SeqVar = RT.var("clojure.core", "seq");
SeqPredicateVar = RT.var("clojure.core", "seq?");
}
public SeedRewardHandler() {
}
public override Object invoke(Object reward, Object prop, Object context,Object extra) {
return invokeTyped(reward,prop,context,extra);
}
/// <summary>
/// Looks the reward's seed up through the context's :entity and builds a new prop from it for the
/// prop owner; the new prop is the :db effect.
/// </summary>
public override Object invokeTyped(Object reward, Object prop, Object context,Object extra) {
object rewardIsSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(reward);
object rewardMap = (rewardIsSeq is bool ? (bool)rewardIsSeq : rewardIsSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq) reward)) : reward;
object propIsSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(prop);
object propMap = (propIsSeq is bool ? (bool)propIsSeq : propIsSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq) prop)) : prop;
// Unlike the balance handlers, this one also destructures the context, because it reads :entity
// from it and hands the resulting map on to seed->prop.
object contextIsSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(context);
object contextMap = (contextIsSeq is bool ? (bool)contextIsSeq : contextIsSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq) context)) : context;
Object owner = RT.get(propMap, PropOwnerKey);
// The context's :entity value is called as a function with the lookup pair [:seed/id id], where id
// is the reward's :reward/seed. A context without :entity leaves null here, and the invoke throws.
Object seed = ((IFn)RT.get(contextMap, EntityKey)).invoke(RT.vector(new Object[] {SeedIdKey, RT.get(rewardMap, RewardSeedKey)}));
// The effect maps :db to a vector holding one new prop, the shape that the lottery and select
// handlers join with merge-with concat.
return new PersistentArrayMap(new Object[] {DbKey, RT.vector(new Object[] {((IFn)SeedToPropVar.getRawRoot()).invoke(owner, seed, contextMap)})});
}
public override bool HasArity(int arity) {
if (arity == 4) { return true; } else { return false; }
}}
namespace nornerio.prop {
public static class effect_expr_4 {
/// <summary>
/// Registers the seed handler under :reward.type/seed.
/// </summary>
public static void eval() {
((MultiFn)RT.var("nornerio.prop.effect", "reward-effect").getRawRoot()).addMethod(Keyword.intern("reward.type", "seed"), (IFn)(new SeedRewardHandler()));
}
}
}
/// <summary>
/// Handler for :reward.type/task. It returns nil, which merge-with treats as no map, so a task
/// reward inside a lottery prize or a select option adds no effect entries.
/// </summary>
public class TaskRewardHandler : AFunction {
public TaskRewardHandler() {
}
public override Object invoke(Object reward,Object prop,Object context,Object extra) {
return null;
}
public override bool HasArity(int arity) {
if (arity == 4) { return true; } else { return false; }
}}
namespace nornerio.prop {
public static class effect_expr_5 {
/// <summary>
/// Registers the task handler under :reward.type/task.
/// </summary>
public static void eval() {
((MultiFn)RT.var("nornerio.prop.effect", "reward-effect").getRawRoot()).addMethod(Keyword.intern("reward.type", "task"), (IFn)(new TaskRewardHandler()));
}
}
}
/// <summary>
/// reduce-kv step that copies an entry into the accumulator only when its key's namespace is the
/// string "user". Keys without a namespace give nil, which fails the test, so those entries are
/// dropped.
/// </summary>
public class UserKeyFilter : AFunction {
internal static Var NamespaceVar;
internal static Var AssocVar;
internal static Var EqualsVar;
static UserKeyFilter() {
NamespaceVar = RT.var("clojure.core", "namespace");
AssocVar = RT.var("clojure.core", "assoc");
EqualsVar = RT.var("clojure.core", "=");
}
public UserKeyFilter() {
}
public override Object invoke(Object acc, Object key,Object val) {
Object result;
result = acc;
// For :user/gem the namespace is "user" and the entry is kept; for :store/item it is "store" and
// the entry is skipped.
object isUserKey = ((IFn)EqualsVar.getRawRoot()).invoke("user", ((IFn)NamespaceVar.getRawRoot()).invoke(key));
return (isUserKey is bool ? (bool)isUserKey : isUserKey != null) ? ((IFn)AssocVar.getRawRoot()).invoke(result, key, val) : result;
}
public override bool HasArity(int arity) {
if (arity == 3) { return true; } else { return false; }
}}
/// <summary>
/// Body of user-with-store: it folds the reward's entries into the start map {:user/name owner},
/// keeping only :user/ keys.
/// </summary>
public class OwnerRewardReducer : AFunction {
internal static Keyword StartLineKey;
internal static Keyword SourceSpanKey;
internal static Keyword EndColumnKey;
internal static Keyword ColumnKey;
internal static Keyword LineKey;
internal static Keyword UserNameKey;
internal static Keyword EndLineKey;
internal static Keyword StartColumnKey;
internal static Var NamespaceVar;
internal static Var AssocVar;
internal static Var EqualsVar;
internal static Var ReduceKvVar;
static OwnerRewardReducer() {
StartLineKey = Keyword.intern(null, "start-line");
SourceSpanKey = Keyword.intern(null, "source-span");
EndColumnKey = Keyword.intern(null, "end-column");
ColumnKey = Keyword.intern(null, "column");
LineKey = Keyword.intern(null, "line");
UserNameKey = Keyword.intern("user", "name");
EndLineKey = Keyword.intern(null, "end-line");
StartColumnKey = Keyword.intern(null, "start-column");
NamespaceVar = RT.var("clojure.core", "namespace");
AssocVar = RT.var("clojure.core", "assoc");
EqualsVar = RT.var("clojure.core", "=");
ReduceKvVar = RT.var("clojure.core", "reduce-kv");
}
public OwnerRewardReducer() {
}
public override Object invoke(Object owner,Object reward) {
// The fold starts from {:user/name owner} and assoc runs afterwards, so a :user/name in the reward
// overwrites the owner. Example: owner "u1" and reward {:reward/type :reward.type/store, :user/gem
// 2, :user/name "u2"} give {:user/name "u2", :user/gem 2}.
return ((IFn)ReduceKvVar.getRawRoot()).invoke(((IObj)(new UserKeyFilter())).withMeta((APersistentMap)new PersistentArrayMap(new Object[] {LineKey, 32, ColumnKey, 15, SourceSpanKey, new PersistentArrayMap(new Object[] {StartLineKey, 32, StartColumnKey, 15, EndLineKey, 35, EndColumnKey, 37})})), (APersistentMap)new PersistentArrayMap(new Object[] {UserNameKey, owner}), reward);
}
public override bool HasArity(int arity) {
if (arity == 2) { return true; } else { return false; }
}}
namespace nornerio.prop {
public static class effect_expr_6 {
public static void eval() {
// Unlike reward-effect, this var's root is rebound unconditionally every time this step runs.
Var userWithStore = RT.var("nornerio.prop.effect", "user-with-store");
userWithStore.bindRoot(new OwnerRewardReducer());
userWithStore.setMeta((APersistentMap)new PersistentArrayMap(new Object[] {Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new Object[] {RT.vector(new Object[] {Symbol.intern(null, "owner"), Symbol.intern(null, "reward")})}), Keyword.intern(null, "doc"), "取奖品中的用户数据，归到 owner 名下", Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/prop-logic-master/src/nornerio/prop/effect.cljc"}));
}
}
}
/// <summary>
/// Handler for :reward.type/store: the reward's :user/ entries become one user patch for the prop
/// owner.
/// </summary>
public class StoreRewardHandler : AFunction {
internal static Keyword PropOwnerKey;
internal static Var SeqVar;
internal static Var UserWithStoreVar;
internal static Var SeqPredicateVar;
internal static Var UpdateUserVar;
static StoreRewardHandler() {
PropOwnerKey = Keyword.intern("prop", "owner");
SeqVar = RT.var("clojure.core", "seq");
UserWithStoreVar = RT.var("nornerio.prop.effect", "user-with-store");
SeqPredicateVar = RT.var("clojure.core", "seq?");
UpdateUserVar = RT.var("nornerio.prop.effect.impl", "update-user");
}
public StoreRewardHandler() {
}
/// <summary>
/// The user keys of the reward, for the prop owner, go through update-user.
/// </summary>
public override Object invoke(Object reward, Object prop, Object context,Object extra) {
object propIsSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(prop);
object propMap = (propIsSeq is bool ? (bool)propIsSeq : propIsSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq) prop)) : prop;
// Only the prop is destructured. The reward goes to user-with-store as given, without the
// seq-to-map step the other handlers apply.
Object owner = RT.get(propMap, PropOwnerKey);
return ((IFn)UpdateUserVar.getRawRoot()).invoke(context, RT.vector(new Object[] {((IFn)UserWithStoreVar.getRawRoot()).invoke(owner, reward)}));
}
public override bool HasArity(int arity) {
if (arity == 4) { return true; } else { return false; }
}}
namespace nornerio.prop {
public static class effect_expr_7 {
/// <summary>
/// Registers the store handler under :reward.type/store.
/// </summary>
public static void eval() {
((MultiFn)RT.var("nornerio.prop.effect", "reward-effect").getRawRoot()).addMethod(Keyword.intern("reward.type", "store"), (IFn)(new StoreRewardHandler()));
}
}
}
/// <summary>
/// Handler for :reward.type/accumulated-store. Its body matches the store handler's, so both reward
/// types produce the same user patch.
/// </summary>
public class AccumulatedStoreRewardHandler : AFunction {
internal static Keyword PropOwnerKey;
internal static Var SeqVar;
internal static Var UserWithStoreVar;
internal static Var SeqPredicateVar;
internal static Var UpdateUserVar;
static AccumulatedStoreRewardHandler() {
PropOwnerKey = Keyword.intern("prop", "owner");
SeqVar = RT.var("clojure.core", "seq");
UserWithStoreVar = RT.var("nornerio.prop.effect", "user-with-store");
SeqPredicateVar = RT.var("clojure.core", "seq?");
UpdateUserVar = RT.var("nornerio.prop.effect.impl", "update-user");
}
public AccumulatedStoreRewardHandler() {
}
/// <summary>
/// The user keys of the reward, for the prop owner, go through update-user.
/// </summary>
public override Object invoke(Object reward, Object prop, Object context,Object extra) {
object propIsSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(prop);
object propMap = (propIsSeq is bool ? (bool)propIsSeq : propIsSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq) prop)) : prop;
Object owner = RT.get(propMap, PropOwnerKey);
return ((IFn)UpdateUserVar.getRawRoot()).invoke(context, RT.vector(new Object[] {((IFn)UserWithStoreVar.getRawRoot()).invoke(owner, reward)}));
}
public override bool HasArity(int arity) {
if (arity == 4) { return true; } else { return false; }
}}
namespace nornerio.prop {
public static class effect_expr_8 {
/// <summary>
/// Registers the accumulated-store handler under :reward.type/accumulated-store.
/// </summary>
public static void eval() {
((MultiFn)RT.var("nornerio.prop.effect", "reward-effect").getRawRoot()).addMethod(Keyword.intern("reward.type", "accumulated-store"), (IFn)(new AccumulatedStoreRewardHandler()));
}
}
}
/// <summary>
/// One-argument function closing over prop, context and extra, which the caller sets as fields
/// before mapping it over rewards. Each call dispatches a single reward through the reward-effect
/// var's current root.
/// </summary>
public class RewardEffectInvoker : AFunction {
internal static Var RewardEffectVar;
internal Object prop;
internal Object context;
internal Object ExtraArg;
static RewardEffectInvoker() {
RewardEffectVar = RT.var("nornerio.prop.effect", "reward-effect");
}
public RewardEffectInvoker() {
}
public override Object invoke(Object reward) {
// Because the call goes through the var, nested rewards, including another lottery or select,
// reach whatever handlers are registered at call time.
return ((IFn)RewardEffectVar.getRawRoot()).invoke(reward, this.prop, this.context, this.ExtraArg);
}
public override bool HasArity(int arity) {
if (arity == 1) { return true; } else { return false; }
}}
/// <summary>
/// reduce step for the weighted draw. LotteryRewardHandler sets Target, prop, context and ExtraArg
/// before the fold starts. sum is the running total of the weights seen so far, starting at 0.
/// </summary>
public class LotteryPrizeReducer : AFunction {
internal static Keyword PrizeRewardsKey;
internal static Keyword DbKey;
internal static Keyword PrizeWeightKey;
internal static Keyword LotteryRewardsKey;
internal static Var RewardEffectVar;
internal static Var ApplyVar;
internal static Var GreaterVar;
internal static Var ConcatVar;
internal static Var AssocVar;
internal static Var SeqVar;
internal static Var MapVar;
internal static Var PlusVar;
internal static Var SeqPredicateVar;
internal static Var MergeWithVar;
internal static Var ReducedVar;
internal Object Target;
internal Object prop;
internal Object context;
internal Object ExtraArg;
static LotteryPrizeReducer() {
PrizeRewardsKey = Keyword.intern("prize", "rewards");
DbKey = Keyword.intern(null, "db");
PrizeWeightKey = Keyword.intern("prize", "weight");
LotteryRewardsKey = Keyword.intern("lottery", "rewards");
RewardEffectVar = RT.var("nornerio.prop.effect", "reward-effect");
ApplyVar = RT.var("clojure.core", "apply");
GreaterVar = RT.var("clojure.core", ">");
ConcatVar = RT.var("clojure.core", "concat");
AssocVar = RT.var("clojure.core", "assoc");
SeqVar = RT.var("clojure.core", "seq");
MapVar = RT.var("clojure.core", "map");
PlusVar = RT.var("clojure.core", "+");
SeqPredicateVar = RT.var("clojure.core", "seq?");
MergeWithVar = RT.var("clojure.core", "merge-with");
ReducedVar = RT.var("clojure.core", "reduced");
}
public LotteryPrizeReducer() {
}
/// <summary>
/// Adds the prize's weight to the running sum. The first prize whose sum passes Target wins: its
/// rewards are run through reward-effect and their effects joined, and reduced stops the fold.
/// </summary>
public override Object invoke(Object sum, Object prize) {
// A prize without :prize/weight yields nil here, and + throws.
Object next = ((IFn)PlusVar.getRawRoot()).invoke(sum, ((IFn)PrizeWeightKey).invoke(prize));
// The comparison is strict, so a prize wins only when the running total goes past the target.
// Example: weights 1, 3 and 6 with lucky-num 0.35 give a target of 3.5; the sums are 1 and then 4,
// so the second prize wins. A zero-weight prize never wins, because it leaves the sum where it
// was.
if (RT.booleanCast(((IFn)GreaterVar.getRawRoot()).invoke(next, this.Target))) {
Object rewards = ((IFn)PrizeRewardsKey).invoke(prize);
// Each won reward is mapped through a fresh invoker carrying the same prop, context and extra.
// apply merge-with concat joins the effect maps key by key, so {:db [a]} and {:db [b]} become {:db
// (a b)}. A nil effect adds nothing, and an empty reward list leaves a map holding only
// :lottery/rewards.
RewardEffectInvoker effect = new RewardEffectInvoker();
effect.prop = this.prop;
effect.context = this.context;
effect.ExtraArg = this.ExtraArg;
// The won rewards are kept under :lottery/rewards so the caller can show what was drawn.
return ((IFn)ReducedVar.getRawRoot()).invoke(((IFn)AssocVar.getRawRoot()).invoke(((IFn)ApplyVar.getRawRoot()).invoke(MergeWithVar.getRawRoot(), ConcatVar.getRawRoot(), ((IFn)MapVar.getRawRoot()).invoke(effect, rewards)), LotteryRewardsKey, rewards));
}
// No winner yet, so the new sum becomes the next accumulator. If no prize ever passes the target,
// reduce returns this plain number instead of an effect map.
return next;
}
public override bool HasArity(int arity) {
if (arity == 2) { return true; } else { return false; }
}}
/// <summary>
/// Handler for :reward.type/lottery. It picks one prize from :lottery/prizes by weight, using the
/// context's :lucky-num as the draw.
/// </summary>
public class LotteryRewardHandler : AFunction {
internal static Keyword PrizeRewardsKey;
internal static Keyword StartLineKey;
internal static Keyword SourceSpanKey;
internal static Keyword LuckyNumKey;
internal static Keyword DbKey;
internal static Keyword EndColumnKey;
internal static Keyword ColumnKey;
internal static Keyword PrizeWeightKey;
internal static Keyword LineKey;
internal static Keyword LotteryRewardsKey;
internal static Keyword LotteryPrizesKey;
internal static Keyword EndLineKey;
internal static Keyword StartColumnKey;
internal static Var RewardEffectVar;
internal static Var ApplyVar;
internal static Var ReduceVar;
internal static Var GreaterVar;
internal static Var ConcatVar;
internal static Var AssocVar;
internal static Var SeqVar;
internal static Var MapVar;
internal static Var PlusVar;
internal static Var SeqPredicateVar;
internal static Var MergeWithVar;
internal static Var ReducedVar;
internal static Var MultiplyVar;
static LotteryRewardHandler() {
PrizeRewardsKey = Keyword.intern("prize", "rewards");
StartLineKey = Keyword.intern(null, "start-line");
SourceSpanKey = Keyword.intern(null, "source-span");
LuckyNumKey = Keyword.intern(null, "lucky-num");
DbKey = Keyword.intern(null, "db");
EndColumnKey = Keyword.intern(null, "end-column");
ColumnKey = Keyword.intern(null, "column");
PrizeWeightKey = Keyword.intern("prize", "weight");
LineKey = Keyword.intern(null, "line");
LotteryRewardsKey = Keyword.intern("lottery", "rewards");
LotteryPrizesKey = Keyword.intern("lottery", "prizes");
EndLineKey = Keyword.intern(null, "end-line");
StartColumnKey = Keyword.intern(null, "start-column");
RewardEffectVar = RT.var("nornerio.prop.effect", "reward-effect");
ApplyVar = RT.var("clojure.core", "apply");
ReduceVar = RT.var("clojure.core", "reduce");
GreaterVar = RT.var("clojure.core", ">");
ConcatVar = RT.var("clojure.core", "concat");
AssocVar = RT.var("clojure.core", "assoc");
SeqVar = RT.var("clojure.core", "seq");
MapVar = RT.var("clojure.core", "map");
PlusVar = RT.var("clojure.core", "+");
SeqPredicateVar = RT.var("clojure.core", "seq?");
MergeWithVar = RT.var("clojure.core", "merge-with");
ReducedVar = RT.var("clojure.core", "reduced");
MultiplyVar = RT.var("clojure.core", "*");
}
public LotteryRewardHandler() {
}
public override Object invoke(Object reward, Object prop,Object context,Object extra) {
Object rewardArg;
rewardArg = reward;
object rewardIsSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(rewardArg);
object rewardMap;
rewardMap = (rewardIsSeq is bool ? (bool)rewardIsSeq : rewardIsSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq) rewardArg)) : rewardArg;
Object prizes;
prizes = RT.get(rewardMap, LotteryPrizesKey);
Object contextArg;
contextArg = context;
object contextIsSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(contextArg);
object contextMap;
contextMap = (contextIsSeq is bool ? (bool)contextIsSeq : contextIsSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq) contextArg)) : contextArg;
Object luckyNum;
luckyNum = RT.get(contextMap, LuckyNumKey);
Object totalWeight;
// The total is the sum of :prize/weight over all prizes; an empty prize list gives 0 through (+).
totalWeight = ((IFn)ReduceVar.getRawRoot()).invoke(PlusVar.getRawRoot(), ((IFn)MapVar.getRawRoot()).invoke(PrizeWeightKey, prizes));
Object target;
// The target scales the total by lucky-num, so a lucky-num in [0, 1) lands inside the summed
// weights. With lucky-num 1 or more, no running sum exceeds the target and the result is a number
// rather than an effect. A missing :lucky-num makes * throw.
target = ((IFn)MultiplyVar.getRawRoot()).invoke(totalWeight, luckyNum);
LotteryPrizeReducer reducer = new LotteryPrizeReducer();
reducer.Target = target;
reducer.prop = prop;
// The reducer gets the destructured context map, while prop and extra are passed on as they
// arrived.
reducer.context = contextMap;
reducer.ExtraArg = extra;
// The fold starts at 0L and walks the prizes in list order, so that order decides which prize
// covers which slice of the range. With no prizes, the fold returns 0.
return ((IFn)ReduceVar.getRawRoot()).invoke(((IObj)reducer).withMeta((APersistentMap)new PersistentArrayMap(new Object[] {LineKey, 52, ColumnKey, 8, SourceSpanKey, new PersistentArrayMap(new Object[] {StartLineKey, 52, StartColumnKey, 8, EndLineKey, 57, EndColumnKey, 34})})), 0L, prizes);
}
public override bool HasArity(int arity) {
if (arity == 4) { return true; } else { return false; }
}}
namespace nornerio.prop {
public static class effect_expr_9 {
/// <summary>
/// Registers the lottery handler under :reward.type/lottery.
/// </summary>
public static void eval() {
((MultiFn)RT.var("nornerio.prop.effect", "reward-effect").getRawRoot()).addMethod(Keyword.intern("reward.type", "lottery"), (IFn)(new LotteryRewardHandler()));
}
}
}
/// <summary>
/// filter predicate: true when an option's :option/name equals the requested name. A nil requested
/// name matches an option that has no :option/name.
/// </summary>
public class OptionNameMatcher : AFunction {
internal static Keyword OptionNameKey;
internal static Var EqualsVar;
internal Object ExpectedName;
static OptionNameMatcher() {
OptionNameKey = Keyword.intern("option", "name");
EqualsVar = RT.var("clojure.core", "=");
}
public OptionNameMatcher() {
}
public override Object invoke(Object option) {
return ((IFn)EqualsVar.getRawRoot()).invoke(this.ExpectedName, ((IFn)OptionNameKey).invoke(option));
}
public override bool HasArity(int arity) {
if (arity == 1) { return true; } else { return false; }
}}
/// <summary>
/// Same closure shape as RewardEffectInvoker; the select handler uses it to run each reward of the
/// chosen option through reward-effect.
/// </summary>
public class DeferredRewardEffect : AFunction {
internal static Var RewardEffectVar;
internal Object prop;
internal Object context;
internal Object ExtraArg;
static DeferredRewardEffect() {
RewardEffectVar = RT.var("nornerio.prop.effect", "reward-effect");
}
public DeferredRewardEffect() {
}
public override Object invoke(Object reward) {
return ((IFn)RewardEffectVar.getRawRoot()).invoke(reward, this.prop, this.context, this.ExtraArg);
}
public override bool HasArity(int arity) {
if (arity == 1) { return true; } else { return false; }
}}
/// <summary>
/// Handler for :reward.type/select. It throws when the requested option is absent.
/// </summary>
public class SelectOptionRewardHandler : AFunction {
internal static Keyword OptionNameKey;
internal static Keyword PropIdKey;
internal static Keyword OptionRewardsKey;
internal static Keyword DbKey;
internal static Keyword SelectOptionKey;
internal static Keyword ReasonKey;
internal static Keyword SelectOptionsKey;
internal static Keyword ErrorOptionKey;
internal static Var FirstVar;
internal static Var RewardEffectVar;
internal static Var ApplyVar;
internal static Var ExInfoVar;
internal static Var ConcatVar;
internal static Var AssocVar;
internal static Var SeqVar;
internal static Var MapVar;
internal static Var FilterVar;
internal static Var EqualsVar;
internal static Var SeqPredicateVar;
internal static Var MergeWithVar;
static SelectOptionRewardHandler() {
OptionNameKey = Keyword.intern("option", "name");
PropIdKey = Keyword.intern("prop", "id");
OptionRewardsKey = Keyword.intern("option", "rewards");
DbKey = Keyword.intern(null, "db");
SelectOptionKey = Keyword.intern("select", "option");
ReasonKey = Keyword.intern(null, "reason");
SelectOptionsKey = Keyword.intern("select", "options");
ErrorOptionKey = Keyword.intern(null, "error-option");
FirstVar = RT.var("clojure.core", "first");
RewardEffectVar = RT.var("nornerio.prop.effect", "reward-effect");
ApplyVar = RT.var("clojure.core", "apply");
ExInfoVar = RT.var("clojure.core", "ex-info");
ConcatVar = RT.var("clojure.core", "concat");
AssocVar = RT.var("clojure.core", "assoc");
SeqVar = RT.var("clojure.core", "seq");
MapVar = RT.var("clojure.core", "map");
FilterVar = RT.var("clojure.core", "filter");
EqualsVar = RT.var("clojure.core", "=");
SeqPredicateVar = RT.var("clojure.core", "seq?");
MergeWithVar = RT.var("clojure.core", "merge-with");
}
public SelectOptionRewardHandler() {
}
/// <summary>
/// The chosen :select/option name comes with the request fields (extra); its option's rewards are
/// run through reward-effect and their effects joined.
/// </summary>
public override Object invoke(Object reward, Object prop, Object context,Object extra) {
object rewardIsSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(reward);
object rewardMap = (rewardIsSeq is bool ? (bool)rewardIsSeq : rewardIsSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq) reward)) : reward;
object extraIsSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(extra);
object extraMap = (extraIsSeq is bool ? (bool)extraIsSeq : extraIsSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq) extra)) : extra;
Object options = RT.get(rewardMap, SelectOptionsKey);
// The option name is read from extra, not from the reward. extra may be a map or a
// keyword-argument seq.
Object optionName = RT.get(extraMap, SelectOptionKey);
OptionNameMatcher matcher = new OptionNameMatcher();
matcher.ExpectedName = optionName;
// filter is lazy and first takes the earliest match, so with duplicate names the first option in
// :select/options wins and later ones are never tested.
Object option = ((IFn)FirstVar.getRawRoot()).invoke(((IFn)FilterVar.getRawRoot()).invoke(matcher, options));
// No match, including a nil or empty :select/options, raises ex-info. Its data carries :reason
// :error-option, the prop's :prop/id and the requested name. The prop is read directly here,
// without destructuring.
if (option == null) {
throw (Exception)((IFn)ExInfoVar.getRawRoot()).invoke("no such option.", new PersistentArrayMap(new Object[] {ReasonKey, ErrorOptionKey, PropIdKey, ((IFn)PropIdKey).invoke(prop), SelectOptionKey, optionName}));
}
DeferredRewardEffect effect = new DeferredRewardEffect();
effect.prop = prop;
effect.context = context;
effect.ExtraArg = extra;
// The rewards get the context argument as passed, not a destructured map. Effects are joined with
// merge-with concat as in the lottery handler, and an option with no :option/rewards yields nil.
return ((IFn)ApplyVar.getRawRoot()).invoke(MergeWithVar.getRawRoot(), ConcatVar.getRawRoot(), ((IFn)MapVar.getRawRoot()).invoke(effect, ((IFn)OptionRewardsKey).invoke(option)));
}
public override bool HasArity(int arity) {
if (arity == 4) { return true; } else { return false; }
}}
namespace nornerio.prop {
public static class effect_expr_10 {
/// <summary>
/// Registers the select handler under :reward.type/select; this is the last step Initialize runs.
/// </summary>
public static void eval() {
((MultiFn)RT.var("nornerio.prop.effect", "reward-effect").getRawRoot()).addMethod(Keyword.intern("reward.type", "select"), (IFn)(new SelectOptionRewardHandler()));
}
}
}
