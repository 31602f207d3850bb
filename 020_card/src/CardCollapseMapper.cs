/// <summary>
/// Builds a lazy sequence of cards that all carry the same :on-click value: the config map with
/// :collapse? set to the given expanded flag. Each call creates one CardClickHandlerSetter, gives
/// it that value and maps it over the cards. The work for each card runs only as the sequence is
/// realized.
/// </summary>
public class CardCollapseMapper : global::clojure.lang.AFunction {
	internal static global::clojure.lang.Keyword StartLineKeyword;
	internal static global::clojure.lang.Keyword SourceSpanKeyword;
	internal static global::clojure.lang.Keyword CollapseKeyword;
	internal static global::clojure.lang.Keyword EndColumnKeyword;
	internal static global::clojure.lang.Keyword OnClickKeyword;
	internal static global::clojure.lang.Keyword ColumnKeyword;
	internal static global::clojure.lang.Keyword LineKeyword;
	internal static global::clojure.lang.Keyword EndLineKeyword;
	internal static global::clojure.lang.Keyword StartColumnKeyword;
	internal static global::clojure.lang.Var AssocVar;
	internal static global::clojure.lang.Var CardWithoutClickAndDragVar;
	internal static global::clojure.lang.Var MapVar;
	static CardCollapseMapper() {
		StartLineKeyword = global::clojure.lang.Keyword.intern(null, "start-line");
		SourceSpanKeyword = global::clojure.lang.Keyword.intern(null, "source-span");
		CollapseKeyword = global::clojure.lang.Keyword.intern(null, "collapse?");
		EndColumnKeyword = global::clojure.lang.Keyword.intern(null, "end-column");
		OnClickKeyword = global::clojure.lang.Keyword.intern(null, "on-click");
		ColumnKeyword = global::clojure.lang.Keyword.intern(null, "column");
		LineKeyword = global::clojure.lang.Keyword.intern(null, "line");
		EndLineKeyword = global::clojure.lang.Keyword.intern(null, "end-line");
		StartColumnKeyword = global::clojure.lang.Keyword.intern(null, "start-column");
		AssocVar = global::clojure.lang.RT.var("clojure.core", "assoc");
		CardWithoutClickAndDragVar = global::clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-area.interact", "card-without-click-and-drag");
		MapVar = global::clojure.lang.RT.var("clojure.core", "map");
	}
	
	public CardCollapseMapper() {
	}
	
	/// <summary>
	/// cards-with-area-toggle-click: every card of the area toggles it; the link collapses it when it
	/// is expanded.
	/// </summary>
	public override object invoke(object cfg, object expanded, object cards) {
		global::CardClickHandlerSetter f = new global::CardClickHandlerSetter();
		// Example: cfg {:a 1} and expanded true give {:a 1, :collapse? true}. cfg itself is not
		// changed, since assoc returns a new map.
		f.ClickHandler = ((global::clojure.lang.IFn)AssocVar.getRawRoot()).invoke(cfg, CollapseKeyword, expanded);
		// The setter's field is filled before map is called, so every realized card sees the
		// handler. The result is as long as cards, and nil cards give an empty sequence.
		return ((global::clojure.lang.IFn)MapVar.getRawRoot()).invoke(f, cards);
	}
	public override bool HasArity(int arity) {
		if (arity != 3) {
			return false;
		}
		
		return true;
	}
}
