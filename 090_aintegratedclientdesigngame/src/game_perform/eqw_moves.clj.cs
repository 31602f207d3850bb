/*
 * Builds playback timeline entries for several card-game moves and registers each builder on the
 * shared move-timeline multimethod under a keyword dispatch value. Every builder takes design,
 * info and an id, unpacks info (and sometimes design or the move) whether it arrives as a map or
 * as a seq of alternating keys and values, and returns a map of :duration in milliseconds plus a
 * :triggers vector. That vector holds one map whose :hyperlinks vector lists view, db-transaction,
 * animation or audio entries, usually with the id. The static eval classes do the registration and
 * need move-timeline to already hold a MultiFn, or the cast throws.
 */
using System;
using System.Dynamic;
using clojure.lang;

/// <summary>
/// Timeline builder for :declare-throw-failed: shows the throw-failed bridge view at the move's
/// target position and, unless replaying in-game history, adds a system voice entry, with a
/// duration that grows with the number of cards thrown.
/// </summary>
public class DeclareThrowFailedMove : AFunction {
	internal static Keyword BridgeViewIdKey = Keyword.intern(null, "bridge-view-id");
	internal static Keyword BridgeViewTypeKey = Keyword.intern("hyperlink.type", "bridge-view");
	internal static Keyword HyperlinkTypeKey = Keyword.intern("hyperlink", "type");
	internal static Keyword InGameHistoryKey = Keyword.intern(null, "in-game-history?");
	internal static Keyword ThrowFailedViewKey = Keyword.intern("bridge-view-id", "throw-failed-view");
	internal static Keyword TargetPosKey = Keyword.intern(null, "target-pos");
	internal static Keyword SubGameTypeKey = Keyword.intern("design", "f-sub-game-type");
	internal static Keyword MoveKey = Keyword.intern(null, "move");
	internal static Keyword PosKey = Keyword.intern(null, "pos");
	internal static Keyword DurationKey = Keyword.intern(null, "duration");
	internal static Keyword StateKey = Keyword.intern(null, "state");
	internal static Keyword TriggersKey = Keyword.intern(null, "triggers");
	internal static Keyword CardsKey = Keyword.intern(null, "cards");
	internal static Keyword HyperlinksKey = Keyword.intern(null, "hyperlinks");
	/// <summary>
	/// Vars are looked up by namespace and name when the class loads, and their root values are
	/// read on every call, so a later change to the root is picked up without re-creating the
	/// handler.
	/// </summary>
	internal static Var DefaultRegionVar = RT.var("nornerio.integrated-client.design.game.game-audio", "default-region");
	internal static Var SystemVoiceVar = RT.var("nornerio.integrated-client.design.game.game-audio", "system-voice");
	internal static Var SeqVar = RT.var("clojure.core", "seq");
	internal static Var CountVar = RT.var("clojure.core", "count");
	internal static Var AddVar = RT.var("clojure.core", "+");
	internal static Var IsSeqVar = RT.var("clojure.core", "seq?");
	internal static Var ConjVar = RT.var("clojure.core", "conj");
	internal static Var MultiplyVar = RT.var("clojure.core", "*");
	
	public DeclareThrowFailedMove() {
	}
	
