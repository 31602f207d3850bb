/*
 * Puts a move's cards in order. For a :play move that has a :cards entry, sort-cards-with-type
 * reorders the cards according to the combi-type. It uses an as-cards view in which each replace
 * key is swapped for its value, and the sorted cards are stored back under :cards as a vector. Any
 * other move comes back unchanged, except that a keyword-argument seq input comes back as the map
 * built from it.
 */
using System;

public class SortCardsInMoveFn:clojure.lang.AFunction{internal static clojure.lang.Keyword ReplaceKey=clojure.lang.Keyword.intern((string)null, "replace");
internal static clojure.lang.Keyword AsCardsKey=clojure.lang.Keyword.intern((string)null, "as-cards");
internal static clojure.lang.Keyword ActKey=clojure.lang.Keyword.intern((string)null, "act");
internal static clojure.lang.Keyword CombiTypeKey=clojure.lang.Keyword.intern((string)null, "combi-type");
internal static clojure.lang.Keyword CardsKey=clojure.lang.Keyword.intern((string)null, "cards");
internal static clojure.lang.Keyword PlayKey=clojure.lang.Keyword.intern((string)null, "play");
internal static clojure.lang.Var SetVar=clojure.lang.RT.var("clojure.core", "set");
internal static clojure.lang.Var DisjVar=clojure.lang.RT.var("clojure.core", "disj");
internal static clojure.lang.Var SortCardsWithTypeFn=clojure.lang.RT.var("nornerio.gd.combination", "sort-cards-with-type");
internal static clojure.lang.Var ContainsVar=clojure.lang.RT.var("clojure.core", "contains?");
internal static clojure.lang.Var ApplyVar=clojure.lang.RT.var("clojure.core", "apply");
internal static clojure.lang.Var ValsVar=clojure.lang.RT.var("clojure.core", "vals");
internal static clojure.lang.Var ConcatVar=clojure.lang.RT.var("clojure.core", "concat");
internal static clojure.lang.Var AssocVar=clojure.lang.RT.var("clojure.core", "assoc");
internal static clojure.lang.Var SeqVar=clojure.lang.RT.var("clojure.core", "seq");
internal static clojure.lang.Var EqualsVar=clojure.lang.RT.var("clojure.core", "=");
internal static clojure.lang.Var SeqPredicateVar=clojure.lang.RT.var("clojure.core", "seq?");
internal static clojure.lang.Var VecVar=clojure.lang.RT.var("clojure.core", "vec");
internal static clojure.lang.Var KeysVar=clojure.lang.RT.var("clojure.core", "keys");
public override Object invoke(Object moveArg){Object moveIsSeq=((clojure.lang.IFn)SeqPredicateVar.getRawRoot()).invoke(moveArg);
Object move=(moveIsSeq is bool?(bool)moveIsSeq:moveIsSeq!=null)?(Object)clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((clojure.lang.ISeq)moveArg)):moveArg;Object act=clojure.lang.RT.get(move,ActKey);
Object combiType=clojure.lang.RT.get(move,CombiTypeKey);
Object cards=clojure.lang.RT.get(move,CardsKey);
Object replace=clojure.lang.RT.get(move,ReplaceKey);
Object isPlay=((clojure.lang.IFn)EqualsVar.getRawRoot()).invoke(act,PlayKey);
// Acts as (and play? (contains? move :cards)). A non-play act short-circuits, and a play without a
// :cards key also returns early. A :cards key mapped to nil still goes on to sorting.
Object hasCardsToSort=(isPlay is bool?(bool)isPlay:isPlay!=null)?((clojure.lang.IFn)ContainsVar.getRawRoot()).invoke(move,CardsKey):isPlay;
if(!(hasCardsToSort is bool?(bool)hasCardsToSort:hasCardsToSort!=null)){return move;}
// as-cards is the set of cards minus every key of replace, followed by the replace values.
// Example: cards [A B C] with replace {C D} give the set {A B C}, minus C, with D appended, so A,
// B and D (set order is not fixed). Duplicate cards appear only once, and a nil or empty replace
// leaves just the set.
Object asCards=((clojure.lang.IFn)ConcatVar.getRawRoot()).invoke(((clojure.lang.IFn)ApplyVar.getRawRoot()).invoke(DisjVar.getRawRoot(),((clojure.lang.IFn)SetVar.getRawRoot()).invoke(cards),((clojure.lang.IFn)KeysVar.getRawRoot()).invoke(replace)),((clojure.lang.IFn)ValsVar.getRawRoot()).invoke(replace));
// sort-cards-with-type receives the original cards, as-cards and replace together. Only the :cards
// of its result is kept, turned into a vector, and assoc'd over the move's cards.
Object sortedCards=((clojure.lang.IFn)VecVar.getRawRoot()).invoke(((clojure.lang.IFn)CardsKey).invoke(((clojure.lang.IFn)SortCardsWithTypeFn.getRawRoot()).invoke(clojure.lang.RT.mapUniqueKeys(new Object[]{CombiTypeKey,combiType,CardsKey,cards,AsCardsKey,asCards,ReplaceKey,replace}))));
return ((clojure.lang.IFn)AssocVar.getRawRoot()).invoke(move,CardsKey,sortedCards);}
public override bool HasArity(int arity){if(arity!=1){return false;}
return true;}}
