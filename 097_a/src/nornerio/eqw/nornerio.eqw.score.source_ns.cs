/*
 * Defines the Clojure-runtime scoring functions for the nornerio.eqw.score namespace. Two
 * multimethods, camp-points and round-multiplier, take a rule tuple [type opts] and route on its
 * type to the method classes registered by the score_expr Register methods. Each creating Register
 * must run before the Register calls that add methods, because those calls cast the var's raw root
 * to MultiFn. total-multiplier folds per-rule multipliers into one signed weight, and
 * mk-score-final builds closures that attach a :final value to a detail map. Map arguments may
 * also arrive as seqs of alternating keys and values, which each function turns into a hash map
 * before reading keys.
 */
using System.Linq;
using clojure.lang;

namespace nornerio.eqw {
public static class score_expr_10{static public void Register(){
// Attaches the doc and file metadata to the var first, so the var carries it even when the branch
// below leaves an existing root in place.
RT.var("nornerio.eqw.score", "camp-points").setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "doc"),"Calculate a camp get points from a single rule,\n   the rule is a tuple of `[type opts]`",Keyword.intern(null, "file"),"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/score.cljc"));
// The var is looked up again by namespace and name, which gives the same interned Var that
// received the metadata above.
Var campPointsVar = RT.var("nornerio.eqw.score", "camp-points");
{object currentRoot = ((campPointsVar.hasRoot()) ? campPointsVar
.deref() : null);
// A new MultiFn is bound only when the root is not already one, including when the var has no
// root. Re-running Register therefore keeps a multimethod that already has methods added.
if ((!((currentRoot is MultiFn))) ) {
Var multiFnVar = RT.var("nornerio.eqw.score", "camp-points");
// Dispatch goes through FirstElement, with :default as the fallback dispatch value and the global
// hierarchy for isa? matching. Any methods added later attach to this MultiFn instance.
multiFnVar.bindRoot((object)new MultiFn("camp-points",(IFn)((IObj)(new FirstElement())).withMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "line"),82,Keyword.intern(null, "column"),4,Keyword.intern(null, "source-span"),RT.mapUniqueKeys(Keyword.intern(null, "start-line"),82,Keyword.intern(null, "start-column"),4,Keyword.intern(null, "end-line"),83,Keyword.intern(null, "end-column"),10))),Keyword.intern(null, "default"),(IRef)RT.var("clojure.core", "global-hierarchy")));
// The metadata is set again after bindRoot, so the freshly bound var keeps the doc and file
// entries.
multiFnVar.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "doc"),"Calculate a camp get points from a single rule,\n   the rule is a tuple of `[type opts]`",Keyword.intern(null, "file"),"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/score.cljc"));
}
    }
}
}
}

/// <summary>
/// The :simple camp-points method reads the detail value named by the rule's :from option.
/// </summary>
public class SimpleRuleScorer : AFunction{

internal static Keyword FromKey = Keyword.intern(null, "from");
internal static Var NthVar = RT.var("clojure.core", "nth");
internal static Var SeqVar = RT.var("clojure.core", "seq");
internal static Var SeqPredicateVar = RT.var("clojure.core", "seq?");
public SimpleRuleScorer(){}
/// <summary>
/// Takes the [type opts] rule and the detail map. Example: rule [:simple {:from :kills}] with
/// detail {:kills 3} returns 3.
/// </summary>
public override object invoke(object rule, object detail){
// nth with a null default gives nil instead of throwing when the rule is shorter than two
// elements.
object ruleType = ((IFn)NthVar.getRawRoot()).invoke(rule,0L,null);
object opts = ((IFn)NthVar.getRawRoot()).invoke(rule,1L,null);
object isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(opts);
// Clojure truthiness is used here: only nil and false are false. When opts is a seq such as (:from
// :kills), it is rebuilt as a hash map so the keyword lookup below works.
object optsMap = (((isSeq is bool) ? (bool)isSeq :
isSeq != null)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar
.getRawRoot()).invoke((ISeq)opts)) : opts;
// If opts has no :from entry, fromKey is nil, and the lookup below then looks for a nil key.
object fromKey = RT.get(optsMap,FromKey);
// A missing key yields 0, so a camp with no recorded value scores zero rather than nil.
return RT.get(detail,fromKey,0L);
}
/// <summary>
/// Only the two-argument call (rule, detail) is accepted.
/// </summary>
public override bool HasArity(int i){
if(i!=2){
return false;}
return true;
}
}
namespace nornerio.eqw {
/// <summary>
/// Adds SimpleRuleScorer under :simple. This needs the MultiFn root that score_expr_10.Register
/// creates.
/// </summary>
public static class score_expr_11{static public void Register(){
((MultiFn)RT.var("nornerio.eqw.score", "camp-points").getRawRoot()).addMethod(Keyword.intern(null, "simple"),(IFn)new SimpleRuleScorer());
    }
}
}