	/// <summary>
	/// The id argument does not appear in this handler's result, unlike most handlers below.
	/// </summary>
	public override APersistentMap invokeTyped(object design, object info, object id) {
		object design_is_seq = ((IFn)IsSeqVar.getRawRoot()).invoke(design);
		// Seq destructuring: a seq such as (:a 1 :b 2) is turned into a hash map, while a map or
		// nil passes through unchanged and RT.get then reads nil from nil. The bool check mirrors
		// Clojure truthiness: false and null are falsy, every other value is truthy.
		object design_map = (design_is_seq is bool ? (bool)design_is_seq : design_is_seq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)design)) : design;
		object sub_game_type = RT.get(design_map, SubGameTypeKey);
		object info_is_seq = ((IFn)IsSeqVar.getRawRoot()).invoke(info);
		object info_map = (info_is_seq is bool ? (bool)info_is_seq : info_is_seq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)info)) : info;
		object move = RT.get(info_map, MoveKey);
		object state = RT.get(info_map, StateKey);
		object in_game_history_QMARK_ = RT.get(info_map, InGameHistoryKey);
		// sub_game_type is called as a function on state, so design must hold a callable value
		// under :design/f-sub-game-type; if it is missing, the null cast to IFn makes this line
		// throw NullReferenceException.
		object region = ((IFn)DefaultRegionVar.getRawRoot()).invoke(((IFn)sub_game_type).invoke(state));
		// During history replay no voice is made, so the hyperlink list below gets no audio entry.
		object voice = ((in_game_history_QMARK_ is bool ? (bool)in_game_history_QMARK_ : in_game_history_QMARK_ != null) ? null : ((IFn)SystemVoiceVar.getRawRoot()).invoke(region, "甩牌错误"));
		// Duration is 500 ms plus 150 ms per card, e.g. 3 cards gives 500 + 150*3 = 950 ms; a move
		// without :cards counts as 0 cards and gets 500 ms, and history replay gets 0. The checked
		// block throws OverflowException instead of wrapping.
		object skip_ms = ((in_game_history_QMARK_ is bool ? (bool)in_game_history_QMARK_ : in_game_history_QMARK_ != null) ? 0L : checked(500L + 150L * RT.count(((IFn)CardsKey).invoke(move))));
		// The view is wrapped in a vector so that conj below appends the voice after it, giving
		// the order [view voice].
		object view = RT.vector(RT.mapUniqueKeys(HyperlinkTypeKey, BridgeViewTypeKey, BridgeViewIdKey, ThrowFailedViewKey, PosKey, ((IFn)TargetPosKey).invoke(move)));
		// A nil voice leaves the hyperlinks as the one-element view vector; any non-nil voice is
		// appended at the end.
		return (APersistentMap)RT.mapUniqueKeys(DurationKey, skip_ms, TriggersKey, RT.vector(RT.mapUniqueKeys(HyperlinksKey, (voice is bool ? (bool)voice : voice != null) ? ((IFn)ConjVar.getRawRoot()).invoke(view, voice) : view)));
	}
	
	/// <summary>
	/// The untyped entry point just forwards to invokeTyped, so both return the same map.
	/// </summary>
	public override Object invoke(Object design, Object info, Object id) {
		return invokeTyped(design, info, id);
	}
	
	/// <summary>
	/// Only the three-argument call (design, info, id) is supported; any other arity reports false.
	/// </summary>
	public override bool HasArity(int id) {
		if (id != 3) {
			return false;
		}
		return true;
	}

}

namespace nornerio.integrated_client.design.game.game_perform {
/// <summary>
/// Registers the handler for :declare-throw-failed; adding a method for a dispatch value that
/// already has one replaces it.
/// </summary>
public static class eqw_moves_expr_26 {
	public static void eval() {
		((MultiFn)RT.var("nornerio.integrated-client.design.game.game-perform.move-timeline", "move-timeline").getRawRoot()).addMethod(Keyword.intern(null, "declare-throw-failed"), new DeclareThrowFailedMove());
	}
}
}

namespace nornerio.integrated_client.design.game.game_perform {
public static class eqw_moves_expr_27 {
	public static void eval() {
	}
}
}

namespace nornerio.integrated_client.design.game.game_perform {
public static class eqw_moves_expr_28 {
	public static void eval() {
	}
}
}

