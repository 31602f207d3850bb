/*
 * Builds card-area render output for a game event. The areas first go through the event's card
 * animations and the pre-out step. Each area is then updated and turned into a render tree, and
 * the trees are joined under one root along with a map of card entities by card id. Hand areas are
 * retyped for showing, sharing or opening hands, based on game state read from the context. Small
 * function objects hold ctx and event as fields, so Clojure's map and reduce can call area
 * functions that take (ctx, event, area), and a variadic builder chains such functions left to
 * right.
 */
using System;
using System.Collections.Concurrent;
using Magic.Runtime;
using Magic.Runtime.LazyOps;
using clojure.lang;
using Type = System.Type;

/// <summary>
/// For an area whose area-id is [:card-area-type/hand index], chooses a new area type by a fixed
/// priority: show first, then share, then open. It returns the area unchanged when none of these
/// applies or when the area is not a hand.
/// </summary>
public class HandCardAreaUpdater : AFunction {
	
	internal static Keyword HandAreaType;
	internal static Keyword DbKv;
	internal static Keyword HandForShowAreaType;
	internal static Keyword GameInfluenceMoveKey;
	internal static Keyword ShowHandCardsKey;
	internal static Keyword RunningReplayKey;
	internal static Keyword PosKey;
	internal static Keyword AreaIdKey;
	internal static Keyword HandForOpenAreaType;
	internal static Keyword HandForShareAreaType;
	internal static Keyword CardsKey;
	internal static Keyword ShowingGameUserPosKey;
	internal static Keyword CardsEntityKey;
	internal static Keyword LookPartnerCardsKey;
	internal static Keyword FirstPersonPosKey;
	internal static Keyword OpenHandKey;
	internal static Var NthVar;
	internal static Var ReplaceCardsInCardsEntityVar;
	internal static Var UpdateVar;
	internal static Var AssocVar;
	internal static Var SeqVar;
	internal static Var EqualsVar;
	internal static Var GetInVar;
	internal static Var IsSeqVar;
	internal static Var NotEqualsVar;
	
	/// <summary>
	/// Keywords and vars are interned once here. Vars are read through getRawRoot at each call, so
	/// a var given a new root value takes effect without rebuilding these objects.
	/// </summary>
	static HandCardAreaUpdater() {
		HandAreaType = Keyword.intern("card-area-type", "hand");
		DbKv = Keyword.intern(null, "db-kv");
		HandForShowAreaType = Keyword.intern("card-area-type", "hand-for-show");
		GameInfluenceMoveKey = Keyword.intern(null, "game-influence-move");
		ShowHandCardsKey = Keyword.intern(null, "show-hand-cards");
		RunningReplayKey = Keyword.intern(null, "running-replay");
		PosKey = Keyword.intern(null, "pos");
		AreaIdKey = Keyword.intern(null, "area-id");
		HandForOpenAreaType = Keyword.intern("card-area-type", "hand-for-open");
		HandForShareAreaType = Keyword.intern("card-area-type", "hand-for-share");
		CardsKey = Keyword.intern(null, "cards");
		ShowingGameUserPosKey = Keyword.intern("design", "showing-game-user-pos");
		CardsEntityKey = Keyword.intern(null, "cards-entity");
		LookPartnerCardsKey = Keyword.intern(null, "look-partner-cards");
		FirstPersonPosKey = Keyword.intern(null, "first-person-pos");
		OpenHandKey = Keyword.intern(null, "open-hand");
		NthVar = RT.var("clojure.core", "nth");
		ReplaceCardsInCardsEntityVar = RT.var("nornerio.integrated-client.design.game.card.card-area", "replace-cards-in-cards-entity");
		UpdateVar = RT.var("clojure.core", "update");
		AssocVar = RT.var("clojure.core", "assoc");
		SeqVar = RT.var("clojure.core", "seq");
		EqualsVar = RT.var("clojure.core", "=");
		GetInVar = RT.var("clojure.core", "get-in");
		IsSeqVar = RT.var("clojure.core", "seq?");
		NotEqualsVar = RT.var("clojure.core", "not=");
	}
	
