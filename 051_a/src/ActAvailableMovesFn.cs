/*
 * Closure over a state, a position and two option flags: given one act, it calls
 * act-available-moves with state, pos, act and both flags, in that order.
 */
using System;

public class ActAvailableMovesFn:clojure.lang.AFunction{internal static clojure.lang.Var ActAvailableMovesVar=clojure.lang.RT.var("nornerio.gd", "act-available-moves");
internal Object state;internal Object pos;internal Object RobotFlag;internal Object MatchCardsFlag;
public override Object invoke(Object act){return ((clojure.lang.IFn)ActAvailableMovesVar.getRawRoot()).invoke(state,pos,act,RobotFlag,MatchCardsFlag);}
public override bool HasArity(int arity){if(arity!=1){return false;}
return true;}}