/// <summary>
/// Timeline builder for :declare-bottom: marks [:game-influence-move :bottom-expanded?] as true in
/// the client db, then runs the id's link; design is not read.
/// </summary>
public class DeclareBottomMove : AFunction {
	internal static Keyword HyperlinkTypeKey = Keyword.intern("hyperlink", "type");
	internal static Keyword InGameHistoryKey = Keyword.intern(null, "in-game-history?");
	internal static Keyword GameInfluenceMoveKey = Keyword.intern(null, "game-influence-move");
	internal static Keyword DbTypeKey = Keyword.intern("hyperlink.type", "db");
	internal static Keyword DurationKey = Keyword.intern(null, "duration");
	internal static Keyword TriggersKey = Keyword.intern(null, "triggers");
	internal static Keyword DbAssocInKey = Keyword.intern("db", "assoc-in");
	internal static Keyword BottomExpandedKey = Keyword.intern(null, "bottom-expanded?");
	internal static Keyword HyperlinksKey = Keyword.intern(null, "hyperlinks");
	internal static Keyword DbTxKey = Keyword.intern(null, "db-tx");
	internal static Var SeqVar = RT.var("clojure.core", "seq");
	internal static Var IsSeqVar = RT.var("clojure.core", "seq?");
	
	public DeclareBottomMove() {
	}
	
	public override APersistentMap invokeTyped(object design, object info, object id) {
		object info_is_seq = ((IFn)IsSeqVar.getRawRoot()).invoke(info);
		object info_map = (info_is_seq is bool ? (bool)info_is_seq : info_is_seq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)info)) : info;
		object in_game_history_QMARK_ = RT.get(info_map, InGameHistoryKey);
		// A db hyperlink carries :db-tx, a vector of operations, each shaped [:db/assoc-in path
		// value]; here it has one operation that sets the flag to true.
		APersistentMap temp_tx = (APersistentMap)RT.mapUniqueKeys(HyperlinkTypeKey, DbTypeKey, DbTxKey, RT.vector(RT.vector(DbAssocInKey, RT.vector(GameInfluenceMoveKey, BottomExpandedKey), Magic.Constants.True)));
		// Fixed 500 ms wait, or 0 when replaying history, so replay does not pause.
		object skip_ms = ((in_game_history_QMARK_ is bool ? (bool)in_game_history_QMARK_ : in_game_history_QMARK_ != null) ? 0L : 500L);
		// The transaction comes before id in the hyperlinks vector, so the flag is listed ahead of
		// whatever id triggers.
		return (APersistentMap)RT.mapUniqueKeys(DurationKey, skip_ms, TriggersKey, RT.vector(RT.mapUniqueKeys(HyperlinksKey, RT.vector(temp_tx, id))));
	}
	
	public override Object invoke(Object design, Object info, Object id) {
		return invokeTyped(design, info, id);
	}
	
	public override bool HasArity(int id) {
		if (id != 3) {
			return false;
		}
		return true;
	}

}

namespace nornerio.integrated_client.design.game.game_perform {
/// <summary>
/// Registers the handler for :declare-bottom on move-timeline.
/// </summary>
public static class eqw_moves_expr_29 {
	public static void eval() {
		((MultiFn)RT.var("nornerio.integrated-client.design.game.game-perform.move-timeline", "move-timeline").getRawRoot()).addMethod(Keyword.intern(null, "declare-bottom"), new DeclareBottomMove());
	}
}
}

namespace nornerio.integrated_client.design.game.game_perform {
public static class eqw_moves_expr_30 {
	public static void eval() {
	}
}
}

namespace nornerio.integrated_client.design.game.game_perform {
public static class eqw_moves_expr_31 {
	public static void eval() {
	}
}
}

