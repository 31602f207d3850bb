/*
 * Sets up how players can click, drag, swipe and toggle cards in a game's card areas. Each class
 * is a Clojure function (an AFunction subclass) whose HasArity accepts exactly one argument count.
 * Each looks up its helpers through Vars on every call. CardAreaClickHandler chooses an area's
 * card behaviour from its area id, game type and context. CardSelectionUpdater puts the
 * selected-id set into a fresh CardWithoutClickAndDragSelector's Context field before mapping it
 * over cards. ShowingUserPosition compares the shown user position with the dealer's, and the last
 * two classes shift dragged cards by their offset.
 */
using clojure.lang;

public class ShowingUserPosition : AFunction
{
	internal static Keyword DealerPosKeyword;
	internal static Keyword DbKvKeyword;
	internal static Keyword PosKeyword;
	internal static Keyword ViewIdxKeyword;
	internal static Keyword ShowingGameUserPosKeyword;
	internal static Keyword GameViewKeyword;
	internal static Var EqualsVar;
	/// <summary>
	/// Runs once per type. Keyword.intern returns the same instance for the same namespace and
	/// name, so these keywords match keys that other code builds with the same names.
	/// </summary>
	static ShowingUserPosition()
	{
		DealerPosKeyword = Keyword.intern((string)null, "dealer-pos");
		DbKvKeyword = Keyword.intern((string)null, "db-kv");
		PosKeyword = Keyword.intern((string)null, "pos");
		ViewIdxKeyword = Keyword.intern((string)null, "view-idx");
		ShowingGameUserPosKeyword = Keyword.intern("design", "showing-game-user-pos");
		GameViewKeyword = Keyword.intern((string)null, "game-view");
		// Only the Var is kept here. Its function is read with getRawRoot at each call, so a
		// redefined root is picked up, but thread-local bindings of the Var are not.
		var equalsVar = RT.var("clojure.core", "=");
		EqualsVar = equalsVar;
	}
	public ShowingUserPosition()
	{
	}
	/// <summary>
	/// Returns true or false when both positions are known, and null otherwise. It reads :db-kv
	/// from ctx, takes :dealer-pos from the value db-kv gives for :game-view, and reads
	/// :design/showing-game-user-pos from ctx.
	/// </summary>
	public override object invoke(object ctx)
	{
		object dbKv = ((IFn)DbKvKeyword).invoke(ctx);
		object dbKvTest = dbKv;
		object result;
		// This is Clojure truthiness: only null and Boolean false count as false. A value of 0 or
		// an empty map still takes the else branch.
		if (!(dbKv is bool ? (bool)dbKvTest : dbKvTest != null))
		{
			result = null;
		}
		else
		{
			object kv = dbKv;
			// db-kv is called as a function with :game-view. The :dealer-pos keyword is then
			// looked up on whatever that call returns.
			object dealerPos = ((IFn)DealerPosKeyword).invoke(((IFn)kv).invoke(GameViewKeyword));
			object showingPos = ((IFn)ShowingGameUserPosKeyword).invoke(ctx);
			object andFirst = dealerPos;
			object andTest = andFirst;
			// Works like Clojure's and. If dealerPos is falsy, that value (null or false) is kept;
			// otherwise showingPos decides. Either one missing therefore makes the result null.
			object bothPresent = (andFirst is bool ? (bool)andTest : andTest != null) ? showingPos : andFirst;
			// The shown position is called with :view-idx, 0 and :pos, and the result is compared
			// with clojure.core/=. Example: if that call yields 2 and dealerPos is 2, the result
			// is true; if it yields 1, the result is false.
			result = (bothPresent is bool ? (bool)bothPresent : bothPresent != null) ? (object)((IFn)EqualsVar.getRawRoot()).invoke(((IFn)showingPos).invoke(ViewIdxKeyword, 0L, PosKeyword), dealerPos) : null;
		}
		return result;
	}
	/// <summary>
	/// Reports only arity 1 as supported, which matches the single invoke overload.
	/// </summary>
	public override bool HasArity(int arity)
	{
		if (arity != 1)
		{
			return false;
		}
		return true;
	}
}

