/*
 * Scores a move for ordering. A :play move is turned back into its combination by cards->combis,
 * and the first result's -strength goes through strength-order-point. Any other act scores 0. The
 * rules field must be set by whoever creates the instance before invoke is called, because it is
 * handed to cards->combis unchanged.
 */
using System;

public class MoveStrengthFn:clojure.lang.AFunction{internal static clojure.lang.Keyword ReplaceKey=clojure.lang.Keyword.intern((string)null, "replace");
internal static clojure.lang.Keyword ActKey=clojure.lang.Keyword.intern((string)null, "act");
internal static clojure.lang.Keyword CombiTypeKey=clojure.lang.Keyword.intern((string)null, "combi-type");
internal static clojure.lang.Keyword CardsKey=clojure.lang.Keyword.intern((string)null, "cards");
internal static clojure.lang.Keyword PlayKey=clojure.lang.Keyword.intern((string)null, "play");
internal static clojure.lang.Var FirstVar=clojure.lang.RT.var("clojure.core", "first");
internal static clojure.lang.Var StrengthOrderPointFn=clojure.lang.RT.var("nornerio.gd.combination", "strength-order-point");
internal static clojure.lang.Var NegativeStrengthFn=clojure.lang.RT.var("nornerio.gd.combination", "-strength");
internal static clojure.lang.Var CardsToCombisFn=clojure.lang.RT.var("nornerio.gd.combination", "cards->combis");
internal static clojure.lang.Var SeqVar=clojure.lang.RT.var("clojure.core", "seq");
internal static clojure.lang.Var EqualsVar=clojure.lang.RT.var("clojure.core", "=");
internal static clojure.lang.Var SeqPredicateVar=clojure.lang.RT.var("clojure.core", "seq?");
internal Object rules;
public override Object invoke(Object moveArg){Object moveIsSeq=((clojure.lang.IFn)SeqPredicateVar.getRawRoot()).invoke(moveArg);
// A move given as a seq of alternating keys and values (keyword-argument style) is rebuilt into a
// hash map before the lookups. A map passes through as is.
Object move=(moveIsSeq is bool?(bool)moveIsSeq:moveIsSeq!=null)?(Object)clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((clojure.lang.ISeq)moveArg)):moveArg;Object act=clojure.lang.RT.get(move,ActKey);
Object combiType=clojure.lang.RT.get(move,CombiTypeKey);
Object cards=clojure.lang.RT.get(move,CardsKey);
Object replace=clojure.lang.RT.get(move,ReplaceKey);
Object isPlay=((clojure.lang.IFn)EqualsVar.getRawRoot()).invoke(act,PlayKey);
// Only the first combination from cards->combis counts. The combi-type is wrapped in a one-element
// vector so the lookup is limited to that type. Any act other than :play, including nil, returns
// the long 0L.
return (isPlay is bool?(bool)isPlay:isPlay!=null)?((clojure.lang.IFn)StrengthOrderPointFn.getRawRoot()).invoke(((clojure.lang.IFn)NegativeStrengthFn.getRawRoot()).invoke(((clojure.lang.IFn)FirstVar.getRawRoot()).invoke(((clojure.lang.IFn)CardsToCombisFn.getRawRoot()).invoke(rules,cards,clojure.lang.RT.vector(new Object[]{combiType}),replace)))):(Object)0L;}
public override bool HasArity(int arity){if(arity!=1){return false;}
return true;}}