/// <summary>
/// One-argument function that, given a card area type, builds a db hyperlink storing
/// {:card-area-type, :pos, :cards} under [:game-influence-move :chong-guan-out Position]. Position
/// and cards must be assigned before it is called, otherwise it writes nil into both the path and
/// the value.
/// </summary>
public class ChongGuanOutEffect : AFunction {
	internal static Keyword HyperlinkTypeKey = Keyword.intern("hyperlink", "type");
	internal static Keyword GameInfluenceMoveKey = Keyword.intern(null, "game-influence-move");
	internal static Keyword PosKey = Keyword.intern(null, "pos");
	internal static Keyword DbTypeKey = Keyword.intern("hyperlink.type", "db");
	internal static Keyword ChongGuanOutKey = Keyword.intern(null, "chong-guan-out");
	internal static Keyword CardAreaTypeKey = Keyword.intern(null, "card-area-type");
	internal static Keyword DbAssocInKey = Keyword.intern("db", "assoc-in");
	internal static Keyword CardsKey = Keyword.intern(null, "cards");
	internal static Keyword DbTxKey = Keyword.intern(null, "db-tx");
	/// <summary>
	/// Used both as the last path element and as :pos in the stored map, so each position gets its
	/// own entry under :chong-guan-out.
	/// </summary>
	internal Object Position;
	internal Object cards;
	
	public ChongGuanOutEffect() {
	}
	
	public override APersistentMap invokeTyped(object card_area_type0) {
		return (APersistentMap)RT.mapUniqueKeys(HyperlinkTypeKey, DbTypeKey, DbTxKey, RT.vector(RT.vector(DbAssocInKey, RT.vector(GameInfluenceMoveKey, ChongGuanOutKey, Position), RT.mapUniqueKeys(CardAreaTypeKey, card_area_type0, PosKey, Position, CardsKey, cards))));
	}
	
	public override Object invoke(Object card_area_type0) {
		return invokeTyped(card_area_type0);
	}
	
	public override bool HasArity(int id) {
		if (id != 1) {
			return false;
		}
		return true;
	}

}

/// <summary>
/// Timeline builder for :declare-chong-guan: plays an avatar gesture at the move's target position
/// and moves the thrown cards into the out area, either when a named animation event fires or when
/// the animation cannot play, followed by the chong-guan audio.
/// </summary>
public class DeclareChongGuanMove : AFunction {
	internal static Keyword BridgeViewIdKey = Keyword.intern(null, "bridge-view-id");
	internal static Keyword PosFxTypeKey = Keyword.intern("hyperlink.type", "pos-fx");
	internal static Keyword BridgeViewTypeKey = Keyword.intern("hyperlink.type", "bridge-view");
	internal static Keyword HyperlinkTypeKey = Keyword.intern("hyperlink", "type");
	internal static Keyword OnStartKey = Keyword.intern("avatar-anim", "on-start");
	internal static Keyword StartLineKey = Keyword.intern(null, "start-line");
	internal static Keyword SourceSpanKey = Keyword.intern(null, "source-span");
	internal static Keyword GameInfluenceMoveKey = Keyword.intern(null, "game-influence-move");
	internal static Keyword OnEndKey = Keyword.intern("avatar-anim", "on-end");
	internal static Keyword TargetPosKey = Keyword.intern(null, "target-pos");
	internal static Keyword FxTypeKey = Keyword.intern(null, "fx-type");
	internal static Keyword EndColumnKey = Keyword.intern(null, "end-column");
	internal static Keyword MoveKey = Keyword.intern(null, "move");
	internal static Keyword PosKey = Keyword.intern(null, "pos");
	internal static Keyword DbTypeKey = Keyword.intern("hyperlink.type", "db");
	internal static Keyword DurationKey = Keyword.intern(null, "duration");
	internal static Keyword WinGameGestureKey = Keyword.intern("avatar-anim.gesture", "win-game");
	internal static Keyword ChongGuanViewKey = Keyword.intern("bridge-view-id", "chong-guan-view");
	internal static Keyword TriggersKey = Keyword.intern(null, "triggers");
	internal static Keyword ChongGuanOutKey = Keyword.intern(null, "chong-guan-out");
	internal static Keyword CardAreaTypeKey = Keyword.intern(null, "card-area-type");
	internal static Keyword ColumnKey = Keyword.intern(null, "column");
	internal static Keyword DbAssocInKey = Keyword.intern("db", "assoc-in");
	internal static Keyword FinishGestureKey = Keyword.intern("avatar-anim.gesture-key", "pdk_dashuaipai");
	internal static Keyword AvatarAnimTypeKey = Keyword.intern("hyperlink.type", "avatar-anim");
	internal static Keyword LineKey = Keyword.intern(null, "line");
	internal static Keyword CountKey = Keyword.intern(null, "count");
	internal static Keyword CardsKey = Keyword.intern(null, "cards");
	internal static Keyword GestureKey = Keyword.intern("avatar-anim", "gesture");
	internal static Keyword OnInvalidKey = Keyword.intern("avatar-anim", "on-invalid");
	internal static Keyword EndLineKey = Keyword.intern(null, "end-line");
	internal static Keyword StartColumnKey = Keyword.intern(null, "start-column");
	internal static Keyword HyperlinksKey = Keyword.intern(null, "hyperlinks");
	internal static Keyword DbTxKey = Keyword.intern(null, "db-tx");
	internal static Keyword GestureKeyProp = Keyword.intern("avatar-anim", "gesture-key");
	internal static Keyword OutInFingerAreaKey = Keyword.intern("card-area-type", "out-in-finger");
	internal static Keyword ThrowCardTrackKey = Keyword.intern(null, "throw-card-track");
	internal static Keyword OutAreaKey = Keyword.intern("card-area-type", "out");
	internal static Keyword EventsKey = Keyword.intern("avatar-anim", "events");
	internal static Var AudioChongGuanVar = RT.var("nornerio.integrated-client.design.game.game-audio", "audio-chong-guan");
	internal static Var SeqVar = RT.var("clojure.core", "seq");
	internal static Var IsSeqVar = RT.var("clojure.core", "seq?");
	