	public HandCardAreaUpdater() {
	}
	
	public override object invoke(object ctx, object e, object areaArg) {
		// This is Clojure map destructuring: a seq argument is first turned into a hash map, and
		// any other value is used as given.
		object m = areaArg;
		object mIsSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(m);
		object areaMap = ((mIsSeq is bool ? (bool)mIsSeq : mIsSeq != null) ? (object)PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((object)((ISeq)(object)m)))
		 : (object)m);
		object areaValue = areaMap;
		object areaId = RT.get(areaMap, AreaIdKey);
		object pos = RT.get(areaMap, PosKey);
		object areaIdVec = areaId;
		// area-id is read by position. nth with a nil default gives a nil type and index when
		// area-id is nil or too short, so that area fails the hand test and comes back unchanged.
		object areaType = ((IFn)NthVar.getRawRoot()).invoke(areaIdVec, 0L, null);
		object areaIndex = ((IFn)NthVar.getRawRoot()).invoke(areaIdVec, 1L, null);
		object isHandArea = ((IFn)EqualsVar.getRawRoot()).invoke((object)HandAreaType, areaType);
		object dbKv;
		object influenceMove;
		object showHandCards;
		object showInfo;
		object showInfoMap;
		object cards;
		object showArea;
		object lookPartnerCards;
		object partnerInfo;
		object shareArea;
		object openHand;
		object updated;
		// A non-hand area sets updated to nil, which the final test turns back into the unchanged
		// area.
		if (!(isHandArea is bool ? (bool)isHandArea : isHandArea != null)) {
			updated = null;
		} else {
			// The :db-kv value from ctx is called with a key, so it must behave like a map.
			dbKv = ((IFn)(object)DbKv).invoke(ctx);
			influenceMove = ((IFn)dbKv).invoke((object)GameInfluenceMoveKey);
			// The show entry is keyed by this area's :pos under :show-hand-cards; for example, pos
			// 1 reads [:show-hand-cards 1].
			showHandCards = ((IFn)GetInVar.getRawRoot()).invoke(influenceMove, (object)((IPersistentVector)(object)RT.vector((object)ShowHandCardsKey, (object)pos)));
			object showHandCardsTest = showHandCards;
			object showResult;
			if (!(showHandCardsTest is bool ? (bool)showHandCardsTest : showHandCardsTest != null)) {
				showResult = null;
			} else {
				showInfo = showHandCards;
				object showInfoIsSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(showInfo);
				showInfoMap = ((showInfoIsSeq is bool ? (bool)showInfoIsSeq : showInfoIsSeq != null) ? (object)PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((object)((ISeq)(object)showInfo)))
				 : (object)showInfo);
				cards = RT.get(showInfoMap, CardsKey);
				// Only the show branch changes cards. update passes cards-entity and the shown
				// :cards to replace-cards-in-cards-entity, then area-id becomes
				// [:card-area-type/hand-for-show index] with the same index.
				showResult = ((IFn)AssocVar.getRawRoot()).invoke((object)((IFn)UpdateVar.getRawRoot()).invoke(areaValue, (object)CardsEntityKey, ReplaceCardsInCardsEntityVar.getRawRoot(), cards), (object)AreaIdKey, (object)((IPersistentVector)(object)RT.vector((object)HandForShowAreaType, (object)areaIndex)));
			}
			