/// <summary>
/// The :bottom-score camp-points method multiplies the detail's :bottom-score by its
/// :dig-multiplier.
/// </summary>
public class BottomBonusScorer : AFunction{

internal static Keyword BottomScoreKey = Keyword.intern(null, "bottom-score");
internal static Keyword DigMultiplierKey = Keyword.intern(null, "dig-multiplier");
internal static Var SeqVar = RT.var("clojure.core", "seq");
internal static Var SeqPredicateVar = RT.var("clojure.core", "seq?");
internal static Var MultiplyVar = RT.var("clojure.core", "*");
public BottomBonusScorer(){}
/// <summary>
/// The rule argument is never read here; the result depends only on the detail. Example:
/// {:bottom-score 10 :dig-multiplier 2} gives 20.
/// </summary>
public override object invoke(object rule, object detail){
object isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(detail);
object detailMap = (((isSeq is bool) ? (bool)isSeq :
isSeq != null)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar
.getRawRoot()).invoke((ISeq)detail)) : detail;
// No default is given, so :bottom-score must be present and numeric for the multiplication below.
object bottomScore = RT.get(detailMap,BottomScoreKey);
// A missing :dig-multiplier defaults to 0, which makes the bonus 0 whatever the bottom score is.
object digMultiplier = RT.get(detailMap,DigMultiplierKey,0L);
return ((IFn)MultiplyVar.getRawRoot()).invoke(bottomScore,digMultiplier);
}
public override bool HasArity(int i){
if(i!=2){
return false;}
return true;
}
}
namespace nornerio.eqw {
public static class score_expr_12{static public void Register(){
((MultiFn)RT.var("nornerio.eqw.score", "camp-points").getRawRoot()).addMethod(Keyword.intern(null, "bottom-bonus"),(IFn)new BottomBonusScorer());
    }
}
}

namespace nornerio.eqw {
public static class score_expr_13{static public void Register(){
    }
}
}

/// <summary>
/// Dispatch function of the round-multiplier multimethod. It receives the same three arguments as
/// each method.
/// </summary>
public class RoundMultiplierSimple : AFunction{

internal static Var NthVar = RT.var("clojure.core", "nth");
public RoundMultiplierSimple(){}
public override object invoke(object rule, object points, object bidding){
object ruleType = ((IFn)NthVar.getRawRoot()).invoke(rule,0L,null);
object opts = ((IFn)NthVar.getRawRoot()).invoke(rule,1L,null);
// The rule's first element, its type keyword, is the dispatch value. Example: [:bid {...}] routes
// to the method added under :bid.
return ruleType;
}
/// <summary>
/// Three arguments are required: rule, points and bidding.
/// </summary>
public override bool HasArity(int i){
if(i!=3){
return false;}
return true;
}
}
namespace nornerio.eqw {
public static class score_expr_14{static public void Register(){
// Uses the same create-once pattern as camp-points, here for round-multiplier.
RT.var("nornerio.eqw.score", "round-multiplier").setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "doc"),"Calculate multiplier base on a single rule,\n   the rule is a tuple `[type opts]`",Keyword.intern(null, "file"),"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/score.cljc"));
Var roundMultiplierVar = RT.var("nornerio.eqw.score", "round-multiplier");
{object currentRoot = ((roundMultiplierVar.hasRoot()) ? roundMultiplierVar
.deref() : null);
// An existing MultiFn root is left in place, so the :bid, :boss-win, :challenger-win and :give-up
// methods already added to it survive a repeated Register.
if ((!((currentRoot is MultiFn))) ) {
Var multiFnVar = RT.var("nornerio.eqw.score", "round-multiplier");
// RoundMultiplierSimple is the dispatch function, :default is the fallback value, and the global
// hierarchy is used.
multiFnVar.bindRoot((object)new MultiFn("round-multiplier",(IFn)((IObj)(new RoundMultiplierSimple())).withMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "line"),118,Keyword.intern(null, "column"),4,Keyword.intern(null, "source-span"),RT.mapUniqueKeys(Keyword.intern(null, "start-line"),118,Keyword.intern(null, "start-column"),4,Keyword.intern(null, "end-line"),119,Keyword.intern(null, "end-column"),10))),Keyword.intern(null, "default"),(IRef)RT.var("clojure.core", "global-hierarchy")));
multiFnVar.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "doc"),"Calculate multiplier base on a single rule,\n   the rule is a tuple `[type opts]`",Keyword.intern(null, "file"),"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/score.cljc"));
}
}
    }
}
}