	public DeclareChongGuanMove() {
	}
	
	public override APersistentMap invokeTyped(object design, object info, object id) {
		object info_is_seq = ((IFn)IsSeqVar.getRawRoot()).invoke(info);
		object info_map = (info_is_seq is bool ? (bool)info_is_seq : info_is_seq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)info)) : info;
		object move = RT.get(info_map, MoveKey);
		object move_is_seq = ((IFn)IsSeqVar.getRawRoot()).invoke(move);
		object move_map = (move_is_seq is bool ? (bool)move_is_seq : move_is_seq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)move)) : move;
		// poss is the move's :target-pos value, passed unchanged as :pos into every entry built
		// here and as the path key of the card-area writes.
		object poss = RT.get(move_map, TargetPosKey);
		object count = RT.get(move_map, CountKey);
		object cards = RT.get(move_map, CardsKey);
		// The two fields are filled in right away, before any call, so every transaction built
		// from this instance refers to the same position and cards.
		ChongGuanOutEffect view_area_spans_fn = new ChongGuanOutEffect();
		view_area_spans_fn.Position = poss;
		view_area_spans_fn.cards = cards;
		// Attaches a metadata map with line, column and source-span entries to the function; the
		// metadata-bearing result is what gets called below, with either the out area or the
		// out-in-finger area.
		IObj span = ((IObj)view_area_spans_fn).withMeta((IPersistentMap)RT.mapUniqueKeys(LineKey, 671, ColumnKey, 18, SourceSpanKey, RT.mapUniqueKeys(StartLineKey, 671, StartColumnKey, 18, EndLineKey, 674, EndColumnKey, 98)));
		// Bridge view shown once the cards land; it carries the move's :count so the view can
		// display it.
		APersistentMap base_fx = (APersistentMap)RT.mapUniqueKeys(HyperlinkTypeKey, BridgeViewTypeKey, BridgeViewIdKey, ChongGuanViewKey, PosKey, poss, CountKey, count);
		// on-start writes the cards to the out-in-finger area, runs id and plays the
		// throw-card-track effect at poss. The named event and on-invalid share one link list
		// (out-area write, id, base view), so the same end state is reached whether or not the
		// animation plays; on-end is an empty vector.
		APersistentMap gesture_fx = (APersistentMap)RT.mapUniqueKeys(HyperlinkTypeKey, AvatarAnimTypeKey, PosKey, poss, GestureKey, WinGameGestureKey, GestureKeyProp, FinishGestureKey, OnInvalidKey, RT.vector(((IFn)span).invoke(OutAreaKey), id, base_fx), OnStartKey, RT.vector(((IFn)span).invoke(OutInFingerAreaKey), id, RT.mapUniqueKeys(HyperlinkTypeKey, PosFxTypeKey, FxTypeKey, ThrowCardTrackKey, PosKey, poss)), EventsKey, RT.vector(RT.vector("PDK_ShuaiPaiFinish", RT.vector(((IFn)span).invoke(OutAreaKey), id, base_fx), null)), OnEndKey, PersistentVector.EMPTY);
		// The duration is a fixed 3300 ms and does not check in-game-history. The audio entry is
		// the raw root value of audio-chong-guan, placed in the list as is and not called.
		return (APersistentMap)RT.mapUniqueKeys(DurationKey, 3300L, TriggersKey, RT.vector(RT.mapUniqueKeys(HyperlinksKey, RT.vector(gesture_fx, AudioChongGuanVar.getRawRoot()))));
	}
	
	public override Object invoke(Object design, Object info, Object id) {
		return invokeTyped(design, info, id);
	}
	
	public override bool HasArity(int id) {
		if (id != 3) {
			return false;
		}
		return true;
	}

}

