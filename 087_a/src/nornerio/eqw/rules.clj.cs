/*
 * Binds the rule-building Vars of the nornerio.eqw.rules namespace when the eval methods run. Two
 * Vars hold tables that map outcome keywords to a :name string. ->base-rules is a multimethod that
 * dispatches on its first argument: its :default method yields nil, and its :prisavio method hands
 * the options to BaseRulesData.Prisavio. ->rules turns its argument into a map and merges four
 * maps in order: default-rules, the base rules for :rule and :rule-opts, the raise rules for the
 * :raise option, and the caller's map. The multimethod has to be created by rules_expr_19 before
 * rules_expr_20 and rules_expr_22 add methods to it. These classes share state only through
 * namespace Vars, and each function reads those Vars when it is called.
 */
using System;
using clojure.lang;

namespace nornerio.eqw {
public static class rules_expr_17 {
public static void eval() {
// RT.var interns the Var in nornerio.eqw.rules if it is not there yet, so this binding works
// whether or not other code has referred to the Var first.
var f = clojure.lang.RT.var("nornerio.eqw.rules", "eqw-default-style-details");
// The root value has fifteen outcome keywords, each mapped to a one-entry map holding a :name
// string. Besides the boss and challenger slam and win outcomes, it holds challenger-great-slam
// levels 4 through 8, a -super level and three dig-bottom styles. mapUniqueKeys takes the keys as
// already distinct, so any new entry needs a key that is not yet in the list.
f.bindRoot((clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((String)null, "boss-small-slam"), (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((String)null, "name"), "小光"}), clojure.lang.Keyword.intern((String)null, "challenger-small-slam"), (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((String)null, "name"), "2级"}), clojure.lang.Keyword.intern((String)null, "challenger-great-slam"), (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((String)null, "name"), "3级"}), clojure.lang.Keyword.intern((String)null, "challenger-win"), (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((String)null, "name"), "1级"}), clojure.lang.Keyword.intern((String)null, "challenger-great-slam-7"), (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((String)null, "name"), "7级"}), clojure.lang.Keyword.intern((String)null, "boss-great-slam"), (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((String)null, "name"), "大光"}), clojure.lang.Keyword.intern((String)null, "dig-bottom-tractor"), (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((String)null, "name"), "四扣"}), clojure.lang.Keyword.intern((String)null, "challenger-great-slam-8"), (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((String)null, "name"), "8级"}), clojure.lang.Keyword.intern((String)null, "challenger-great-slam-5"), (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((String)null, "name"), "5级"}), clojure.lang.Keyword.intern((String)null, "dig-bottom-single"), (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((String)null, "name"), "单扣"}), clojure.lang.Keyword.intern((String)null, "challenger-great-slam-4"), (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((String)null, "name"), "4级"}), clojure.lang.Keyword.intern((String)null, "challenger-great-slam-super"), (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((String)null, "name"), "8+级"}), clojure.lang.Keyword.intern((String)null, "challenger-great-slam-6"), (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((String)null, "name"), "6级"}), clojure.lang.Keyword.intern((String)null, "dig-bottom-pair"), (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((String)null, "name"), "双扣"}), clojure.lang.Keyword.intern((String)null, "boss-win"), (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((String)null, "name"), "过庄"})}));
// The metadata carries :doc and source-position keys (:line, :column, :file and a :source-span
// map). It sits on the Var, so code that derefs the Var gets only the map above.
f.setMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((String)null, "doc"), "二七王/三人二七王默认名堂详情", clojure.lang.Keyword.intern((String)null, "source-span"), (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((String)null, "start-line"), 163, clojure.lang.Keyword.intern((String)null, "start-column"), 2, clojure.lang.Keyword.intern((String)null, "end-line"), 179, clojure.lang.Keyword.intern((String)null, "end-column"), 37}), clojure.lang.Keyword.intern((String)null, "column"), 2, clojure.lang.Keyword.intern((String)null, "line"), 163, clojure.lang.Keyword.intern((String)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/rules.cljc"}));
}
}
public static class rules_expr_18 {
public static void eval() {
var f = clojure.lang.RT.var("nornerio.eqw.rules", "ndh-default-style-details");
// This table has the same shape as eqw-default-style-details but only nine keys: the boss and
// challenger slam and win outcomes, boss-win and the three dig-bottom styles, with no numbered
// great-slam levels. Shared keys such as boss-small-slam and challenger-small-slam carry a
// different :name here, while the dig-bottom entries and boss-win carry the same one. The table
// chosen therefore changes the name attached to the same outcome.
f.bindRoot((clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((String)null, "boss-small-slam"), (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((String)null, "name"), "光头"}), clojure.lang.Keyword.intern((String)null, "challenger-small-slam"), (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((String)null, "name"), "小光"}), clojure.lang.Keyword.intern((String)null, "challenger-great-slam"), (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((String)null, "name"), "大光"}), clojure.lang.Keyword.intern((String)null, "challenger-win"), (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((String)null, "name"), "垮庄"}), clojure.lang.Keyword.intern((String)null, "boss-great-slam"), (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((String)null, "name"), "清光"}), clojure.lang.Keyword.intern((String)null, "dig-bottom-tractor"), (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((String)null, "name"), "四扣"}), clojure.lang.Keyword.intern((String)null, "dig-bottom-single"), (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((String)null, "name"), "单扣"}), clojure.lang.Keyword.intern((String)null, "dig-bottom-pair"), (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((String)null, "name"), "双扣"}), clojure.lang.Keyword.intern((String)null, "boss-win"), (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((String)null, "name"), "过庄"})}));
f.setMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((String)null, "doc"), "三打哈/二打哈默认名堂详情", clojure.lang.Keyword.intern((String)null, "source-span"), (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((String)null, "start-line"), 181, clojure.lang.Keyword.intern((String)null, "start-column"), 2, clojure.lang.Keyword.intern((String)null, "end-line"), 191, clojure.lang.Keyword.intern((String)null, "end-column"), 37}), clojure.lang.Keyword.intern((String)null, "column"), 2, clojure.lang.Keyword.intern((String)null, "line"), 181, clojure.lang.Keyword.intern((String)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/rules.cljc"}));
}
}
}
/// <summary>
/// Dispatch function for the -&gt;base-rules multimethod. The dispatch value is the first argument
/// unchanged, and opts plays no part. For example, (-&gt;base-rules :prisavio opts) dispatches on
/// :prisavio, and a value with no registered method falls through to the :default method.
/// </summary>
public class BaseRulesDispatchFn : clojure.lang.AFunction{


public BaseRulesDispatchFn(){
}
public override Object invoke(Object type, Object _opts){
Object dispatchValue = type;

return dispatchValue;
}
/// <summary>
/// Only two-argument calls are accepted, which matches the (type, opts) parameters of the methods
/// registered below.
/// </summary>
public override bool HasArity(int n){
if(n != 2){return false;}
return true;
}

}
namespace nornerio.eqw {
public static class rules_expr_19 {
public static void eval() {
// The metadata is set before the check, so :doc and :file are present even when an existing
// multimethod is kept.
clojure.lang.Var baseRulesVar = clojure.lang.RT.var("nornerio.eqw.rules", "->base-rules");
baseRulesVar.setMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((String)null, "doc"), "构造 type 类型的二七王游戏默认规则", clojure.lang.Keyword.intern((String)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/rules.cljc"}));
bool hasRoot = baseRulesVar.hasRoot();
// This acts as a reload guard. A new MultiFn is made only when the Var has no root or its value is
// not a MultiFn. If eval runs again after methods were added, the existing MultiFn keeps its
// :default and :prisavio methods; replacing it would drop them until they were registered again.
if (!(hasRoot && ((clojure.lang.IDeref)(object)baseRulesVar).deref() is clojure.lang.MultiFn)) {
clojure.lang.Var defVar = clojure.lang.RT.var("nornerio.eqw.rules", "->base-rules");
// The default dispatch value is :default, and dispatch looks up the global-hierarchy Var, so an
// isa? relation derived there lets a keyword reach its parent's method. withMeta returns a new
// function carrying the position metadata, and that new function becomes the dispatch function.
defVar.bindRoot((clojure.lang.MultiFn)(object)(new MultiFn("->base-rules", (clojure.lang.IFn)(object)((clojure.lang.IObj)(object)new BaseRulesDispatchFn()).withMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((String)null, "line"), 195, clojure.lang.Keyword.intern((String)null, "column"), 4, clojure.lang.Keyword.intern((String)null, "source-span"), (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((String)null, "start-line"), 195, clojure.lang.Keyword.intern((String)null, "start-column"), 4, clojure.lang.Keyword.intern((String)null, "end-line"), 195, clojure.lang.Keyword.intern((String)null, "end-column"), 25})})), (Object)clojure.lang.Keyword.intern((String)null, "default"), (IRef)clojure.lang.RT.var("clojure.core", "global-hierarchy"))));
defVar.setMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((String)null, "doc"), "构造 type 类型的二七王游戏默认规则", clojure.lang.Keyword.intern((String)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/rules.cljc"}));
}
}
}
}
/// <summary>
/// Method for the :default dispatch value, which returns null (Clojure nil) for any type without a
/// method of its own. In -&gt;rules this nil is one of the arguments to merge, which skips nil. An
/// unknown :rule therefore adds nothing, and the result comes from default-rules, the raise rules
/// and the caller's map.
/// </summary>
public class DefaultBaseRulesFn : clojure.lang.AFunction{


public DefaultBaseRulesFn(){
}
public override Object invoke(Object _type, Object _opts){
return null;
}
public override bool HasArity(int n){
if(n != 2){return false;}
return true;
}

}
namespace nornerio.eqw {
public static class rules_expr_20 {
public static void eval() {
// The cast needs ->base-rules to already hold a MultiFn, so rules_expr_19.eval has to run first;
// otherwise the cast fails and no :default method is registered.
clojure.lang.Var baseRulesVar = clojure.lang.RT.var("nornerio.eqw.rules", "->base-rules");
((MultiFn)baseRulesVar.getRawRoot()).addMethod((Object)clojure.lang.Keyword.intern((String)null, "default"), (clojure.lang.IFn)(object)new DefaultBaseRulesFn());
}
}
}
/// <summary>
/// Implementation of -&gt;rules. The static fields hold Vars, not their values. invoke reads each
/// root through getRawRoot on every call, so rebinding default-rules, -&gt;base-rules or
/// -&gt;raise-rules takes effect on the next call. Because RT.var interns Vars, these fields can be
/// set before those Vars are bound, but the Vars must be bound before invoke runs.
/// </summary>
public class RulesFn : clojure.lang.AFunction{