/// <summary>
/// The :bid round-multiplier method passes the dealer's bid to find-multiplier together with the
/// rule options.
/// </summary>
public class BidMultiplierRule : AFunction{

internal static Keyword DealerBidKey = Keyword.intern(null, "dealer-bid");
internal static Var NthVar = RT.var("clojure.core", "nth");
internal static Var FindMultiplierVar = RT.var("nornerio.eqw.utils", "find-multiplier");
internal static Var SeqVar = RT.var("clojure.core", "seq");
internal static Var SeqPredicateVar = RT.var("clojure.core", "seq?");
public BidMultiplierRule(){}
/// <summary>
/// The points argument is not read; only bidding and the rule's opts affect the result.
/// </summary>
public override object invoke(object rule, object points, object bidding){
object ruleType = ((IFn)NthVar.getRawRoot()).invoke(rule,0L,null);
object opts = ((IFn)NthVar.getRawRoot()).invoke(rule,1L,null);
object isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(bidding);
object biddingMap = (((isSeq is bool) ? (bool)isSeq :
isSeq != null)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar
.getRawRoot()).invoke((ISeq)bidding)) : bidding;
// A missing :dealer-bid gives nil, and that nil is passed on to find-multiplier.
object dealerBid = RT.get(biddingMap,DealerBidKey);
return ((IFn)FindMultiplierVar.getRawRoot()).invoke(opts,dealerBid);
}
public override bool HasArity(int i){
if(i!=3){
return false;}
return true;
}
}
namespace nornerio.eqw {
public static class score_expr_15{static public void Register(){
((MultiFn)RT.var("nornerio.eqw.score", "round-multiplier").getRawRoot()).addMethod(Keyword.intern(null, "bid"),(IFn)new BidMultiplierRule());
    }
}
}

/// <summary>
/// The :boss-win method gives a multiplier only when the boss outscored the challenger, or when
/// both scored zero.
/// </summary>
public class BossWinMultiplierRule : AFunction{

internal static Keyword BossKey = Keyword.intern(null, "boss");
internal static Keyword ChallengerKey = Keyword.intern(null, "challenger");
internal static Var NthVar = RT.var("clojure.core", "nth");
internal static Var GreaterThanVar = RT.var("clojure.core", ">");
internal static Var FindMultiplierVar = RT.var("nornerio.eqw.utils", "find-multiplier");
internal static Var SeqVar = RT.var("clojure.core", "seq");
internal static Var EqualsVar = RT.var("clojure.core", "=");
internal static Var SeqPredicateVar = RT.var("clojure.core", "seq?");
public BossWinMultiplierRule(){}
public override object invoke(object rule, object points, object bidding){
object ruleType = ((IFn)NthVar.getRawRoot()).invoke(rule,0L,null);
object opts = ((IFn)NthVar.getRawRoot()).invoke(rule,1L,null);
object isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(points);
object pointsMap = (((isSeq is bool) ? (bool)isSeq :
isSeq != null)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar
.getRawRoot()).invoke((ISeq)points)) : points;
object boss = RT.get(pointsMap,BossKey);
object challenger = RT.get(pointsMap,ChallengerKey);
// Clojure's variadic = is true only when 0, boss and challenger are all equal, that is, when both
// scores are 0.
object bothZero = ((IFn)EqualsVar.getRawRoot()).invoke(0L,boss,challenger);
// Behaves as (or both-zero (> boss challenger)). Example: boss 5 and challenger 3 gives true; boss
// 3 and challenger 3 gives false.
object bossWins = (((bothZero is bool) ? (bool)bothZero :
bothZero != null)) ? bothZero : ((IFn)GreaterThanVar.getRawRoot()).invoke(boss,challenger);
// The challenger's score, not the margin, is what gets looked up. Example: 5 to 3 calls
// find-multiplier with 3, 0 to 0 calls it with 0, and 2 to 4 returns nil.
return (((bossWins is bool) ? (bool)bossWins :
bossWins != null)) ? ((IFn)FindMultiplierVar.getRawRoot()).invoke(opts,challenger) : null;
}
public override bool HasArity(int i){
if(i!=3){
return false;}
return true;
}
}
namespace nornerio.eqw {
public static class score_expr_16{static public void Register(){
((MultiFn)RT.var("nornerio.eqw.score", "round-multiplier").getRawRoot()).addMethod(Keyword.intern(null, "boss-win"),(IFn)new BossWinMultiplierRule());
    }
}
}