namespace nornerio.integrated_client.design.game.game_perform {
/// <summary>
/// Registers the handler for :declare-chong-guan on move-timeline.
/// </summary>
public static class eqw_moves_expr_32 {
	public static void eval() {
		((MultiFn)RT.var("nornerio.integrated-client.design.game.game-perform.move-timeline", "move-timeline").getRawRoot()).addMethod(Keyword.intern(null, "declare-chong-guan"), new DeclareChongGuanMove());
	}
}
}

namespace nornerio.integrated_client.design.game.game_perform {
public static class eqw_moves_expr_33 {
	public static void eval() {
	}
}
}

namespace nornerio.integrated_client.design.game.game_perform {
public static class eqw_moves_expr_34 {
	public static void eval() {
	}
}
}

/// <summary>
/// Timeline builder for :declare-take-bottom. It overrides invoke directly, so the result is either
/// its own map or whatever pure-state-timeline returns for the id.
/// </summary>
public class DeclareTakeBottomMove : AFunction {
	internal static Keyword BridgeViewIdKey = Keyword.intern(null, "bridge-view-id");
	internal static Keyword BridgeViewTypeKey = Keyword.intern("hyperlink.type", "bridge-view");
	internal static Keyword HyperlinkTypeKey = Keyword.intern("hyperlink", "type");
	internal static Keyword GameInfluenceMoveKey = Keyword.intern(null, "game-influence-move");
	internal static Keyword BasePaiViewKey = Keyword.intern("bridge-view-id", "base-pai-view");
	internal static Keyword MoveKey = Keyword.intern(null, "move");
	internal static Keyword DbTypeKey = Keyword.intern("hyperlink.type", "db");
	internal static Keyword DurationKey = Keyword.intern(null, "duration");
	internal static Keyword TriggersKey = Keyword.intern(null, "triggers");
	internal static Keyword DbAssocInKey = Keyword.intern("db", "assoc-in");
	internal static Keyword IgnorePossKey = Keyword.intern(null, "ignore-poss");
	internal static Keyword HyperlinksKey = Keyword.intern(null, "hyperlinks");
	internal static Keyword ShowingGameUserPosKey = Keyword.intern("design", "showing-game-user-pos");
	internal static Keyword DbTxKey = Keyword.intern(null, "db-tx");
	internal static Keyword FirstPersonPosKey = Keyword.intern(null, "first-person-pos");
	internal static Keyword TakeBottomShowKey = Keyword.intern(null, "take-bottom-show");
	internal static Var SetVar = RT.var("clojure.core", "set");
	internal static Var PureStateTimelineVar = RT.var("nornerio.integrated-client.design.game.game-perform.move-timeline", "pure-state-timeline");
	internal static Var ContainsVar = RT.var("clojure.core", "contains?");
	internal static Var SeqVar = RT.var("clojure.core", "seq");
	internal static Var IsSeqVar = RT.var("clojure.core", "seq?");
	