public class CardWithoutClickAndDragSelector : AFunction
{
	internal static Keyword CardSwipeSelectorKeyword;
	internal static Keyword HyperlinkTypeKeyword;
	internal static Keyword CardSelectorKeyword;
	internal static Keyword CardIdKeyword;
	internal static Keyword OnDragKeyword;
	internal static Keyword OnClickKeyword;
	internal static Keyword CardKeyword;
	internal static Keyword DraggingRaycastKeyword;
	internal static Keyword IdKeyword;
	internal static Keyword SelectedKeyword;
	internal static Var ContainsVar;
	internal static Var AssocVar;
	internal static Var CardWithoutClickAndDragVar;
	/// <summary>
	/// Holds the selected ids. It must be set before invoke runs, because contains? reads it on
	/// every call. When it is null, contains? gives false, so no card is marked selected.
	/// </summary>
	internal object Context;
	static CardWithoutClickAndDragSelector()
	{
		CardSwipeSelectorKeyword = Keyword.intern("hyperlink.type", "card-swipe-selector");
		HyperlinkTypeKeyword = Keyword.intern("hyperlink", "type");
		CardSelectorKeyword = Keyword.intern("hyperlink.type", "card-selector");
		CardIdKeyword = Keyword.intern((string)null, "card-id");
		OnDragKeyword = Keyword.intern((string)null, "on-drag");
		OnClickKeyword = Keyword.intern((string)null, "on-click");
		CardKeyword = Keyword.intern((string)null, "card");
		DraggingRaycastKeyword = Keyword.intern((string)null, "dragging-raycast?");
		IdKeyword = Keyword.intern((string)null, "id");
		SelectedKeyword = Keyword.intern((string)null, "selected?");
		var containsVar = RT.var("clojure.core", "contains?");
		ContainsVar = containsVar;
		var assocVar = RT.var("clojure.core", "assoc");
		AssocVar = assocVar;
		var cardWithoutClickAndDragVar = RT.var("nornerio.integrated-client.design.game.card.card-area.interact", "card-without-click-and-drag");
		CardWithoutClickAndDragVar = cardWithoutClickAndDragVar;
	}
	public CardWithoutClickAndDragSelector()
	{
	}
	/// <summary>
	/// A hand card of a game without drag: selected when its id is among the selected ids held in
	/// Context; a click toggles it, a swipe over it selects along.
	/// </summary>
	public override object invoke(object card)
	{
		// The id is nested: the card entry's :card value holds :id.
		object id = ((IFn)IdKeyword).invoke(((IFn)CardKeyword).invoke(card));
		// contains? checks keys, so for a set it tests membership of id. Example: with Context
		// #{7}, a card whose id is 7 gets true.
		object selected = ((IFn)ContainsVar.getRawRoot()).invoke(Context, id);
		// Starts from what card-without-click-and-drag returns for this card, then sets the four
		// keys. Any :selected?, :on-click, :on-drag or :dragging-raycast? already there is
		// overwritten. Both handler maps carry the same card id and differ only in
		// :hyperlink/type.
		return ((IFn)AssocVar.getRawRoot()).invoke(((IFn)CardWithoutClickAndDragVar.getRawRoot()).invoke(card), SelectedKeyword, selected, OnClickKeyword, RT.mapUniqueKeys(HyperlinkTypeKeyword, CardSelectorKeyword, CardIdKeyword, id), OnDragKeyword, RT.mapUniqueKeys(HyperlinkTypeKeyword, CardSwipeSelectorKeyword, CardIdKeyword, id), DraggingRaycastKeyword, true);
	}
	public override bool HasArity(int arity)
	{
		if (arity != 1)
		{
			return false;
		}
		return true;
	}
}