			showArea = showResult;
			object showAreaTest = showArea;
			// A falsy show result (nil or false) falls through to the partner check, while a
			// truthy one skips both later checks.
			if (!(showAreaTest is bool ? (bool)showAreaTest : showAreaTest != null)) {
				lookPartnerCards = ((IFn)GetInVar.getRawRoot()).invoke(influenceMove, (object)((IPersistentVector)(object)RT.vector((object)LookPartnerCardsKey, (object)pos)));
				object lookPartnerTest = lookPartnerCards;
				object shareResult;
				if (!(lookPartnerTest is bool ? (bool)lookPartnerTest : lookPartnerTest != null)) {
					shareResult = null;
				} else {
					partnerInfo = lookPartnerCards;
					// Sharing applies only when the partner info's :pos equals the
					// :first-person-pos inside the context's :design/showing-game-user-pos.
					// Otherwise shareResult is nil even though look-partner-cards was set.
					object isFirstPerson = ((IFn)EqualsVar.getRawRoot()).invoke((object)((IFn)(object)((IFn)(object)ShowingGameUserPosKey).invoke(ctx)).invoke((object)FirstPersonPosKey), (object)((IFn)(object)PosKey).invoke(partnerInfo));
					shareResult = ((isFirstPerson is bool ? (bool)isFirstPerson : isFirstPerson != null) ? (object)((IFn)AssocVar.getRawRoot()).invoke(areaValue, (object)AreaIdKey, (object)((IPersistentVector)(object)RT.vector((object)HandForShareAreaType, (object)areaIndex))) : (object)null);
				}
				
				shareArea = shareResult;
				object shareAreaTest = shareArea;
				if (!(shareAreaTest is bool ? (bool)shareAreaTest : shareAreaTest != null)) {
					// The open-hand flag comes from the :running-replay entry of the db map, so it
					// does not depend on this area's pos.
					openHand = ((IFn)(object)OpenHandKey).invoke((object)((IFn)dbKv).invoke((object)RunningReplayKey));
					object openHandTest = openHand;
					object canOpen;
					// This works like Clojure's and: a falsy flag is kept as canOpen, and a truthy
					// one is replaced by whether the index differs from 0. For example, with
					// open-hand true, [:card-area-type/hand 0] stays a plain hand, while index 2
					// gives [:card-area-type/hand-for-open 2].
					if (!(openHandTest is bool ? (bool)openHandTest : openHandTest != null)) {
						canOpen = openHand;
					} else {
						object notFirstIndex = ((IFn)NotEqualsVar.getRawRoot()).invoke((object)0L, areaIndex);
						canOpen = (notFirstIndex is bool ? (bool)notFirstIndex : notFirstIndex != null) ? (object)Magic.Constants.True : (object)Magic.Constants.False;
					}
					
					updated = (canOpen is bool ? (bool)canOpen : canOpen != null) ? (object)((IFn)AssocVar.getRawRoot()).invoke(areaValue, (object)AreaIdKey, (object)((IPersistentVector)(object)RT.vector((object)HandForOpenAreaType, (object)areaIndex))) : (object)null;
				} else {
					updated = shareArea;
				}
				
			} else {
				updated = showArea;
			}
			
		}
		
		object updatedArea = (object)updated;
		object updatedTest = updatedArea;
		// A falsy updated value from any branch returns the destructured input area, so a branch
		// that does not apply gives back the area rather than nil.
		return ((updatedTest is bool ? (bool)updatedTest : updatedTest != null) ? (object)updatedArea : (object)areaValue);
	}
	
	/// <summary>
	/// Only the three-argument form (ctx, event, area) is accepted.
	/// </summary>
	public override bool HasArity(int arity) {
		if (arity != 3) {
			return false;
		}
		return true;
	}
}



/// <summary>
/// Reducing step that supplies ctx and event. The accumulator is the area so far, and each element
/// is an area function, called as handler(ctx, event, area); its return value becomes the next
/// accumulator.
/// </summary>
public class ResultForwarder : AFunction {
	
	/// <summary>
	/// The creator sets ctx and event before use, since reduce passes only the accumulator and the
	/// element.
	/// </summary>
	internal object ctx;
	internal object @event;
	
	public ResultForwarder() {
	}
	
	public override object invoke(object result, object handler) {
		return ((IFn)handler).invoke(ctx, @event, result);
	}
	
