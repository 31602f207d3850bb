/*
 * Lists candidate plays for a hand. Options supplies :rules, find-combi-matches finds the
 * combinations those rules allow within cards, and MarkAsPlayFn tags each match with :act :play.
 */
using System;

public class MovesFromFn:clojure.lang.AFunction{internal static clojure.lang.Keyword ActKey=clojure.lang.Keyword.intern((string)null, "act");
internal static clojure.lang.Keyword RulesKey=clojure.lang.Keyword.intern((string)null, "rules");
internal static clojure.lang.Keyword PlayKey=clojure.lang.Keyword.intern((string)null, "play");
internal static clojure.lang.Var FindCombiMatchesFn=clojure.lang.RT.var("nornerio.gd.combination", "find-combi-matches");
internal static clojure.lang.Var AssocVar=clojure.lang.RT.var("clojure.core", "assoc");
internal static clojure.lang.Var SeqVar=clojure.lang.RT.var("clojure.core", "seq");
internal static clojure.lang.Var MapVar=clojure.lang.RT.var("clojure.core", "map");
internal static clojure.lang.Var SeqPredicateVar=clojure.lang.RT.var("clojure.core", "seq?");
public override Object invoke(Object options, Object cards){Object optionsIsSeq=((clojure.lang.IFn)SeqPredicateVar.getRawRoot()).invoke(options);
// Options may be a map or a keyword-argument seq; the seq form becomes a hash map first. A missing
// :rules key yields nil, which is passed on unchanged.
Object optionsMap=(optionsIsSeq is bool?(bool)optionsIsSeq:optionsIsSeq!=null)?(Object)clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((clojure.lang.ISeq)options)):options;Object rules=clojure.lang.RT.get(optionsMap,RulesKey);
// Because map is lazy, the :act tagging is applied only as the caller consumes the returned
// sequence.
return ((clojure.lang.IFn)MapVar.getRawRoot()).invoke(new MarkAsPlayFn(),((clojure.lang.IFn)FindCombiMatchesFn.getRawRoot()).invoke(rules,cards));}
public override bool HasArity(int arity){if(arity!=2){return false;}
return true;}}