public class CardSelectionUpdater : AFunction
{
	internal static Keyword CardSwipeSelectorKeyword;
	internal static Keyword HyperlinkTypeKeyword;
	internal static Keyword StartLineKeyword;
	internal static Keyword SourceSpanKeyword;
	internal static Keyword EndColumnKeyword;
	internal static Keyword CardSelectorKeyword;
	internal static Keyword CardIdKeyword;
	internal static Keyword OnDragKeyword;
	internal static Keyword OnClickKeyword;
	internal static Keyword ColumnKeyword;
	internal static Keyword CardKeyword;
	internal static Keyword LineKeyword;
	internal static Keyword DraggingRaycastKeyword;
	internal static Keyword IdKeyword;
	internal static Keyword EndLineKeyword;
	internal static Keyword StartColumnKeyword;
	internal static Keyword SelectedKeyword;
	internal static Keyword CardSelectedIdsKeyword;
	internal static Var ContainsVar;
	internal static Var AssocVar;
	internal static Var SeqVar;
	internal static Var CardWithoutClickAndDragVar;
	internal static Var MapVar;
	internal static Var SeqPredicateVar;
	static CardSelectionUpdater()
	{
		CardSwipeSelectorKeyword = Keyword.intern("hyperlink.type", "card-swipe-selector");
		HyperlinkTypeKeyword = Keyword.intern("hyperlink", "type");
		StartLineKeyword = Keyword.intern((string)null, "start-line");
		SourceSpanKeyword = Keyword.intern((string)null, "source-span");
		EndColumnKeyword = Keyword.intern((string)null, "end-column");
		CardSelectorKeyword = Keyword.intern("hyperlink.type", "card-selector");
		CardIdKeyword = Keyword.intern((string)null, "card-id");
		OnDragKeyword = Keyword.intern((string)null, "on-drag");
		OnClickKeyword = Keyword.intern((string)null, "on-click");
		ColumnKeyword = Keyword.intern((string)null, "column");
		CardKeyword = Keyword.intern((string)null, "card");
		LineKeyword = Keyword.intern((string)null, "line");
		DraggingRaycastKeyword = Keyword.intern((string)null, "dragging-raycast?");
		IdKeyword = Keyword.intern((string)null, "id");
		EndLineKeyword = Keyword.intern((string)null, "end-line");
		StartColumnKeyword = Keyword.intern((string)null, "start-column");
		SelectedKeyword = Keyword.intern((string)null, "selected?");
		CardSelectedIdsKeyword = Keyword.intern("design", "card-selected-ids");
		var containsVar = RT.var("clojure.core", "contains?");
		ContainsVar = containsVar;
		var assocVar = RT.var("clojure.core", "assoc");
		AssocVar = assocVar;
		var seqVar = RT.var("clojure.core", "seq");
		SeqVar = seqVar;
		var cardWithoutClickAndDragVar = RT.var("nornerio.integrated-client.design.game.card.card-area.interact", "card-without-click-and-drag");
		CardWithoutClickAndDragVar = cardWithoutClickAndDragVar;
		var mapVar = RT.var("clojure.core", "map");
		MapVar = mapVar;
		var seqPredicateVar = RT.var("clojure.core", "seq?");
		SeqPredicateVar = seqPredicateVar;
	}
	public CardSelectionUpdater()
	{
	}
	/// <summary>
	/// cards-with-click-and-swipe: hand cards that a click toggles and a swipe selects, marked by the
	/// ctx's selected ids.
	/// </summary>
	public override object invoke(object ctxArg, object cards)
	{
		// A seq here, such as a keyword-argument rest list, is turned into a map so that RT.get
		// can read keys from it. A map passes through unchanged.
		object isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(ctxArg);
		// PersistentHashMap.create reads the seq as alternating keys and values. For example,
		// (:design/card-selected-ids #{3}) becomes {:design/card-selected-ids #{3}}.
		object ctx = (isSeq is bool ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(ctxArg)) : ctxArg;
		// Each call makes its own selector. map is lazy and calls f only as elements are consumed,
		// so a shared instance could have its Context replaced before then.
		CardWithoutClickAndDragSelector f = new CardWithoutClickAndDragSelector();
		// If the key is missing, Context is null and every card gets :selected? false.
		f.Context = RT.get(ctx, CardSelectedIdsKeyword);
		// Returns a lazy seq with one updated entry per card. A null or empty cards argument gives
		// an empty seq.
		return ((IFn)MapVar.getRawRoot()).invoke(f, cards);
	}
	public override bool HasArity(int arity)
	{
		if (arity != 2)
		{
			return false;
		}
		return true;
	}
}