	public override bool HasArity(int arity) {
		if (arity != 2) {
			return false;
		}
		return true;
	}
}



public class SpanReducer : AFunction {
	
	internal static Keyword StartLineKey;
	internal static Keyword SourceSpanKey;
	internal static Keyword EndColumnKey;
	internal static Keyword ColumnKey;
	internal static Keyword LineKey;
	internal static Keyword EndLineKey;
	internal static Keyword StartColumnKey;
	internal static Var ReduceVar;
	/// <summary>
	/// Holds the area functions to run, in seq order; SpanRestReducer.invokeTyped sets it.
	/// </summary>
	internal ISeq Seq;
	
	static SpanReducer() {
		StartLineKey = Keyword.intern(null, "start-line");
		SourceSpanKey = Keyword.intern(null, "source-span");
		EndColumnKey = Keyword.intern(null, "end-column");
		ColumnKey = Keyword.intern(null, "column");
		LineKey = Keyword.intern(null, "line");
		EndLineKey = Keyword.intern(null, "end-line");
		StartColumnKey = Keyword.intern(null, "start-column");
		ReduceVar = RT.var("clojure.core", "reduce");
	}
	
	public SpanReducer() {
	}
	
	/// <summary>
	/// The area passed through the area functions of Seq in turn, each called with ctx and event.
	/// </summary>
	public override object invoke(object ctx, object @event, object area) {
		// reduce starts from area. For Seq (f g) the result is g(ctx, event, f(ctx, event, area)),
		// and an empty or nil Seq returns area unchanged.
		return ((IFn)ReduceVar.getRawRoot()).invoke(new ResultForwarder() { ctx = ctx, @event = @event }, area, Seq);
	}
	public override bool HasArity(int arity) {
		if (arity != 3) {
			return false;
		}
		return true;
	}
}



public partial class SpanRestReducer : RestFn {
	
	internal static Keyword StartLineKey;
	internal static Keyword SourceSpanKey;
	internal static Keyword EndColumnKey;
	internal static Keyword ColumnKey;
	internal static Keyword LineKey;
	internal static Keyword EndLineKey;
	internal static Keyword StartColumnKey;
	internal static Var ReduceVar;
	
	static SpanRestReducer() {
		StartLineKey = Keyword.intern(null, "start-line");
		SourceSpanKey = Keyword.intern(null, "source-span");
		EndColumnKey = Keyword.intern(null, "end-column");
		ColumnKey = Keyword.intern(null, "column");
		LineKey = Keyword.intern(null, "line");
		EndLineKey = Keyword.intern(null, "end-line");
		StartColumnKey = Keyword.intern(null, "start-column");
		ReduceVar = RT.var("clojure.core", "reduce");
	}
	
	public SpanRestReducer() {
	}
	
	/// <summary>
	/// area-fns->area-fn: one area function made of the given ones, applied left to right.
	/// </summary>
	public object invokeTyped(ISeq fs) {
		return new SpanReducer() { Seq = fs };
	}
	/// <summary>
	/// Rest arguments arrive as one seq, which is nil when no functions are given, and it becomes
	/// the SpanReducer's Seq.
	/// </summary>
	public override object doInvoke(object args) {
		return invokeTyped((ISeq)args);
	}
	
	public override bool HasArity(int arity) {
		if (arity < 0) {
			return false;
		}
		return true;
	}
	
	/// <summary>
	/// No arguments are required, so calling with no functions is allowed and gives a function that
	/// returns its area as is.
	/// </summary>
	public override int getRequiredArity() {
		return 0;
	}
}



/// <summary>
/// Uses the event's drag state to choose which render-tree function to apply to an area. It returns
/// the function itself, not a tree.
/// </summary>
public class DragRenderTreeSelector : AFunction {
	
	internal static Keyword DragStopKey;
	internal static Keyword DragKey;
	internal static Var NotVar;
	internal static Var AreaToRenderTreeVar;
	internal static Var AreaToRenderTreeInDraggingVar;
	