/// <summary>
/// The :challenger-win method is the counterpart of :boss-win, keyed on how far the challenger
/// leads.
/// </summary>
public class ChallengerWinMultiplierRule : AFunction{

internal static Keyword BossKey = Keyword.intern(null, "boss");
internal static Keyword ChallengerKey = Keyword.intern(null, "challenger");
internal static Var NthVar = RT.var("clojure.core", "nth");
internal static Var SubtractVar = RT.var("clojure.core", "-");
internal static Var FindMultiplierVar = RT.var("nornerio.eqw.utils", "find-multiplier");
internal static Var SeqVar = RT.var("clojure.core",
"seq");
internal static Var SeqPredicateVar = RT.var("clojure.core", "seq?");
internal static Var NotEqualsVar = RT.var("clojure.core", "not=");
public ChallengerWinMultiplierRule(){}
public override object invoke(object rule,object points,object bidding){
object ruleType = ((IFn)NthVar.getRawRoot()).invoke(rule,0L,null);
object opts = ((IFn)NthVar.getRawRoot()).invoke(rule,1L,null);
object isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(points);
object pointsMap = (((isSeq is bool) ? (bool)isSeq :
isSeq != null)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar
.getRawRoot()).invoke((ISeq)points)) : points;
object boss = RT.get(pointsMap,BossKey);
object challenger = RT.get(pointsMap,ChallengerKey);
// not= over three values is false only when all of them equal 0, so a 0 to 0 round never reaches
// the challenger branch. That case belongs to :boss-win.
object notBothZero = ((IFn)NotEqualsVar.getRawRoot()).invoke(0L,boss,challenger);
bool notBothZeroIsBool = notBothZero is bool;
if(((notBothZeroIsBool) ? ((
bool)notBothZero)!=false :
(notBothZero)!=null)){
// The double negation reduces to boss <= challenger, so a non-zero tie counts as a challenger win.
if((!(Numbers.lte(boss,challenger)==false))){

// Looks up the margin. Example: boss 2 and challenger 5 calls find-multiplier with 3; a 3 to 3 tie
// calls it with 0.
return ((IFn)FindMultiplierVar.getRawRoot()).invoke(opts,((IFn)SubtractVar
.getRawRoot()).invoke(challenger,boss));}
else{
// When boss is greater than challenger, this rule contributes nil. total-multiplier later drops
// nil values.
return null;}}
else{
return null;}
}
public override bool HasArity(int i){
if(i!=3){
return false;}
return true;
}
}
namespace nornerio.eqw {
public static class score_expr_17{static public void Register(){
((MultiFn)RT.var("nornerio.eqw.score", "round-multiplier").getRawRoot()).addMethod(Keyword.intern(null, "challenger-win"),(IFn)new ChallengerWinMultiplierRule());
    }
}
}