public class CardAreaClickHandler : AFunction
{
	internal static Keyword HandAreaTypeKeyword;
	internal static Keyword BottomAreaTypeKeyword;
	internal static Keyword DbKvKeyword;
	internal static Keyword GameInfluenceMoveKeyword;
	internal static Keyword ElseKeyword;
	internal static Keyword AreaIdKeyword;
	internal static Keyword GameTypeKeyword;
	internal static Keyword BottomExpandedKeyword;
	internal static Keyword ScoreExpandedKeyword;
	internal static Keyword ScoreAreaTypeKeyword;
	internal static Keyword CardsEntityKeyword;
	internal static Var FirstVar;
	internal static Var GameTypeDragCfgVar;
	internal static Var CardsWithClickAndDragVar;
	internal static Var SelfIsDealerVar;
	internal static Var CardsWithAreaToggleClickVar;
	internal static Var UpdateVar;
	internal static Var BottomAreaToggleCfgVar;
	internal static Var PartialVar;
	internal static Var SeqVar;
	internal static Var CardWithoutClickAndDragVar;
	internal static Var ScoreAreaToggleCfgVar;
	internal static Var EqualsVar;
	internal static Var SeqPredicateVar;
	internal static Var CardsWithClickAndSwipeVar;
	internal static Var UpdateAreaCardsVar;
	static CardAreaClickHandler()
	{
		HandAreaTypeKeyword = Keyword.intern("card-area-type", "hand");
		BottomAreaTypeKeyword = Keyword.intern("card-area-type", "bottom");
		DbKvKeyword = Keyword.intern((string)null, "db-kv");
		GameInfluenceMoveKeyword = Keyword.intern((string)null, "game-influence-move");
		ElseKeyword = Keyword.intern((string)null, "else");
		AreaIdKeyword = Keyword.intern((string)null, "area-id");
		GameTypeKeyword = Keyword.intern((string)null, "game-type");
		BottomExpandedKeyword = Keyword.intern((string)null, "bottom-expanded?");
		ScoreExpandedKeyword = Keyword.intern((string)null, "score-expanded?");
		ScoreAreaTypeKeyword = Keyword.intern("card-area-type", "score");
		CardsEntityKeyword = Keyword.intern((string)null, "cards-entity");
		var firstVar = RT.var("clojure.core", "first");
		FirstVar = firstVar;
		var gameTypeDragCfgVar = RT.var("nornerio.integrated-client.design.game.card.card-area.interact", "game-type->drag-cfg");
		GameTypeDragCfgVar = gameTypeDragCfgVar;
		var cardsWithClickAndDragVar = RT.var("nornerio.integrated-client.design.game.card.card-area.interact", "cards-with-click-and-drag");
		CardsWithClickAndDragVar = cardsWithClickAndDragVar;
		var selfIsDealerVar = RT.var("nornerio.integrated-client.design.game.card.card-area.interact", "self-is-dealer?");
		SelfIsDealerVar = selfIsDealerVar;
		var cardsWithAreaToggleClickVar = RT.var("nornerio.integrated-client.design.game.card.card-area.interact", "cards-with-area-toggle-click");
		CardsWithAreaToggleClickVar = cardsWithAreaToggleClickVar;
		var updateVar = RT.var("clojure.core", "update");
		UpdateVar = updateVar;
		var bottomAreaToggleCfgVar = RT.var("nornerio.integrated-client.design.game.card-interaction", "bottom-area-toggle-cfg");
		BottomAreaToggleCfgVar = bottomAreaToggleCfgVar;
		var partialVar = RT.var("clojure.core", "partial");
		PartialVar = partialVar;
		var seqVar = RT.var("clojure.core", "seq");
		SeqVar = seqVar;
		var cardWithoutClickAndDragVar = RT.var("nornerio.integrated-client.design.game.card.card-area.interact", "card-without-click-and-drag");
		CardWithoutClickAndDragVar = cardWithoutClickAndDragVar;
		var scoreAreaToggleCfgVar = RT.var("nornerio.integrated-client.design.game.card-interaction", "score-area-toggle-cfg");
		ScoreAreaToggleCfgVar = scoreAreaToggleCfgVar;
		var equalsVar = RT.var("clojure.core", "=");
		EqualsVar = equalsVar;
		var seqPredicateVar = RT.var("clojure.core", "seq?");
		SeqPredicateVar = seqPredicateVar;
		var cardsWithClickAndSwipeVar = RT.var("nornerio.integrated-client.design.game.card.card-area.interact", "cards-with-click-and-swipe");
		CardsWithClickAndSwipeVar = cardsWithClickAndSwipeVar;
		var updateAreaCardsVar = RT.var("nornerio.integrated-client.design.game.card.card-area.utils", "update-area-cards");
		UpdateAreaCardsVar = updateAreaCardsVar;
	}
	public CardAreaClickHandler()
	{
	}
	/// <summary>
	/// Returns the area as a map with :cards-entity changed to suit the area. The four cases are
	/// checked in order: the hand, any score area, the dealer's bottom area, then everything else.
	/// </summary>
	public override object invoke(object ctx, object @event, object area)
	{
		object isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(area);
		// Normalises a seq of alternating keys and values into a map, as in CardSelectionUpdater.
		// The returned value is built from this map, never from the original seq.
		object areaMap = (isSeq is bool ? (bool)isSeq : isSeq != null) ? clojure.lang.PersistentHashMap.create((ISeq)(object)((IFn)SeqVar.getRawRoot()).invoke(area)) : area;
		object layout_info = (object)areaMap;
		object target_area_id = clojure.lang.RT.get(areaMap, AreaIdKeyword);
		object game_type = clojure.lang.RT.get(areaMap, GameTypeKeyword);
		// The hand case matches only the exact id [:card-area-type/hand 0]. A hand id with any
		// other index falls through to the later cases.
		object isHandArea = ((IFn)EqualsVar.getRawRoot()).invoke(RT.vector(HandAreaTypeKeyword, 0L), target_area_id);
		object expr;
		if (!(isHandArea is bool ? (bool)isHandArea : isHandArea != null))
		{
			// A score area matches on the id's first element alone, so [:card-area-type/score 0]
			// and [:card-area-type/score 3] both match. A null area id gives null from first and
			// matches nothing.
			object isScoreArea = ((IFn)EqualsVar.getRawRoot()).invoke(ScoreAreaTypeKeyword, ((IFn)FirstVar.getRawRoot()).invoke(target_area_id));
			if (!(isScoreArea is bool ? (bool)isScoreArea : isScoreArea != null))
			{
				object isBottomArea = ((IFn)EqualsVar.getRawRoot()).invoke(RT.vector(BottomAreaTypeKeyword, 0L), target_area_id);
				object bottomTest = isBottomArea;
				// An and over two tests: the bottom case applies only for the id
				// [:card-area-type/bottom 0] and a truthy self-is-dealer? on ctx. Non-dealers and
				// other bottom indexes get the default.
				object dealerBottom = (isBottomArea is bool ? (bool)bottomTest : bottomTest != null) ? ((IFn)SelfIsDealerVar.getRawRoot()).invoke(ctx) : isBottomArea;
				if (!(dealerBottom is bool ? (bool)dealerBottom : dealerBottom != null))
				{
					// The default case passes card-without-click-and-drag to update-area-cards
					// instead of replacing :cards-entity through update.
					expr = ((IFn)UpdateAreaCardsVar.getRawRoot()).invoke(layout_info, CardWithoutClickAndDragVar.getRawRoot());
				}
				else
				{
					object dbKv = ((IFn)(object)DbKvKeyword).invoke(ctx);
					object dbKvTest = dbKv;
					object bottomExpanded;
					if (!(dbKv is bool ? (bool)dbKvTest : dbKvTest != null))
					{
						bottomExpanded = null;
					}
					else
					{
						object kv = dbKv;
						// The expanded flag comes from the :game-influence-move entry of db-kv. It
						// is null when db-kv is falsy, and that null is passed on to the toggle
						// function.
						bottomExpanded = ((IFn)(object)BottomExpandedKeyword).invoke(((IFn)kv).invoke(GameInfluenceMoveKeyword));
					}
					object expanded = bottomExpanded;
					// update appends the old :cards-entity value as the last argument, so the call
					// made is (cards-with-area-toggle-click bottom-area-toggle-cfg expanded
					// cards).
					expr = ((IFn)UpdateVar.getRawRoot()).invoke(layout_info, CardsEntityKeyword, ((IFn)PartialVar.getRawRoot()).invoke(CardsWithAreaToggleClickVar.getRawRoot(), BottomAreaToggleCfgVar.getRawRoot(), expanded));
				}
			}
			else
			{
				object dbKv = ((IFn)(object)DbKvKeyword).invoke(ctx);
				object dbKvTest = dbKv;
				object scoreExpanded;
				if (!(dbKv is bool ? (bool)dbKvTest : dbKvTest != null))
				{
					scoreExpanded = null;
				}
				else
				{
					object kv = dbKv;
					scoreExpanded = ((IFn)(object)ScoreExpandedKeyword).invoke(((IFn)kv).invoke(GameInfluenceMoveKeyword));
				}
				object expanded = scoreExpanded;
				// Same as the bottom case, but it uses :score-expanded? and score-area-toggle-cfg.
				expr = ((IFn)UpdateVar.getRawRoot()).invoke(layout_info, CardsEntityKeyword, ((IFn)PartialVar.getRawRoot()).invoke(CardsWithAreaToggleClickVar.getRawRoot(), ScoreAreaToggleCfgVar.getRawRoot(), expanded));
			}
		}
		else
		{
			// Looks up a drag configuration by game type. A falsy result means hand cards get
			// click-and-swipe instead of drag.
			object dragCfgResult = ((IFn)GameTypeDragCfgVar.getRawRoot()).invoke(game_type);
			object dragCfgTest = dragCfgResult;
			if (!(dragCfgResult is bool ? (bool)dragCfgTest : dragCfgTest != null))
			{
				// The resulting call is (cards-with-click-and-swipe ctx cards), with the old
				// :cards-entity as the last argument.
				expr = ((IFn)UpdateVar.getRawRoot()).invoke(layout_info, CardsEntityKeyword, ((IFn)PartialVar.getRawRoot()).invoke(CardsWithClickAndSwipeVar.getRawRoot(), ctx));
			}
			else
			{
				object drag_cfg = dragCfgResult;
				// The resulting call is (cards-with-click-and-drag drag_cfg ctx event cards), so
				// the event reaches the drag setup only in this case.
				expr = ((IFn)UpdateVar.getRawRoot()).invoke(layout_info, CardsEntityKeyword, ((IFn)PartialVar.getRawRoot()).invoke(CardsWithClickAndDragVar.getRawRoot(), drag_cfg, ctx, @event));
			}
		}
		return expr;
	}
	public override bool HasArity(int arity)
	{
		if (arity != 3)
		{
			return false;
		}
		return true;
	}
}