	static DragRenderTreeSelector() {
		DragStopKey = Keyword.intern("drag", "stop?");
		DragKey = Keyword.intern(null, "drag");
		NotVar = RT.var("clojure.core", "not");
		AreaToRenderTreeVar = RT.var("nornerio.integrated-client.design.game.card.card-area", "area->render-tree");
		AreaToRenderTreeInDraggingVar = RT.var("nornerio.integrated-client.design.game.card.card-area", "area->render-tree-in-dragging");
	}
	
	public DragRenderTreeSelector() {
	}
	
	public override object invoke(object @event) {
		object drag = ((IFn)(object)DragKey).invoke(@event);
		object dragValue = drag;
		object dragTest = dragValue;
		object dragging;
		// This works like Clojure's and: when :drag is absent, its falsy value is kept. When a
		// drag is present, dragging is true only while :drag/stop? is falsy, so {:drag
		// {:drag/stop? true}} selects area->render-tree.
		if (!(dragTest is bool ? (bool)dragTest : dragTest != null)) {
			dragging = dragValue;
		} else {
			object stopped = ((IFn)(object)DragStopKey).invoke(drag);
			dragging = ((!(stopped is bool ? (bool)stopped : stopped != null)) ? (object)Magic.Constants.True : (object)Magic.Constants.False);
		}
		
		return ((dragging is bool ? (bool)dragging : dragging != null) ? AreaToRenderTreeInDraggingVar.getRawRoot() : AreaToRenderTreeVar.getRawRoot());
	}
	
	public override bool HasArity(int arity) {
		if (arity != 1) {
			return false;
		}
		return true;
	}
}



/// <summary>
/// Reducing step that adds card entries to a transient map, keyed by the :id of each entry's :card.
/// A later entry with the same id overwrites the earlier one.
/// </summary>
public class CardIdAssociator : AFunction {
	
	internal static Keyword CardKey;
	internal static Keyword IdKey;
	internal static Var AssocBangVar;
	
	static CardIdAssociator() {
		CardKey = Keyword.intern(null, "card");
		IdKey = Keyword.intern(null, "id");
		AssocBangVar = RT.var("clojure.core", "assoc!");
	}
	
	public CardIdAssociator() {
	}
	
	public override object invoke(object cardsById, object cardEntry) {
		// assoc! returns the transient to carry forward, and reduce passes it to the next step.
		return ((IFn)AssocBangVar.getRawRoot()).invoke(cardsById, (object)((IFn)(object)IdKey).invoke((object)((IFn)(object)CardKey).invoke(cardEntry)), cardEntry);
	}
	
	public override bool HasArity(int arity) {
		if (arity != 2) {
			return false;
		}
		return true;
	}
}



public partial class CardAnimTreeBuilder : AFunction {
	
	internal static Keyword StartLineKey;
	internal static Keyword SourceSpanKey;
	internal static Keyword EndColumnKey;
	internal static Keyword CardInGroupsKey;
	internal static Keyword ColumnKey;
	internal static Keyword CardKey;
	internal static Keyword LineKey;
	internal static Keyword RootKey;
	internal static Keyword IdKey;
	internal static Keyword EndLineKey;
	internal static Keyword StartColumnKey;
	internal static Keyword CardsEntityKey;
	internal static Var FirstVar;
	internal static Var ConjBangVar;
	internal static Var RestVar;
	internal static Var RootTreeVar;
	internal static Var CardAnimToTempAreasVar;
	internal static Var ValsVar;
	internal static Var AreasWithPerOutCardsVar;
	internal static Var MkRenderVar;
	internal static Var DoallVar;
	internal static Var ReduceVar;
	internal static Var PersistentBangVar;
	internal static Var SeqVar;
	internal static Var MapVar;
	internal static Var VectorVar;
	internal static Var IsSeqVar;
	internal static Var ConsVar;
	internal static Var AssocBangVar;
	internal static Var IsEmptyVar;
	internal static Var TransientVar;
	