/// <summary>
/// The :give-up method gives a multiplier from the dealer's bid only when the dealer gave up.
/// </summary>
public class GiveUpMultiplierRule : AFunction{

internal static Keyword DealerGiveUpKey = Keyword.intern(null, "dealer-give-up?");
internal static Keyword DealerBidKey = Keyword.intern(null, "dealer-bid");
internal static Var NthVar = RT.var("clojure.core", "nth");
internal static Var FindMultiplierVar = RT.var("nornerio.eqw.utils", "find-multiplier");
internal static Var SeqVar = RT.var("clojure.core", "seq");
internal static Var SeqPredicateVar = RT.var("clojure.core", "seq?");
public GiveUpMultiplierRule(){}
public override object invoke(object rule, object points, object bidding){
object ruleType = ((IFn)NthVar.getRawRoot()).invoke(rule,0L,null);
object opts = ((IFn)NthVar.getRawRoot()).invoke(rule,1L,null);
object isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(bidding);
object biddingMap = (((isSeq is bool) ? (bool)isSeq :
isSeq != null)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar
.getRawRoot()).invoke((ISeq)bidding)) : bidding;
object dealerBid = RT.get(biddingMap,DealerBidKey);
// Any truthy value under :dealer-give-up? counts as giving up; nil or false yields a nil
// multiplier.
object dealerGaveUp = RT.get(biddingMap,DealerGiveUpKey);
bool dealerGaveUpIsBool = dealerGaveUp is bool;
// When the condition fails, find-multiplier is not called at all.
object multiplier =
(((dealerGaveUpIsBool) ? ((bool)dealerGaveUp)!=false : (dealerGaveUp)!=null)) ? ((IFn)FindMultiplierVar.getRawRoot()).invoke(opts,dealerBid) : null;
return multiplier;
}
public override bool HasArity(int i){
if(i!=3){
return false;}
return true;
}
}
namespace nornerio.eqw {
public static class score_expr_18{static public void Register(){
((MultiFn)RT.var("nornerio.eqw.score", "round-multiplier").getRawRoot()).addMethod(Keyword.intern(null, "give-up"),(IFn)new GiveUpMultiplierRule());
    }
}
}

namespace nornerio.eqw {
public static class score_expr_19{static public void Register(){
    }
}
}