namespace nornerio.integrated_client.design.game.card.card_area
{
	public static class interact_expr_11
	{
		public static void eval()
		{
		}
	}
}

public class CardDragOffsetApplier : AFunction
{
	internal static Keyword DraggingOffsetKeyword;
	internal static Keyword PositionKeyword;
	internal static Var MapvVar;
	internal static Var UpdateVar;
	internal static Var PartialVar;
	internal static Var PlusVar;
	static CardDragOffsetApplier()
	{
		DraggingOffsetKeyword = Keyword.intern((string)null, "dragging-offset");
		PositionKeyword = Keyword.intern((string)null, "position");
		var mapvVar = RT.var("clojure.core", "mapv");
		MapvVar = mapvVar;
		var updateVar = RT.var("clojure.core", "update");
		UpdateVar = updateVar;
		var partialVar = RT.var("clojure.core", "partial");
		PartialVar = partialVar;
		var plusVar = RT.var("clojure.core", "+");
		PlusVar = plusVar;
	}
	public CardDragOffsetApplier()
	{
	}
	/// <summary>
	/// Returns the card unchanged when :dragging-offset is falsy. Otherwise it returns a copy whose
	/// :position has the offset added.
	/// </summary>
	public override object invoke(object card)
	{
		object draggingOffset = ((IFn)(object)DraggingOffsetKeyword).invoke(card);
		object offsetTest = draggingOffset;
		object result;
		if (!(draggingOffset is bool ? (bool)offsetTest : offsetTest != null))
		{
			result = card;
		}
		else
		{
			object kv = draggingOffset;
			// update calls (mapv + offset position), which adds element by element. Example:
			// offset [10 -5] and position [100 200] give [110 195]. mapv stops at the shorter
			// vector, and a null position yields an empty vector.
			result = ((IFn)UpdateVar.getRawRoot()).invoke(card, PositionKeyword, ((IFn)PartialVar.getRawRoot()).invoke(MapvVar.getRawRoot(), PlusVar.getRawRoot(), kv));
		}
		return result;
	}
	public override bool HasArity(int arity)
	{
		if (arity != 1)
		{
			return false;
		}
		return true;
	}
}

