/*
 * Gives how many cards a move takes: the length of :cards when it has no :cards-type, or the
 * number of filters for a :match move whose condition has :type :filter. Any other move gives nil.
 */
using clojure.lang;
//design/game/card/card_logic.clj
public class CardCountFunction : clojure.lang.AFunction{
public override object invoke(object c) {
{
object isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(c);
// A seq argument, such as a list of alternating keys and values, becomes a hash map first; a map
// is used as it is.
object map = (isSeq is bool ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(c)) : c;
object cardsType = RT.get(map, CardsTypeKeyword);
// A nil or empty :cards counts as zero.
if (Util.equiv(cardsType, (object)null))
{return RT.count(((IFn)CardsKeyword).invoke(map));
}
// Example: {:cards-type :match, :cards-cond {:type :filter, :filter [a b]}} gives 2.
if (Util.equiv(cardsType, (object)MatchKeyword))
{ object cardsCond = ((IFn)CardsCondKeyword).invoke(map);
// Comparing by reference works because keywords are interned.
if (((IFn)TypeKeyword).invoke(cardsCond) == (object)FilterKeyword)
{return RT.count(((IFn)FilterKeyword).invoke(cardsCond));
}
}
return null;
}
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
internal static clojure.lang.Var SeqVar = ((Var)(RT.var("clojure.core", "seq")));
internal static clojure.lang.Var CountVar = ((Var)(RT.var("clojure.core", "count")));
internal static clojure.lang.Var SeqPredicateVar = ((Var)(RT.var("clojure.core", "seq?")));
static CardCountFunction(){}

}