/// <summary>
/// Computes a signed total multiplier for one player from playersCount and a map of per-rule
/// multipliers.
/// </summary>
public class TotalMultiplierFunction : AFunction{

internal static Keyword IsBossKey = Keyword.intern(null, "boss?");
internal static Keyword GiveUpKey = Keyword.intern(null, "give-up");
internal static Var ApplyVar = RT.var("clojure.core", "apply");
internal static Var SecondVar = RT.var("clojure.core", "second");
internal static Var SomeVar = RT.var("clojure.core", "some?");
internal static Var SeqVar = RT.var("clojure.core", "seq");
internal static Var DissocVar = RT.var("clojure.core", "dissoc");
internal static Var MapVar = RT.var("clojure.core", "map");
internal static Var FilterVar = RT.var("clojure.core", "filter");
internal static Var SeqPredicateVar = RT.var("clojure.core", "seq?");
internal static Var DecVar = RT.var("clojure.core", "dec");
internal static Var MultiplyVar = RT.var("clojure.core", "*");
public TotalMultiplierFunction(){}
/// <summary>
/// detail holds :boss? and :give-up, and every other entry is treated as a multiplier value. Those
/// values must be numbers or nil.
/// </summary>
public override object invoke(object playersCount, object detailArg){
object isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(detailArg);
object detail = (((isSeq is bool) ? (bool)isSeq :
isSeq != null)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar
.getRawRoot()).invoke((ISeq)detailArg)) : detailArg;
object isBoss = RT.get(detail,IsBossKey);
object giveUp = RT.get(detail,GiveUpKey);
object weight;
bool isBossIsBool = isBoss is bool;
if(((isBossIsBool) ? ((bool)isBoss)!=false :
(isBoss)!=null)){

// The boss's weight is playersCount minus one. Example: with 4 players, the boss weighs 3.
weight = ((IFn)DecVar.getRawRoot()).invoke(playersCount);}
else{
// Every non-boss player weighs -1, so the result is negative for them.
weight = -1L;}
bool giveUpIsBool = giveUp is bool;
object multiplier;
if(((giveUpIsBool) ? ((bool)giveUp)!=false :
(giveUp)!=null)){

// A truthy :give-up replaces all other multipliers. Example: with give-up 2 and 4 players, the
// boss gets 3 * 2 = 6.
multiplier = giveUp;}
else{
// Removes :boss? and :give-up, takes each entry's value, drops nils and multiplies the rest. With
// nothing left, (apply * ()) is 1. Example: {:bid 2 :boss-win 3 :challenger-win nil} gives 6.
multiplier = ((IFn)ApplyVar.getRawRoot()).invoke(((IFn)MultiplyVar
.getRawRoot()),((IFn)FilterVar.getRawRoot()).invoke(((IFn)SomeVar
.getRawRoot()),((IFn)MapVar.getRawRoot()).invoke(((IFn)SecondVar
.getRawRoot()),((IFn)DissocVar.getRawRoot()).invoke(detail,IsBossKey,GiveUpKey))));}
// Example: a boss in a 4-player game with multiplier 6 gets 18; a non-boss with the same detail
// gets -6.
return ((IFn)MultiplyVar.getRawRoot()).invoke(weight,multiplier);
}
public override bool HasArity(int i){
if(i!=2){
return false;}
return true;
}
}
namespace nornerio.eqw {
public static class score_expr_20{static public void Register(){
Var totalMultiplierVar = RT.var("nornerio.eqw.score", "total-multiplier");
totalMultiplierVar.bindRoot((object)new TotalMultiplierFunction());
// The arglists metadata records the destructuring shape [players-count {:keys [boss? give-up] :as
// detail}].
totalMultiplierVar.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"),PersistentList.create((System.Collections.IList)new object[]{RT.vector(Symbol.intern(null, "players-count"),RT.mapUniqueKeys(Keyword.intern(null, "keys"),RT.vector(Symbol.intern(null, "boss?"),Symbol.intern(null, "give-up")),Keyword.intern(null, "as"),Symbol.intern(null, "detail")))}),Keyword.intern(null, "doc"),"Calculate the total multiplier of the given `detail`,\n   If the boss give up, only `give-up` will be counted.",Keyword.intern(null, "source-span"),RT.mapUniqueKeys(Keyword.intern(null, "start-line"),179,Keyword.intern(null, "start-column"),2,Keyword.intern(null, "end-line"),188,Keyword.intern(null, "end-column"),28),Keyword.intern(null, "column"),2,Keyword.intern(null, "line"),179,Keyword.intern(null, "file"),"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/score.cljc"));
    }
}
}

namespace nornerio.eqw {
public static class score_expr_21{static public void Register(){
    }
}
}

/// <summary>
/// Closure object built by FinalScoreFactory. It captures one rule's type and opts and fills in a
/// detail map's :final value.
/// </summary>
public class FinalRuleWrapper : AFunction{

internal static Keyword TypeKey = Keyword.intern(null, "type");
internal static Keyword FinalKey = Keyword.intern(null, "final");
internal static Keyword OptsKey = Keyword.intern(null, "opts");
internal static Var MergeVar = RT.var("clojure.core", "merge");
internal static Var FinalRulePointsVar = RT.var("nornerio.eqw.score", "final-rule-points");
/// <summary>
/// type and opts default to null and are assigned by FinalScoreFactory.invokeTyped before the
/// wrapper is returned.
/// </summary>
internal object type;
internal object opts;
public FinalRuleWrapper(){}
public override object invoke(object detail, object game){
// Rebuilds the rule as a {:type :opts} map instead of a tuple and passes it with detail and game
// to final-rule-points. That var's root is read at every call.
object finalPoints = ((IFn)FinalRulePointsVar.getRawRoot()).invoke(RT.mapUniqueKeys(TypeKey,type,OptsKey,opts),detail,game);
// merge returns a copy of detail with :final set, replacing any :final already present.
return ((IFn)MergeVar.getRawRoot()).invoke(detail,RT.mapUniqueKeys(FinalKey,finalPoints));
}
public override bool HasArity(int i){
if(i!=2){
return false;}
return true;
}
}