	public DeclareTakeBottomMove() {
	}
	
	public override object invoke(object design, object info, object id) {
		object design_is_seq = ((IFn)IsSeqVar.getRawRoot()).invoke(design);
		object design_map = (design_is_seq is bool ? (bool)design_is_seq : design_is_seq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)design)) : design;
		object showing_game_user_pos = RT.get(design_map, ShowingGameUserPosKey);
		object info_is_seq = ((IFn)IsSeqVar.getRawRoot()).invoke(info);
		object info_map = (info_is_seq is bool ? (bool)info_is_seq : info_is_seq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)info)) : info;
		object move = RT.get(info_map, MoveKey);
		// The step is skipped when the viewer's first-person position appears in the move's
		// :ignore-poss. For example, ignore-poss [1 3] with first-person-pos 3 skips, while a
		// missing ignore-poss becomes the empty set and never skips. showing-game-user-pos is
		// called with the key, so it must be callable.
		object skip_transition_QMARK_ = ((IFn)ContainsVar.getRawRoot()).invoke(((IFn)SetVar.getRawRoot()).invoke(((IFn)IgnorePossKey).invoke(move)), ((IFn)showing_game_user_pos).invoke(FirstPersonPosKey));
		object result;
		if (!(skip_transition_QMARK_ is bool ? (bool)skip_transition_QMARK_ : skip_transition_QMARK_ != null)) {
			// The whole move value is stored under [:game-influence-move :take-bottom-show].
			object temp_tx = RT.mapUniqueKeys(HyperlinkTypeKey, DbTypeKey, DbTxKey, RT.vector(RT.vector(DbAssocInKey, RT.vector(GameInfluenceMoveKey, TakeBottomShowKey), move)));
			object bridge_view = RT.mapUniqueKeys(HyperlinkTypeKey, BridgeViewTypeKey, BridgeViewIdKey, BasePaiViewKey);
			// Fixed 4000 ms, with links in the order: db write, id, then the base-pai bridge view.
			// There is no history-replay shortcut on this path.
			object views = RT.mapUniqueKeys(DurationKey, 4000L, TriggersKey, RT.vector(RT.mapUniqueKeys(HyperlinksKey, RT.vector(temp_tx, id, bridge_view))));
			result = views;
		} else {
			// The skipped viewer gets only the state-only timeline for id, with no view and no db
			// write.
			result = ((IFn)PureStateTimelineVar.getRawRoot()).invoke(id);
		}
		return result;
	}
	
	/// <summary>
	/// Only the three-argument call is supported.
	/// </summary>
	public override bool HasArity(int id) {
		if (id != 3) {
			return false;
		}
		return true;
	}

}

namespace nornerio.integrated_client.design.game.game_perform {
public static class eqw_moves_expr_35 {
	/// <summary>
	/// Registers the handler for :declare-take-bottom on move-timeline.
	/// </summary>
	public static void eval() {
		((MultiFn)RT.var("nornerio.integrated-client.design.game.game-perform.move-timeline", "move-timeline").getRawRoot()).addMethod(Keyword.intern(null, "declare-take-bottom"), new DeclareTakeBottomMove());
	}
}
}