 /// <summary>
 /// Keywords are interned once and reused. :rule and :rule-opts are read from the argument map, and
 /// :raise is read from the rule options.
 /// </summary>
 internal static Keyword RaiseKey = clojure.lang.Keyword.intern((String)null, "raise");
 internal static Keyword RuleKey = clojure.lang.Keyword.intern((String)null, "rule");
 internal static Keyword RuleOptsKey = clojure.lang.Keyword.intern((String)null, "rule-opts");
 internal static Var BaseRulesVar = (Var)((IFn)(object)clojure.lang.RT.var("nornerio.eqw.rules", "->base-rules"));
 internal static Var MergeVar = (Var)((IFn)(object)clojure.lang.RT.var("clojure.core", "merge"));
 internal static Var SeqVar = (Var)((IFn)(object)clojure.lang.RT.var("clojure.core", "seq"));
 internal static Var RaiseRulesVar = (Var)((IFn)(object)clojure.lang.RT.var("nornerio.eqw.rules", "->raise-rules"));
 internal static Var DefaultRulesVar = (Var)((IFn)(object)clojure.lang.RT.var("nornerio.eqw.rules", "default-rules"));
 internal static Var IsSeqVar = (Var)((IFn)(object)clojure.lang.RT.var("clojure.core", "seq?"));

public override Object invoke(Object rules){
// The argument may be a map or a seq of alternating keys and values, such as a list; seq? decides
// which form it is.
Object isSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(rules);
// Clojure truthiness: a bool result is used as it is, and any other result counts as true when it
// is not null.
bool ifTest = (bool)((isSeq is bool ? (bool)isSeq : isSeq != null));
// In the seq form, items are paired in order. For example, '(:rule :prisavio :rule-opts {:raise
// n}) becomes {:rule :prisavio, :rule-opts {:raise n}}, and a repeated key keeps its later value.
// Any argument that is not a seq, such as a map or nil, is used as it is.
Object ruleMap = (Object)(ifTest ?
PersistentHashMap.create((clojure.lang.ISeq)(object)(((IFn)SeqVar.getRawRoot()).invoke((Object)(clojure.lang.ISeq)rules))) : rules);
// RT.get gives null when the key is missing or ruleMap is null. A missing :rule therefore
// dispatches ->base-rules on nil, which reaches the :default method unless a method is registered
// for nil.
Object rule = clojure.lang.RT.get(ruleMap, (Object)RuleKey);
Object ruleOpts = clojure.lang.RT.get(ruleMap, (Object)RuleOptsKey);

// On shared keys, later maps win. The caller's map overrides the raise rules, the raise rules
// override the base rules, and the base rules override default-rules. For example, with :k 1 in
// default-rules, :k 2 from the base rules and :k 3 from the caller, the result has :k 3. The
// caller's :rule and :rule-opts stay in the result. (:raise rule-opts) is nil when rule-opts is
// nil or has no :raise. The arguments are computed left to right, so ->base-rules runs before
// ->raise-rules.
return 
((IFn)MergeVar.getRawRoot()).invoke((Object)DefaultRulesVar.getRawRoot(), 
(Object)(((IFn)BaseRulesVar.getRawRoot()).invoke(rule, 
ruleOpts)), 
(Object)(((IFn)RaiseRulesVar.getRawRoot()).invoke((Object)(((IFn)(object)RaiseKey)).invoke(ruleOpts))), 
ruleMap);
}
/// <summary>
/// Only one-argument calls are accepted: the single rules map or seq.
/// </summary>
public override bool HasArity(int n){
if(n != 1){return false;}
return true;
}

}
namespace nornerio.eqw {
public static class rules_expr_21 {
public static void eval() {
// Binding replaces any earlier root of ->rules with a new RulesFn. Since RulesFn reads its other
// Vars at call time, ->base-rules, ->raise-rules and default-rules may be bound after this runs.
var f = clojure.lang.RT.var("nornerio.eqw.rules", "->rules");
f.bindRoot((clojure.lang.IFn)(object)new RulesFn());
// The :arglists entry records the form {:keys [rule rule-opts] :as rules}, which doc shows as the
// call signature. invoke does not destructure; it reads :rule and :rule-opts itself with RT.get.
f.setMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((String)null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)(object)new Object[]{(clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new Object[]{(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((String)null, "keys"), (clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new Object[]{Symbol.intern((String)null, "rule"), Symbol.intern((String)null, "rule-opts")}), clojure.lang.Keyword.intern((String)null, "as"), Symbol.intern((String)null, "rules")})})}), clojure.lang.Keyword.intern((String)null, "doc"), "构造二七王游戏规则", clojure.lang.Keyword.intern((String)null, "source-span"), (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((String)null, "start-line"), 199, clojure.lang.Keyword.intern((String)null, "start-column"), 2, clojure.lang.Keyword.intern((String)null, "end-line"), 205, clojure.lang.Keyword.intern((String)null, "end-column"), 17}), clojure.lang.Keyword.intern((String)null, "column"), 2, clojure.lang.Keyword.intern((String)null, "line"), 199, clojure.lang.Keyword.intern((String)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/rules.cljc"}));
}
}
}
/// <summary>
/// Base rules for the :prisavio type. The keywords and Vars cached below name the rule fields and
/// helpers it builds from, such as multipliers, dig-bottom styles, bid limits and score sections.
/// </summary>
public class PrisavioRulesFn : clojure.lang.AFunction{