/// <summary>
/// Turns a [type opts] rule into a two-argument function of (detail, game) that computes final
/// points.
/// </summary>
public class FinalScoreFactory : AFunction, Magic.Function<IObj, object> {

internal static Keyword StartLineKey = Keyword.intern(null, "start-line");
internal static Keyword SourceSpanKey = Keyword.intern(null, "source-span");
internal static Keyword EndColumnKey = Keyword.intern(null, "end-column");
internal static Keyword TypeKey = Keyword.intern(null, "type");
internal static Keyword FinalKey = Keyword.intern(null, "final");
internal static Keyword ColumnKey = Keyword.intern(null, "column");
internal static Keyword LineKey = Keyword.intern(null, "line");
internal static Keyword OptsKey = Keyword.intern(null, "opts");
internal static Keyword EndLineKey = Keyword.intern(null, "end-line");
internal static Keyword StartColumnKey = Keyword.intern(null, "start-column");
internal static Var NthVar = RT.var("clojure.core", "nth");
internal static Var MergeVar = RT.var("clojure.core", "merge");
internal static Var FinalRulePointsVar = RT.var("nornerio.eqw.score", "final-rule-points");
public FinalScoreFactory(){}
/// <summary>
/// nth with a null default lets a short rule produce nil type or opts instead of throwing.
/// </summary>
public IObj invokeTyped(object rule){
object type = ((IFn)NthVar.getRawRoot()).invoke(rule,0L,null);
object opts =
((IFn)NthVar.getRawRoot()).invoke(rule,1L,null);
FinalRuleWrapper wrapper = new FinalRuleWrapper();
wrapper.type = type;
wrapper.opts = opts;
// The returned wrapper carries only line, column and source-span metadata. Its behaviour comes
// from the captured fields.
return ((IObj)((IObj)wrapper).withMeta((IPersistentMap)RT.mapUniqueKeys(LineKey,209,ColumnKey,4,SourceSpanKey,RT.mapUniqueKeys(StartLineKey,209,StartColumnKey,4,EndLineKey,211,EndColumnKey,45))));
}
/// <summary>
/// The untyped one-argument entry point delegates to invokeTyped, so both paths build the same
/// wrapper.
/// </summary>
public override object invoke(object rule){
    return invokeTyped(rule);
}
public override bool HasArity(int i){
if(i!=1){
return false;}
return true;
}
}

namespace nornerio.eqw {
/// <summary>
/// Binds mk-score-final to a single FinalScoreFactory instance. Each call of the var creates a new
/// wrapper.
/// </summary>
public static class score_expr_22{static public void Register(){
Var mkScoreFinalVar =
RT.var("nornerio.eqw.score", "mk-score-final");
mkScoreFinalVar.bindRoot((object)new FinalScoreFactory());
// The arglists metadata records that the single argument is destructured as the vector [type
// opts].
mkScoreFinalVar.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"),PersistentList.create((System.Collections.IList)new object[]{RT.vector(RT.vector(Symbol.intern(null, "type"),Symbol.intern(null, "opts")))}),Keyword.intern(null, "doc"),"Make a function to calculate the final points.",Keyword.intern(null, "source-span"),RT.mapUniqueKeys(Keyword.intern(null, "start-line"),206,Keyword.intern(null, "start-column"),2,Keyword.intern(null, "end-line"),211,Keyword.intern(null, "end-column"),46),Keyword.intern(null, "column"),2,Keyword.intern(null, "line"),206,Keyword.intern(null, "file"),"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/score.cljc"));
    }
}
}

namespace nornerio.eqw {
public static class score_expr_23{static public void Register(){
    }
}
}

/// <summary>
/// Single-argument function that forwards each rule to score-independence along with a context
/// fixed in advance.
/// </summary>
public class ScoreIndependenceRule : AFunction{

internal static Var ScoreIndependenceVar = RT.var("nornerio.eqw.score", "score-independence");
/// <summary>
/// Context must be assigned by whoever builds this object; otherwise score-independence receives
/// nil as its second argument.
/// </summary>
internal object Context;
public ScoreIndependenceRule(){}
/// <summary>
/// The score-independence var root is read at each call, so rebinding that var changes what later
/// calls run.
/// </summary>
public override object invoke(object rule){
return ((IFn)ScoreIndependenceVar.getRawRoot()).invoke(rule,Context);
}
public override bool HasArity(int i){
if(i!=1){
return false;}
return true;
}
}