namespace nornerio.integrated_client.design.game.game_perform {
public static class eqw_moves_expr_36 {
	public static void eval() {
	}
}
}

namespace nornerio.integrated_client.design.game.game_perform {
public static class eqw_moves_expr_37 {
	public static void eval() {
	}
}
}

/// <summary>
/// Timeline builder for :hint-main-cards: shows the host-count-info bridge view with the move's
/// :pos, :main-count and :main-pair-count, then runs id, taking no time on the timeline.
/// </summary>
public class HintMainCardsMove : AFunction {
	internal static Keyword BridgeViewIdKey = Keyword.intern(null, "bridge-view-id");
	internal static Keyword BridgeViewTypeKey = Keyword.intern("hyperlink.type", "bridge-view");
	internal static Keyword HyperlinkTypeKey = Keyword.intern("hyperlink", "type");
	internal static Keyword MainPairCountKey = Keyword.intern(null, "main-pair-count");
	internal static Keyword HostCountInfoKey = Keyword.intern("bridge-view-id", "host-count-info");
	internal static Keyword MoveKey = Keyword.intern(null, "move");
	internal static Keyword PosKey = Keyword.intern(null, "pos");
	internal static Keyword DurationKey = Keyword.intern(null, "duration");
	internal static Keyword MainCountKey = Keyword.intern(null, "main-count");
	internal static Keyword TriggersKey = Keyword.intern(null, "triggers");
	internal static Keyword HyperlinksKey = Keyword.intern(null, "hyperlinks");
	internal static Var SeqVar = RT.var("clojure.core", "seq");
	internal static Var IsSeqVar = RT.var("clojure.core", "seq?");
	
	public HintMainCardsMove() {
	}
	
	public override APersistentMap invokeTyped(object design, object info, object id) {
		object info_is_seq = ((IFn)IsSeqVar.getRawRoot()).invoke(info);
		object info_map = (info_is_seq is bool ? (bool)info_is_seq : info_is_seq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)info)) : info;
		object move = RT.get(info_map, MoveKey);
		object move_is_seq = ((IFn)IsSeqVar.getRawRoot()).invoke(move);
		object move_map = (move_is_seq is bool ? (bool)move_is_seq : move_is_seq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)move)) : move;
		object pos0 = RT.get(move_map, PosKey);
		object main_count = RT.get(move_map, MainCountKey);
		object main_pair_count = RT.get(move_map, MainPairCountKey);
		// Duration 0 lets the next timeline entry start at once; missing move keys pass into the
		// view as nil.
		return (APersistentMap)RT.mapUniqueKeys(DurationKey, 0L, TriggersKey, RT.vector(RT.mapUniqueKeys(HyperlinksKey, RT.vector(RT.mapUniqueKeys(HyperlinkTypeKey, BridgeViewTypeKey, BridgeViewIdKey, HostCountInfoKey, PosKey, pos0, MainCountKey, main_count, MainPairCountKey, main_pair_count), id))));
	}
	
	public override Object invoke(Object design, Object info, Object id) {
		return invokeTyped(design, info, id);
	}
	
	/// <summary>
	/// Only the three-argument call is supported.
	/// </summary>
	public override bool HasArity(int id) {
		if (id != 3) {
			return false;
		}
		return true;
	}

}

namespace nornerio.integrated_client.design.game.game_perform {
/// <summary>
/// Registers the handler for :hint-main-cards on move-timeline; this needs the multimethod var to
/// be bound before eval runs.
/// </summary>
public static class eqw_moves_expr_38 {
	public static void eval() {
		((MultiFn)RT.var("nornerio.integrated-client.design.game.game-perform.move-timeline", "move-timeline").getRawRoot()).addMethod(Keyword.intern(null, "hint-main-cards"), new HintMainCardsMove());
	}
}
}
