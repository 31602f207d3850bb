/*
 * Per-position functions over [position value] pairs such as map entries. PlayedCardSelector keeps
 * a position only when its actions include :play. CardsMoveMapper turns a position's latest card
 * move into a card-area map, and PosAccessor reads :pos back out.
 */
using System;
using System.Linq.Expressions;
using clojure.lang;
using Array = clojure.lang.RT;
using Range = clojure.lang.Numbers;
using Delegate = System.Delegate;
using Magic;

public class PlayedCardSelector : AFunction {
static readonly Keyword PlayKeyword = Keyword.intern(null, "play");
static readonly Var NthVar = RT.var("clojure.core", "nth");
static readonly Var PartialVar = RT.var("clojure.core", "partial");
static readonly Var SomeVar = RT.var("clojure.core", "some");
static readonly Var EqualsVar = RT.var("clojure.core", "=");
public PlayedCardSelector() {}
public override Object invoke(Object entry) {
Object pair = entry;
// nth with a nil default makes a missing element nil instead of throwing.
Object pos = ((IFn) NthVar.getRawRoot()).invoke(pair, 0L, null);
Object actions = ((IFn) NthVar.getRawRoot()).invoke(pair, 1L, null);
// Example: [p [:bet :play]] returns p, while [p [:fold]] or [p nil] returns nil.
Object played = ((IFn) SomeVar.getRawRoot()).invoke(((IFn) PartialVar.getRawRoot()).invoke(EqualsVar.getRawRoot(), PlayKeyword), actions);
return (played is bool ? (bool) played : played != null) ? pos : null;
}
public override bool HasArity(int arity) { if ( arity != 1 ) return false;
return true;
}
}
public class CardsMoveMapper : AFunction {
static readonly Keyword CardsMoveKeyword = Keyword.intern(null, "cards-move");
static readonly Keyword PosKeyword = Keyword.intern(null, "pos");
static readonly Keyword CardAreaTypeKeyword = Keyword.intern(null, "card-area-type");
static readonly Keyword DiscardKeyword = Keyword.intern("card-area-type", "discard");
static readonly Keyword CardsKeyword = Keyword.intern(null, "cards");
static readonly Keyword OutKeyword = Keyword.intern("card-area-type", "out");
static readonly Var NthVar = RT.var("clojure.core", "nth");
static readonly Var LastVar = RT.var("clojure.core", "last");
static readonly Var SeqVar = RT.var("clojure.core", "seq");
static readonly Var SeqPredicateVar = RT.var("clojure.core", "seq?");
/// <summary>
/// Called with the position; a truthy result sends the cards to a discard area, otherwise to an out
/// area.
/// </summary>
internal  Object DiscardPredicate;
public CardsMoveMapper() {}
public override APersistentMap invokeTyped(Object entry) {
Object pair = entry;
Object pos = ((IFn) NthVar.getRawRoot()).invoke(pair, 0L, null);
Object moves = ((IFn) NthVar.getRawRoot()).invoke(pair, 1L, null);
// Only the last move counts; when there are no moves it is nil, so :cards and :cards-move both
// come out nil.
Object lastMove = ((IFn) LastVar.getRawRoot()).invoke(moves);
Object isSeq = ((IFn) SeqPredicateVar.getRawRoot()).invoke(lastMove);
// A move given as a seq of key/value pairs is converted to a hash map before :cards is read.
Object move = (isSeq is bool ? (bool) isSeq : isSeq != null) ? PersistentHashMap.create((ISeq) ((IFn) SeqVar.getRawRoot()).invoke((ISeq) lastMove)) : lastMove;
Object cardsMove = move;
Object cards = RT.get(move, CardsKeyword);
Object discard = ((IFn) DiscardPredicate).invoke(pos);
// Example: last move {:cards [c]} for a position that DiscardPredicate accepts gives {:cards [c],
// :card-area-type :card-area-type/discard, :pos p, :cards-move {:cards [c]}}.
return (APersistentMap) RT.mapUniqueKeys(CardsKeyword, cards, CardAreaTypeKeyword, (discard is bool ? (bool) discard : discard != null) ? DiscardKeyword : OutKeyword, PosKeyword, pos, CardsMoveKeyword, cardsMove);
}
public override Object invoke(Object entry) {
return invokeTyped(entry);
}
public override bool HasArity(int arity) { if ( arity != 1 ) return false;
return true;
}
}
public class PosAccessor : AFunction {
static readonly Keyword PosKeyword = Keyword.intern(null, "pos");
public PosAccessor() {}
public override Object invoke(Object value) {
// Returns nil for inputs without :pos.
return PosKeyword.invoke(value);
}
public override bool HasArity(int arity) { if ( arity != 1 ) return false;
return true;
}
}
