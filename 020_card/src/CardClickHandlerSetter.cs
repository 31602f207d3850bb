/// <summary>
/// A one-argument Clojure function that passes the card through the card-without-click-and-drag var
/// and assocs :on-click with ClickHandler on the result. The vars are resolved once in the static
/// constructor, but their roots are read on each call, so a redefinition of either var is seen.
/// </summary>
public class CardClickHandlerSetter : global::clojure.lang.AFunction {
	internal static global::clojure.lang.Keyword OnClickKeyword;
	internal static global::clojure.lang.Var AssocVar;
	internal static global::clojure.lang.Var CardWithoutClickAndDragVar;
	/// <summary>
	/// Set by the creator before mapping, and every card gets this same value.
	/// </summary>
	internal object ClickHandler;
	static CardClickHandlerSetter() {
		OnClickKeyword = global::clojure.lang.Keyword.intern(null, "on-click");
		AssocVar = global::clojure.lang.RT.var("clojure.core", "assoc");
		CardWithoutClickAndDragVar = global::clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-area.interact", "card-without-click-and-drag");
	}
	
	public CardClickHandlerSetter() {
	}
	
	public override object invoke(object card) {
		return ((global::clojure.lang.IFn)AssocVar.getRawRoot()).invoke(((global::clojure.lang.IFn)CardWithoutClickAndDragVar.getRawRoot()).invoke(card), OnClickKeyword, ClickHandler);
	}
	
	public override bool HasArity(int arity) {
		if (arity != 1) {
			return false;
		}
		
		return true;
	}
}
