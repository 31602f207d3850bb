/*
 * Decides who acts in the tribute step. It reads :players and :rules from options, then :camps,
 * :admin-pos and :progress from the rules, then :curr-camp and :pre-finish-orders from the
 * progress. From these it picks the paying positions and returns a map from each position to the
 * vector of acts allowed there. If refuse-tribute? holds for those payers, only admin-pos gets an
 * act, :refuse-tribute; otherwise each payer gets :pay-tribute.
 */
using System;

public class NextTributeActsFn:clojure.lang.AFunction{internal static clojure.lang.Keyword PreFinishOrdersKey=clojure.lang.Keyword.intern((string)null, "pre-finish-orders");
internal static clojure.lang.Keyword AdminPosKey=clojure.lang.Keyword.intern((string)null, "admin-pos");
internal static clojure.lang.Keyword RefuseTributeKey=clojure.lang.Keyword.intern((string)null, "refuse-tribute");
internal static clojure.lang.Keyword CampsKey=clojure.lang.Keyword.intern((string)null, "camps");
internal static clojure.lang.Keyword RulesKey=clojure.lang.Keyword.intern((string)null, "rules");
internal static clojure.lang.Keyword CurrCampKey=clojure.lang.Keyword.intern((string)null, "curr-camp");
internal static clojure.lang.Keyword PlayersKey=clojure.lang.Keyword.intern((string)null, "players");
internal static clojure.lang.Keyword PayTributeKey=clojure.lang.Keyword.intern((string)null, "pay-tribute");
internal static clojure.lang.Keyword ProgressKey=clojure.lang.Keyword.intern((string)null, "progress");
internal static clojure.lang.Var IntoVar=clojure.lang.RT.var("clojure.core", "into");
internal static clojure.lang.Var OtherCampFn=clojure.lang.RT.var("nornerio.gd.core", "other-camp");
internal static clojure.lang.Var LastFinishPosFn=clojure.lang.RT.var("nornerio.gd.core", "last-finish-pos");
internal static clojure.lang.Var RefuseTributeCheck=clojure.lang.RT.var("nornerio.gd.core", "refuse-tribute?");
internal static clojure.lang.Var SeqVar=clojure.lang.RT.var("clojure.core", "seq");
internal static clojure.lang.Var MapVar=clojure.lang.RT.var("clojure.core", "map");
internal static clojure.lang.Var VectorVar=clojure.lang.RT.var("clojure.core", "vector");
internal static clojure.lang.Var SeqPredicateVar=clojure.lang.RT.var("clojure.core", "seq?");
internal static clojure.lang.Var DoubleDownCheck=clojure.lang.RT.var("nornerio.gd.core", "double-down?");
public override Object invoke(Object options){Object optionsIsSeq=((clojure.lang.IFn)SeqPredicateVar.getRawRoot()).invoke(options);
// All three nested levels (options, rules, progress) may arrive as keyword-argument seqs. Each
// level is turned into a map the same way before its keys are read.
Object optionsMap=(optionsIsSeq is bool?(bool)optionsIsSeq:optionsIsSeq!=null)?(Object)clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((clojure.lang.ISeq)options)):options;Object rules=clojure.lang.RT.get(optionsMap,RulesKey);
Object players=clojure.lang.RT.get(optionsMap,PlayersKey);
Object rulesIsSeq=((clojure.lang.IFn)SeqPredicateVar.getRawRoot()).invoke(rules);
Object rulesMap=(rulesIsSeq is bool?(bool)rulesIsSeq:rulesIsSeq!=null)?(Object)clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((clojure.lang.ISeq)rules)):rules;Object camps=clojure.lang.RT.get(rulesMap,CampsKey);
Object progress=clojure.lang.RT.get(rulesMap,ProgressKey);
Object adminPos=clojure.lang.RT.get(rulesMap,AdminPosKey);
Object progressIsSeq=((clojure.lang.IFn)SeqPredicateVar.getRawRoot()).invoke(progress);
Object progressMap=(progressIsSeq is bool?(bool)progressIsSeq:progressIsSeq!=null)?(Object)clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((clojure.lang.ISeq)progress)):progress;Object currCamp=clojure.lang.RT.get(progressMap,CurrCampKey);
Object preFinishOrders=clojure.lang.RT.get(progressMap,PreFinishOrdersKey);
Object doubleDown=((clojure.lang.IFn)DoubleDownCheck.getRawRoot()).invoke(preFinishOrders,currCamp);
// When double-down? holds for pre-finish-orders and curr-camp, the payers are the positions
// other-camp returns for camps and curr-camp. Otherwise only the single position from
// last-finish-pos pays; it is wrapped in a vector so both branches yield a collection.
Object tributePositions=(doubleDown is bool?(bool)doubleDown:doubleDown!=null)?((clojure.lang.IFn)OtherCampFn.getRawRoot()).invoke(camps,currCamp):(Object)clojure.lang.RT.vector(new Object[]{((clojure.lang.IFn)LastFinishPosFn.getRawRoot()).invoke(preFinishOrders)});
Object refuse=((clojure.lang.IFn)RefuseTributeCheck.getRawRoot()).invoke(players,tributePositions);
// Refusal example: admin-pos 0 gives {0 [:refuse-tribute]}. Otherwise each payer becomes a [pos
// [:pay-tribute]] pair, and into {} collects the pairs. For example, payers (1 3) give {1
// [:pay-tribute], 3 [:pay-tribute]}, and a repeated position keeps a single entry. Note that
// admin-pos comes from the rules map, not from progress.
return (refuse is bool?(bool)refuse:refuse!=null)?(Object)clojure.lang.RT.mapUniqueKeys(new Object[]{adminPos,clojure.lang.RT.vector(new Object[]{RefuseTributeKey})}):((clojure.lang.IFn)IntoVar.getRawRoot()).invoke(clojure.lang.PersistentArrayMap.EMPTY,((clojure.lang.IFn)MapVar.getRawRoot()).invoke(new PayTributeAppender(),tributePositions));}
public override bool HasArity(int arity){if(arity!=1){return false;}
return true;}}
