/*
 * Wraps a card selection in a single-entry map under :cards, the shape SelectPairs uses for each
 * alternative in its :children list.
 */
using clojure.lang;
using Magic;

public class WrapCards : AFunction
{
  internal static Keyword CardsKeyword;
  
  static WrapCards() {
    CardsKeyword = Keyword.intern(null, "cards");
  }
  
  public APersistentMap invokeTyped(object cards){
    return ((APersistentMap)(RT.mapUniqueKeys(new object[] {CardsKeyword, cards})));
  }

  public override object invoke(object cards){
    return invokeTyped(cards);
  }

  public override bool HasArity(int arity) {
    return arity == 1;
  }
}
