using clojure.lang;
//design/game/card/card_logic.clj
public class MatchConditionParser : clojure.lang.AFunction{


/// <summary>
/// Reports only arity one as supported, taking a single condition that is either a map or a
/// key/value seq.
/// </summary>
/// <summary>
/// move-card-conditions: [f conds], the card test and the conditions a move's cards must meet one by
/// one: ids for a move of fixed cards, filters for a filter match; nil for any other move.
/// </summary>
public override object invoke(object move) {
object isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(move);
object map = (isSeq is bool ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(move)) : move;
object cardsType = RT.get(map, CardsTypeKeyword);
if (Util.equiv(cardsType, (object)null))
{return RT.vector(CardMatchIdVar.getRawRoot(), RT.get(map, CardsKeyword));
}
if (Util.equiv(cardsType, (object)MatchKeyword))
{ object cardsCond = RT.get(map, CardsCondKeyword);
if (((IFn)TypeKeyword).invoke(cardsCond) == (object)FilterKeyword)
{return RT.vector(CardMatchFilterCondVar.getRawRoot(), ((IFn)FilterKeyword).invoke(cardsCond));
}
}
return null;
}
public override bool HasArity(int __arity){
switch(__arity){
case 1:
return true;
default:
return false;
}
}
internal static clojure.lang.Keyword TypeKeyword = Keyword.intern(null, "type");
internal static clojure.lang.Keyword CardsTypeKeyword = Keyword.intern(null, "cards-type");
internal static clojure.lang.Keyword FilterKeyword = Keyword.intern(null, "filter");
internal static clojure.lang.Keyword CardsKeyword = Keyword.intern(null, "cards");
internal static clojure.lang.Keyword MatchKeyword = Keyword.intern(null, "match");
internal static clojure.lang.Keyword CardsCondKeyword = Keyword.intern(null, "cards-cond");
/// <summary>
/// Dispatches to the filter matcher or the id matcher, depending on the condition's cards-type and
/// type.
/// </summary>
internal static clojure.lang.Var CardMatchFilterCondVar = ((Var)(RT.var("nornerio.integrated-client.design.game.card.card-logic", "card-match-filter-cond?")));
internal static clojure.lang.Var CardMatchIdVar = ((Var)(RT.var("nornerio.integrated-client.design.game.card.card-logic", "card-match-id?")));
internal static clojure.lang.Var SeqVar = ((Var)(RT.var("clojure.core", "seq")));
internal static clojure.lang.Var SeqPredicateVar = ((Var)(RT.var("clojure.core", "seq?")));
static MatchConditionParser(){}

}