 internal static Keyword MultiOneBidGreater = clojure.lang.Keyword.intern((String)null, "multi-1-bid>");
 internal static Keyword StyleDetails = clojure.lang.Keyword.intern((String)null, "style-details");
 internal static Keyword BossSmallSlam = clojure.lang.Keyword.intern((String)null, "boss-small-slam");
 internal static Keyword Multiplier = clojure.lang.Keyword.intern((String)null, "multiplier");
 internal static Keyword LessOrEqual = clojure.lang.Keyword.intern((String)null, "<=");
 internal static Keyword RKey = clojure.lang.Keyword.intern((String)null, "r");
 internal static Keyword ChallengerSmallSlam = clojure.lang.Keyword.intern((String)null, "challenger-small-slam");
 internal static Keyword ChallengerGreatSlam = clojure.lang.Keyword.intern((String)null, "challenger-great-slam");
 internal static Keyword Greater = clojure.lang.Keyword.intern((String)null, ">");
 internal static Keyword If = clojure.lang.Keyword.intern((String)null, "if");
 internal static Keyword GiveUpMinBid = clojure.lang.Keyword.intern((String)null, "give-up-min-bid");
 internal static Keyword DealerBid = clojure.lang.Keyword.intern((String)null, "dealer-bid");
 internal static Keyword Boss = clojure.lang.Keyword.intern((String)null, "boss");
 internal static Keyword ChallengerWin = clojure.lang.Keyword.intern((String)null, "challenger-win");
 internal static Keyword ChallengerGreatSlam7 = clojure.lang.Keyword.intern((String)null, "challenger-great-slam-7");
 internal static Keyword Default = clojure.lang.Keyword.intern((String)null, "default");
 internal static Keyword Pair = clojure.lang.Keyword.intern((String)null, "pair");
 internal static Keyword Independence = clojure.lang.Keyword.intern((String)null, "independence");
 internal static Keyword BossGreatSlam = clojure.lang.Keyword.intern((String)null, "boss-great-slam");
 internal static Keyword Simple = clojure.lang.Keyword.intern((String)null, "simple");
 internal static Keyword DigMultiplier = clojure.lang.Keyword.intern((String)null, "dig-multiplier");
 internal static Keyword Camp = clojure.lang.Keyword.intern((String)null, "camp");
 internal static Keyword HintMainCards = clojure.lang.Keyword.intern((String)null, "hint-main-cards?");
 internal static Keyword MaximumBid = clojure.lang.Keyword.intern((String)null, "maximum-bid");
 internal static Keyword TypeKey = clojure.lang.Keyword.intern((String)null, "type");
 internal static Keyword ChallengerWinScoreSection = clojure.lang.Keyword.intern((String)null, "challenger-win-score-section");
 internal static Keyword DigBottom = clojure.lang.Keyword.intern((String)null, "dig-bottom");
 internal static Keyword Vice = clojure.lang.Keyword.intern((String)null, "vice");
 internal static Keyword ChallengerGreatSlam8 = clojure.lang.Keyword.intern((String)null, "challenger-great-slam-8");
 internal static Keyword PointFactor = clojure.lang.Keyword.intern((String)null, "point-factor");
 internal static Keyword Final = clojure.lang.Keyword.intern((String)null, "final");
 internal static Keyword Seven = clojure.lang.Keyword.intern((String)null, "7");
 internal static Keyword GiveUp = clojure.lang.Keyword.intern((String)null, "give-up");
 internal static Keyword Slash = clojure.lang.Keyword.intern((String)null, "/");
 internal static Keyword NoBid = clojure.lang.Keyword.intern((String)null, "no-bid");
 internal static Keyword HideBuriedCards = clojure.lang.Keyword.intern((String)null, "hide-buried-cards?");
 internal static Keyword Challenger = clojure.lang.Keyword.intern((String)null, "challenger");
 internal static Keyword ChallengerGreatSlam5 = clojure.lang.Keyword.intern((String)null, "challenger-great-slam-5");
 internal static Keyword RoundsTotal = clojure.lang.Keyword.intern((String)null, "rounds-total");
 internal static Keyword RemoveStrCards = clojure.lang.Keyword.intern((String)null, "remove-str-cards");
 internal static Keyword BottomBonus = clojure.lang.Keyword.intern((String)null, "bottom-bonus");
 internal static Keyword TotalChallengerScore = clojure.lang.Keyword.intern((String)null, "total-challenger-score");
 internal static Keyword DigCombiMultiplier = clojure.lang.Keyword.intern((String)null, "dig-combi->multplier");
 internal static Keyword ChallengerScoreDiff = clojure.lang.Keyword.intern((String)null, "challenger-score-diff");
 internal static Keyword From = clojure.lang.Keyword.intern((String)null, "from");
 internal static Keyword Max = clojure.lang.Keyword.intern((String)null, "max");
 internal static Keyword Score = clojure.lang.Keyword.intern((String)null, "score");
 internal static Keyword Opts = clojure.lang.Keyword.intern((String)null, "opts");
 internal static Keyword GiveUpGreater = clojure.lang.Keyword.intern((String)null, "give-up>");
 internal static Keyword PairsCount = clojure.lang.Keyword.intern((String)null, "pairs-count");
 internal static Keyword Count = clojure.lang.Keyword.intern((String)null, "count");
 internal static Keyword ChongGuanFactor = clojure.lang.Keyword.intern((String)null, "chong-guan-factor");
 internal static Keyword ChallengerGreatSlam4 = clojure.lang.Keyword.intern((String)null, "challenger-great-slam-4");
 internal static Keyword BKey = clojure.lang.Keyword.intern((String)null, "b");
 internal static Keyword Two = clojure.lang.Keyword.intern((String)null, "2");
 internal static Keyword Styles = clojure.lang.Keyword.intern((String)null, "styles");
 internal static Keyword ChallengerScore = clojure.lang.Keyword.intern((String)null, "challenger-score");
 internal static Keyword Order = clojure.lang.Keyword.intern((String)null, "order");
 internal static Keyword Point = clojure.lang.Keyword.intern((String)null, "point");
 internal static Keyword ChongGuan = clojure.lang.Keyword.intern((String)null, "chong-guan");
 internal static Keyword ChallengerGreatSlamSuper = clojure.lang.Keyword.intern((String)null, "challenger-great-slam-super");
 internal static Keyword ChallengerGreatSlam6 = clojure.lang.Keyword.intern((String)null, "challenger-great-slam-6");
 internal static Keyword ScoreStrategy = clojure.lang.Keyword.intern((String)null, "score-strategy");
 internal static Keyword Rounds = clojure.lang.Keyword.intern((String)null, "rounds");
 internal static Keyword WithKings = clojure.lang.Keyword.intern((String)null, "with-kings");
 internal static Keyword WithoutKings = clojure.lang.Keyword.intern((String)null, "without-kings");
 internal static Keyword BossWin = clojure.lang.Keyword.intern((String)null, "boss-win");
 internal static Keyword Kings = clojure.lang.Keyword.intern((String)null, "kings");
 internal static Keyword PlayersNum = clojure.lang.Keyword.intern((String)null, "players-num");
 internal static Keyword Chief = clojure.lang.Keyword.intern((String)null, "chief");
 internal static Keyword BeatEachOther = clojure.lang.Keyword.intern((String)null, "beat-each-other");
 internal static Keyword UseChongGuan = clojure.lang.Keyword.intern((String)null, "use-chong-guan?");
 internal static Var MergeVar = (Var)((IFn)(object)clojure.lang.RT.var("clojure.core", "merge"));
 internal static Var HashMapVar = (Var)((IFn)(object)clojure.lang.RT.var("clojure.core", "hash-map"));
 internal static Var MultiplierConfigVar = (Var)((IFn)(object)clojure.lang.RT.var("nornerio.eqw.rules", "->multiplier-config"));
 internal static Var IncVar = (Var)((IFn)(object)clojure.lang.RT.var("clojure.core", "inc"));
 internal static Var ApplyVar = (Var)((IFn)(object)clojure.lang.RT.var("clojure.core", "apply"));
 internal static Var DefaultDigBottomStylesVar = (Var)((IFn)(object)clojure.lang.RT.var("nornerio.eqw.rules", "default-dig-bottom-styles"));
 internal static Var ChallengerWinScoresPerSectionVar = (Var)((IFn)(object)clojure.lang.RT.var("nornerio.eqw.rules", "->challenger-win-scores-per-section"));
 internal static Var ConcatVar = (Var)((IFn)(object)clojure.lang.RT.var("clojure.core", "concat"));
 internal static Var SeqVar = (Var)((IFn)(object)clojure.lang.RT.var("clojure.core", "seq"));
 internal static Var VectorVar = (Var)((IFn)(object)clojure.lang.RT.var("clojure.core", "vector"));
 internal static Var EqwDefaultStyleDetailsVar = (Var)((IFn)(object)clojure.lang.RT.var("nornerio.eqw.rules", "eqw-default-style-details"));
 internal static Var MaxChallengerScoreVar = (Var)((IFn)(object)clojure.lang.RT.var("nornerio.eqw.rules", "max-challenger-score"));
 internal static Var IsSeqVar = (Var)((IFn)(object)clojure.lang.RT.var("clojure.core", "seq?"));
 internal static Var RemoveStrCardsVar = (Var)((IFn)(object)clojure.lang.RT.var("nornerio.eqw.rules", "->remove-str-cards"));
 internal static Var DigMultiplierConfigVar = (Var)((IFn)(object)clojure.lang.RT.var("nornerio.eqw.rules", "->dig-multiplier-config"));
 internal static Var ListVar = (Var)((IFn)(object)clojure.lang.RT.var("clojure.core", "list"));
 internal static Var LessVar = (Var)((IFn)(object)clojure.lang.RT.var("clojure.core", "<"));
 internal static Var HashSetVar = (Var)((IFn)(object)clojure.lang.RT.var("clojure.core", "hash-set"));
/// <summary>
/// The prisavio rules, eqw for three players, for the options `opts`.
/// </summary>
public override object invoke(object type, object opts){
// type is not read here because the multimethod has already dispatched on it. This method is
// reached when type is :prisavio, or when type derives from :prisavio in global-hierarchy.
// Whatever BaseRulesData.Prisavio returns for opts becomes the base rules, which ->rules merges
// over default-rules.
return BaseRulesData.Prisavio(opts);
}
/// <summary>
/// Two arguments only: the (type, opts) pair passed on by the multimethod.
/// </summary>
public override bool HasArity(int n){
if(n != 2){return false;}
return true;
}

}
namespace nornerio.eqw {
/// <summary>
/// addMethod keys the method by :prisavio in the MultiFn's method table. Running eval again
/// replaces the earlier PrisavioRulesFn instead of adding a second one.
/// </summary>
public static class rules_expr_22 {
public static void eval() {
// Adds the prisavio method to ->base-rules. This needs the multimethod to have been created
// beforehand.
var baseRulesVar = clojure.lang.RT.var("nornerio.eqw.rules", "->base-rules");
((MultiFn)baseRulesVar.getRawRoot()).addMethod((Object)clojure.lang.Keyword.intern((String)null, "prisavio"), (clojure.lang.IFn)(object)new PrisavioRulesFn());
}
}
public static class rules_expr_23 {
public static void eval() {
}
}
}