	static CardAnimTreeBuilder() {
		StartLineKey = Keyword.intern(null, "start-line");
		SourceSpanKey = Keyword.intern(null, "source-span");
		EndColumnKey = Keyword.intern(null, "end-column");
		CardInGroupsKey = Keyword.intern(null, "card-in-groups");
		ColumnKey = Keyword.intern(null, "column");
		CardKey = Keyword.intern(null, "card");
		LineKey = Keyword.intern(null, "line");
		RootKey = Keyword.intern(null, "root");
		IdKey = Keyword.intern(null, "id");
		EndLineKey = Keyword.intern(null, "end-line");
		StartColumnKey = Keyword.intern(null, "start-column");
		CardsEntityKey = Keyword.intern(null, "cards-entity");
		FirstVar = RT.var("clojure.core", "first");
		ConjBangVar = RT.var("clojure.core", "conj!");
		RestVar = RT.var("clojure.core", "rest");
		RootTreeVar = RT.var("nornerio.integrated-client.design.game.card.card-area", "root-tree");
		CardAnimToTempAreasVar = RT.var("nornerio.integrated-client.design.game.card.card-area", "card-anim->temp-areas");
		ValsVar = RT.var("clojure.core", "vals");
		AreasWithPerOutCardsVar = RT.var("nornerio.integrated-client.design.game.card.pre-out", "areas-with-per-out-cards");
		MkRenderVar = RT.var("nornerio.integrated-client.design.game.card.card-area", "mk-render");
		DoallVar = RT.var("clojure.core", "doall");
		ReduceVar = RT.var("clojure.core", "reduce");
		PersistentBangVar = RT.var("clojure.core", "persistent!");
		SeqVar = RT.var("clojure.core", "seq");
		MapVar = RT.var("clojure.core", "map");
		VectorVar = RT.var("clojure.core", "vector");
		IsSeqVar = RT.var("clojure.core", "seq?");
		ConsVar = RT.var("clojure.core", "cons");
		AssocBangVar = RT.var("clojure.core", "assoc!");
		IsEmptyVar = RT.var("clojure.core", "empty?");
		TransientVar = RT.var("clojure.core", "transient");
	}
	
	public CardAnimTreeBuilder() {
	}
	
	public override object invoke(object ctx, object @event, object data) {
		return invokeTyped(ctx, @event, data);
	}
	
	/// <summary>
	/// card-areas->card-render: plays the event's card animations on the areas, moves the pre-out
	/// cards, renders every area, and gives [render-tree card-entities], the tree under root-tree and
	/// the final card entities by card id.
	/// </summary>
	public object invokeTyped(object ctx, object @event, object cardAreas) {
		// Animations run first and pre-out cards move second, so mk-render sees areas with both
		// applied.
		object areas = ((IFn)CardAnimToTempAreasVar.getRawRoot()).invoke(ctx, @event, cardAreas);
		areas = ((IFn)AreasWithPerOutCardsVar.getRawRoot()).invoke(ctx, @event, areas);
		// doall runs every mk-render call now. Each result is an [area tree] pair, used twice
		// below: once for entities and once for trees.
		object rendered = ((IFn)DoallVar.getRawRoot()).invoke(((IFn)MapVar.getRawRoot()).invoke(new MkRenderCaller() { ctx = ctx, @event = @event }, areas));
		object entities = PersistentArrayMap.EMPTY;
		// Entities from all areas are gathered into one transient map. t must be reassigned from
		// each reduce because assoc! may return a different transient object.
		object t = ((IFn)TransientVar.getRawRoot()).invoke(entities);
		for (ISeq r = RT.seq(rendered); r != null; r = r.next()) {
			// The first element of each pair is the updated area, whose :cards-entity supplies the
			// entries. When several areas hold the same card id, the later area's entry wins.
			object area = ((IFn)FirstVar.getRawRoot()).invoke(r.first());
			t = ((IFn)ReduceVar.getRawRoot()).invoke(new CardIdAssociator(), t, ((IFn)CardsEntityKey).invoke(area));
		}
		entities = ((IFn)PersistentBangVar.getRawRoot()).invoke(t);
		// The second element of each pair is the area's tree. With root-tree consed in front, the
		// result is (root-tree tree1 tree2 ...) in area order.
		object trees = ((IFn)MapVar.getRawRoot()).invoke(new SecondOf(), rendered);
		object tree = ((IFn)ConsVar.getRawRoot()).invoke(RootTreeVar.getRawRoot(), trees);
		return ((IFn)VectorVar.getRawRoot()).invoke(tree, entities);
	}
	public override bool HasArity(int arity) {
		if (arity != 3) {
			return false;
		}
		return true;
	}
}



