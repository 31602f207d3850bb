/*
 * Variadic function that collects every move a position may make in a state. allow-acts gives the
 * acts allowed for pos, an ActAvailableMovesFn closure expands each act through
 * act-available-moves, and mapcat joins the per-act move lists into one sequence. Two positional
 * arguments are required; the first two optional ones are read and any further ones are ignored.
 */
using System;

public class PossibleMovesFn:clojure.lang.RestFn{internal static clojure.lang.Keyword StartLineKey=clojure.lang.Keyword.intern((string)null, "start-line");
internal static clojure.lang.Keyword SourceSpanKey=clojure.lang.Keyword.intern((string)null, "source-span");
internal static clojure.lang.Keyword EndColumnKey=clojure.lang.Keyword.intern((string)null, "end-column");
internal static clojure.lang.Keyword ColumnKey=clojure.lang.Keyword.intern((string)null, "column");
internal static clojure.lang.Keyword LineKey=clojure.lang.Keyword.intern((string)null, "line");
internal static clojure.lang.Keyword EndLineKey=clojure.lang.Keyword.intern((string)null, "end-line");
internal static clojure.lang.Keyword StartColumnKey=clojure.lang.Keyword.intern((string)null, "start-column");
internal static clojure.lang.Var NthVar=clojure.lang.RT.var("clojure.core", "nth");
internal static clojure.lang.Var AllowActsFn=clojure.lang.RT.var("nornerio.gd", "allow-acts");
internal static clojure.lang.Var ActAvailableMovesVar=clojure.lang.RT.var("nornerio.gd", "act-available-moves");
internal static clojure.lang.Var MapcatVar=clojure.lang.RT.var("clojure.core", "mapcat");
/// <summary>
/// The optional arguments are positional: the first is the robot flag and the second is the
/// match-cards flag. nth with a nil default turns absent arguments, or a nil rest seq, into nil.
/// </summary>
public Object invokeTyped(Object state, Object pos, clojure.lang.ISeq options){Object robot=((clojure.lang.IFn)NthVar.getRawRoot()).invoke(options,(Object)0L,null);
Object matchCards=((clojure.lang.IFn)NthVar.getRawRoot()).invoke(options,(Object)1L,null);
Object acts=((clojure.lang.IFn)AllowActsFn.getRawRoot()).invoke(state,pos);
clojure.lang.IFn mapcat=(clojure.lang.IFn)MapcatVar.getRawRoot();
// The closure captures state, pos and both flags, so mapcat only has to feed it each act.
ActAvailableMovesFn actMoves=new ActAvailableMovesFn(){ state=state, pos=pos, RobotFlag=robot, MatchCardsFlag=matchCards};
// The attached line and column metadata does not affect the result. An empty acts collection
// yields an empty sequence.
return mapcat.invoke(((clojure.lang.IObj)actMoves).withMeta(clojure.lang.RT.mapUniqueKeys(new Object[]{LineKey,662,ColumnKey,14,SourceSpanKey,clojure.lang.RT.mapUniqueKeys(new Object[]{StartLineKey,662,StartColumnKey,14,EndLineKey,662,EndColumnKey,79})})),acts);}
public override Object doInvoke(Object state, Object pos, Object options){return invokeTyped(state,pos,(clojure.lang.ISeq)options);}
/// <summary>
/// Under RestFn dispatch, any arity of two or more is accepted. doInvoke receives everything after
/// pos as one seq, which is null when no extra arguments are given.
/// </summary>
public override bool HasArity(int arity){if(arity<2){return false;}
return true;}
public override int getRequiredArity(){return 2;}}