public class HandCardDragUpdater : AFunction
{
	internal static Keyword HandAreaTypeKeyword;
	internal static Keyword AreaIdKeyword;
	internal static Var CardWithDraggingOffsetVar;
	internal static Var SeqVar;
	internal static Var EqualsVar;
	internal static Var SeqPredicateVar;
	internal static Var UpdateAreaCardsVar;
	static HandCardDragUpdater()
	{
		HandAreaTypeKeyword = Keyword.intern("card-area-type", "hand");
		AreaIdKeyword = Keyword.intern((string)null, "area-id");
		var cardWithDraggingOffsetVar = RT.var("nornerio.integrated-client.design.game.card.card-area.interact", "card-with-dragging-offset");
		CardWithDraggingOffsetVar = cardWithDraggingOffsetVar;
		var seqVar = RT.var("clojure.core", "seq");
		SeqVar = seqVar;
		var equalsVar = RT.var("clojure.core", "=");
		EqualsVar = equalsVar;
		var seqPredicateVar = RT.var("clojure.core", "seq?");
		SeqPredicateVar = seqPredicateVar;
		var updateAreaCardsVar = RT.var("nornerio.integrated-client.design.game.card.card-area.utils", "update-area-cards");
		UpdateAreaCardsVar = updateAreaCardsVar;
	}
	public HandCardDragUpdater()
	{
	}
	/// <summary>
	/// The dragging offset is applied only for the exact id [:card-area-type/hand 0], through
	/// update-area-cards with card-with-dragging-offset. Any other area is returned as its
	/// normalised map. The ctx and event arguments are not read.
	/// </summary>
	public override object invoke(object ctx, object @event, object area)
	{
		object isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(area);
		// A seq area is turned into a map, so even the unchanged case returns a map rather than
		// the seq passed in.
		object layoutInfo = (isSeq is bool ? (bool)isSeq : isSeq != null) ? clojure.lang.PersistentHashMap.create((ISeq)(object)((IFn)SeqVar.getRawRoot()).invoke(area)) : area;
		object areaId = clojure.lang.RT.get(layoutInfo, AreaIdKeyword);
		object isHandArea = ((IFn)EqualsVar.getRawRoot()).invoke(RT.vector(HandAreaTypeKeyword, 0L), areaId);
		return (isHandArea is bool ? (bool)isHandArea : isHandArea != null) ? (object)((IFn)UpdateAreaCardsVar.getRawRoot()).invoke(layoutInfo, CardWithDraggingOffsetVar.getRawRoot()) : layoutInfo;
	}
	public override bool HasArity(int arity)
	{
		if (arity != 3)
		{
			return false;
		}
		return true;
	}
}
