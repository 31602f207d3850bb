/*
 * Decides whether a single card could belong to move c. A move without :cards-type lists its
 * cards, which are checked with card-match-id?. A :match move first checks its pool, then, for a
 * :filter condition, asks whether any filter accepts the card. Any other move gives false.
 */
using clojure.lang;
//design/game/card/card_logic.clj
public class PoolMatchPredicate : clojure.lang.AFunction{
public override object invoke(object c, object card) {
{
object isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(c);
// A seq argument of alternating keys and values becomes a hash map; a map is used as it is.
object map = (isSeq is bool ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(c)) : c;
object cardsType = RT.get(map, CardsTypeKeyword);
// Gives the first truthy card-match-id? result over :cards, or nil when none matches.
if (Util.equiv(cardsType, (object)null))
{return ((IFn)SomeVar.getRawRoot()).invoke(((IFn)PartialVar.getRawRoot()).invoke(CardMatchIdVar.getRawRoot(), card), ((IFn)CardsKeyword).invoke(map));
}
if (Util.equiv(cardsType, (object)MatchKeyword))
{ object cardsCond = ((IFn)CardsCondKeyword).invoke(map);
 object pool = ((IFn)PoolKeyword).invoke(cardsCond);
 // With no :pool every card passes. Otherwise the pool is called on the card, so a set such as #{a
 // b} passes a and fails c.
 object poolMatch = ((pool) == null? (object)Magic.Constants.True: ((IFn)pool).invoke(card));
// A failing pool result goes back as it is, false or nil, not as Magic.Constants.False.
if (!(poolMatch is bool ? (bool)poolMatch : poolMatch != null))
{return poolMatch;
}
if (((IFn)TypeKeyword).invoke(cardsCond) == (object)FilterKeyword)
{return ((IFn)SomeVar.getRawRoot()).invoke(new FilterCondMatcher() {

card = card
}, ((IFn)FilterKeyword).invoke(cardsCond));
}
}
// A :match move whose condition does not have :type :filter also ends here.
return Magic.Constants.False;
}
}
public override bool HasArity(int __arity){
switch(__arity){
case 2:
return true;
default:
return false;
}
}
internal static clojure.lang.Keyword PoolKeyword = Keyword.intern(null, "pool");
internal static clojure.lang.Keyword TypeKeyword = Keyword.intern(null, "type");
internal static clojure.lang.Keyword CardsTypeKeyword = Keyword.intern(null, "cards-type");
internal static clojure.lang.Keyword FilterKeyword = Keyword.intern(null, "filter");
internal static clojure.lang.Keyword CardsKeyword = Keyword.intern(null, "cards");
internal static clojure.lang.Keyword MatchKeyword = Keyword.intern(null, "match");
internal static clojure.lang.Keyword CardsCondKeyword = Keyword.intern(null, "cards-cond");
internal static clojure.lang.Var CardMatchFilterCondVar = ((Var)(RT.var("nornerio.integrated-client.design.game.card.card-logic", "card-match-filter-cond?")));
internal static clojure.lang.Var CardMatchIdVar = ((Var)(RT.var("nornerio.integrated-client.design.game.card.card-logic", "card-match-id?")));
internal static clojure.lang.Var PartialVar = ((Var)(RT.var("clojure.core", "partial")));
internal static clojure.lang.Var SomeVar = ((Var)(RT.var("clojure.core", "some")));
internal static clojure.lang.Var SeqVar = ((Var)(RT.var("clojure.core", "seq")));
internal static clojure.lang.Var SeqPredicateVar = ((Var)(RT.var("clojure.core", "seq?")));
static PoolMatchPredicate(){}

}