namespace nornerio.integrated_client.design.game.card {
	public static class card_area_expr_27 {
		
		public static void Evaluate() {
		}
	}
}

/// <summary>
/// Closure over ctx and event that lets map call mk-render with one argument. The var is looked up
/// again at each call.
/// </summary>
public class MkRenderCaller : AFunction {
	internal object ctx;
	internal object @event;
	public override object invoke(object area) {
		return ((IFn)RT.var("nornerio.integrated-client.design.game.card.card-area", "mk-render").getRawRoot()).invoke(ctx, @event, area);
	}
	public override bool HasArity(int arity) {
		return arity == 1;
	}
}

public class SecondOf : AFunction {
	public override object invoke(object pair) {
		// Returns the second element of a pair, or nil when the pair has fewer than two elements.
		return RT.nth(pair, 1, null);
	}
	public override bool HasArity(int arity) {
		return arity == 1;
	}
}

/// <summary>
/// card-anim->temp-areas: the areas after each card animation of the event (:card-anims, or its one
/// :card-anim) in turn.
/// </summary>
public class CardAnimsApplier : AFunction {
	internal static Keyword CardAnimsKey = Keyword.intern(null, "card-anims");
	internal static Keyword CardAnimKey = Keyword.intern(null, "card-anim");
	internal static Var MapVar = RT.var("clojure.core", "map");
	internal static Var PartialVar = RT.var("clojure.core", "partial");
	public override object invoke(object ctx, object @event, object areas) {
		object anims = CardAnimsKey.invoke(@event);
		// When :card-anims is nil, an event that has :card-anim is wrapped as the single
		// animation. An empty but non-nil :card-anims is kept as is, so no animation runs.
		if (anims == null && CardAnimKey.invoke(@event) != null) {
			anims = RT.vector(@event);
		}
		// Each animation wraps the previous seq in a lazy map, with card-anim->area partially
		// applied to that animation, so every area passes through all animations in order. With no
		// animations, areas are returned as given.
		for (ISeq a = RT.seq(anims); a != null; a = a.next()) {
			areas = ((IFn)MapVar.getRawRoot()).invoke(((IFn)PartialVar.getRawRoot()).invoke(RT.var("nornerio.integrated-client.design.game.card.card-area", "card-anim->area").getRawRoot(), a.first()), areas);
		}
		return areas;
	}
	public override bool HasArity(int arity) {
		return arity == 3;
	}
}

/// <summary>
/// mk-render: the area through the card-area pipeline (area-updater), and its render tree, the one
/// for dragging while a drag lasts: [area tree].
/// </summary>
public class MkRender : AFunction {
	public override object invoke(object ctx, object @event, object area) {
		// area-updater runs before the tree function is chosen, and the tree is built from the
		// updated area rather than the input.
		object updated = ((IFn)RT.var("nornerio.integrated-client.design.game.card.card-area", "area-updater").getRawRoot()).invoke(ctx, @event, area);
		object treeFn = new DragRenderTreeSelector().invoke(@event);
		return RT.vector(updated, ((IFn)treeFn).invoke(updated));
	}
	public override bool HasArity(int arity) {
		return arity == 3;
	}
}

