/*
 * Checks that the cards to be played are held by pos. It takes the pos-th entry of the state's
 * :players, reads that player's :cards, and asks on-hand? whether cards are among them. The answer
 * is passed to assert-ex with {:reason :not-have-cards}, and whatever assert-ex returns is the
 * result. Only the three-argument arity is accepted.
 */
using clojure.lang;
using System;

public class VerifyCardsOnHandFn:AFunction{internal static Keyword ReasonKey=Keyword.intern((string)null, "reason");
internal static Keyword CardsKey=Keyword.intern((string)null, "cards");
internal static Keyword NotHaveCardsKey=Keyword.intern((string)null, "not-have-cards");
internal static Keyword PlayersKey=Keyword.intern((string)null, "players");
internal static Var NthVar=RT.var("clojure.core", "nth");
internal static Var AssertExVar=RT.var("nornerio.gd", "assert-ex");
internal static Var OnHandPredicateVar=RT.var("nornerio.gd.core", "on-hand?");
public override Object invoke(Object state, Object pos, Object cards){return ((IFn)AssertExVar.getRawRoot()).invoke(((IFn)OnHandPredicateVar.getRawRoot()).invoke(cards,((IFn)CardsKey).invoke(((IFn)NthVar.getRawRoot()).invoke(((IFn)PlayersKey).invoke(state),pos))),RT.mapUniqueKeys(new Object[]{ReasonKey,NotHaveCardsKey}));}
public override Boolean HasArity(Int32 arity){if(!(arity==3))return false;return true;}}