/// <summary>
/// area->render-tree: the area's node (its :root placement) with one node per card entity; while
/// dragging, the dragged cards come last so they are drawn over the others.
/// </summary>
public class AreaRenderTree : AFunction {
	internal static Keyword EntityIdKey = Keyword.intern(null, "entity-id");
	internal static Keyword CardAreaKey = Keyword.intern(null, "card-area");
	internal static Keyword AreaIdKey = Keyword.intern(null, "area-id");
	internal static Keyword RootKey = Keyword.intern(null, "root");
	internal static Keyword CardsEntityKey = Keyword.intern(null, "cards-entity");
	internal static Keyword DraggingKey = Keyword.intern(null, "dragging?");
	internal static Var MergeVar = RT.var("clojure.core", "merge");
	internal static Var MapVar = RT.var("clojure.core", "map");
	internal static Var ListVar = RT.var("clojure.core", "list");
	internal static Var ConsVar = RT.var("clojure.core", "cons");
	internal static Var SortByVar = RT.var("clojure.core", "sort-by");
	internal static Var CompVar = RT.var("clojure.core", "comp");
	internal static Var BooleanVar = RT.var("clojure.core", "boolean");
	/// <summary>
	/// Selects the dragging order; it defaults to false, in which case cards keep their given
	/// order.
	/// </summary>
	internal bool InDragging;
	public override object invoke(object area) {
		// merge applies :root last, so its keys override the default entity id [:card-area
		// area-id], including any :entity-id of its own.
		object node = ((IFn)MergeVar.getRawRoot()).invoke(RT.mapUniqueKeys(EntityIdKey, RT.vector(CardAreaKey, AreaIdKey.invoke(area))), RootKey.invoke(area));
		object cards = CardsEntityKey.invoke(area);
		if (InDragging) {
			// sort-by on (boolean :dragging?) puts false before true and is stable, so non-dragged
			// cards keep their relative order. For example, cards a, b (dragging), c become a, c,
			// b.
			cards = ((IFn)SortByVar.getRawRoot()).invoke(((IFn)CompVar.getRawRoot()).invoke(BooleanVar.getRawRoot(), DraggingKey), cards);
		}
		// Each card is wrapped in its own one-element list, giving (node (card1) (card2) ...).
		return ((IFn)ConsVar.getRawRoot()).invoke(node, ((IFn)MapVar.getRawRoot()).invoke(ListVar.getRawRoot(), cards));
	}
	public override bool HasArity(int arity) {
		return arity == 1;
	}
}

/// <summary>
/// A grouped area's cards as the layout left them in :card-in-groups (by entity id); the cards of
/// an area without groups stay as they are.
/// </summary>
public class CardsFromGroups : AFunction {
	internal static Keyword CardInGroupsKey = Keyword.intern(null, "card-in-groups");
	internal static Keyword CardsEntityKey = Keyword.intern(null, "cards-entity");
	internal static Var MapvVar = RT.var("clojure.core", "mapv");
	public override object invoke(object ctx, object @event, object area) {
		object byEntity = CardInGroupsKey.invoke(area);
		// An area without :card-in-groups is returned untouched. Otherwise cards-entity is rebuilt
		// as a vector of the same length, one result per card.
		if (byEntity == null) {
			return area;
		}
		return RT.assoc(area, CardsEntityKey, ((IFn)MapvVar.getRawRoot()).invoke(new CardInGroupOf() { ByEntity = byEntity }, CardsEntityKey.invoke(area)));
	}
	public override bool HasArity(int arity) {
		return arity == 3;
	}
}

public class CardInGroupOf : AFunction {
	internal object ByEntity;
	public override object invoke(object card) {
		// Looks up the card by its :entity-id and falls back to the card itself when the map has
		// no entry for that id.
		return RT.get(ByEntity, Keyword.intern(null, "entity-id").invoke(card), card);
	}
	public override bool HasArity(int arity) {
		return arity == 1;
	}
}
