/*
 * Sets up the play-fx Clojure namespace and defines the function objects that turn a card play
 * into animation hyperlinks. ClientBootstrap first runs the namespace setup and then the numbered
 * expression evaluators in a fixed order. The AFunction subclasses stand in for Clojure closures:
 * the closure classes receive their captured values in instance fields, which the creator sets
 * before invoking them. PlayFxFactory reads the avatar config and the move, rewrites each avatar
 * event through CardsSplitter, and puts :pos on the extra links through PositionAssigner and
 * HyperlinkUpdater. TimerEffectBuilder and PlayEffectsDispatcher look up entries in the
 * play-effects var under an [effect scene] path. Every Var is interned once per class but
 * dereferenced with getRawRoot on each call, so a later root rebinding takes effect on the next
 * call.
 */
using clojure.lang;

/// <summary>
/// Calls pre_out_expr_0 first, which makes play-fx the current namespace and registers it, then the
/// numbered evaluators in ascending order; expr_25 and expr_27, shown below, have empty bodies.
/// </summary>
public static class ClientBootstrap
{
	public static void Initialize()
	{
		nornerio.integrated_client.design.game.card.pre_out_expr_0.eval();
		nornerio.integrated_client.design.game.game_perform.play_fx_expr_0.eval();
		nornerio.integrated_client.design.game.game_perform.play_fx_expr_1.eval();
		nornerio.integrated_client.design.game.game_perform.play_fx_expr_2.eval();
		nornerio.integrated_client.design.game.game_perform.play_fx_expr_3.eval();
		nornerio.integrated_client.design.game.game_perform.play_fx_expr_4.eval();
		nornerio.integrated_client.design.game.game_perform.play_fx_expr_5.eval();
		nornerio.integrated_client.design.game.game_perform.play_fx_expr_6.eval();
		nornerio.integrated_client.design.game.game_perform.play_fx_expr_7.eval();
		nornerio.integrated_client.design.game.game_perform.play_fx_expr_8.eval();
		nornerio.integrated_client.design.game.game_perform.play_fx_expr_9.eval();
		nornerio.integrated_client.design.game.game_perform.play_fx_expr_10.eval();
		nornerio.integrated_client.design.game.game_perform.play_fx_expr_11.eval();
		nornerio.integrated_client.design.game.game_perform.play_fx_expr_12.eval();
		nornerio.integrated_client.design.game.game_perform.play_fx_expr_13.eval();
		nornerio.integrated_client.design.game.game_perform.play_fx_expr_14.eval();
		nornerio.integrated_client.design.game.game_perform.play_fx_expr_15.eval();
		nornerio.integrated_client.design.game.game_perform.play_fx_expr_16.eval();
		nornerio.integrated_client.design.game.game_perform.play_fx_expr_17.eval();
		nornerio.integrated_client.design.game.game_perform.play_fx_expr_18.eval();
		nornerio.integrated_client.design.game.game_perform.play_fx_expr_19.eval();
		nornerio.integrated_client.design.game.game_perform.play_fx_expr_20.eval();
		nornerio.integrated_client.design.game.game_perform.play_fx_expr_21.eval();
		nornerio.integrated_client.design.game.game_perform.play_fx_expr_22.eval();
		nornerio.integrated_client.design.game.game_perform.play_fx_expr_23.eval();
		nornerio.integrated_client.design.game.game_perform.play_fx_expr_24.eval();
		nornerio.integrated_client.design.game.game_perform.play_fx_expr_25.eval();
		nornerio.integrated_client.design.game.game_perform.play_fx_expr_26.eval();
		nornerio.integrated_client.design.game.game_perform.play_fx_expr_27.eval();
	}
}

///<summary>
///<code>
///(fn [] (refer 'clojure.core))
///</code>
///</summary>
public class CoreReferer : AFunction
{
	internal static Var ReferVar = RT.var("clojure.core", "refer");

	public override object invoke()
	{
		// pushThreadBindings with an empty map opens a binding frame, and the finally block pops
		// it, so the thread's binding stack stays balanced even when refer throws.
		Var.pushThreadBindings(PersistentArrayMap.EMPTY);
		try
		{
			((IFn)(ReferVar.getRawRoot())).invoke((object)Symbol.intern(null, "clojure.core"));
			// The result of refer is discarded; the function always returns nil.
			return null;
		}
		finally
		{
			Var.popThreadBindings();
		}
	}

	/// <summary>
	/// Only arity 0 is accepted, matching the one invoke overload this class defines.
	/// </summary>
	public override bool HasArity(int arity)
	{
		if (arity != 0)
		{
			return false;
		}

		return true;
	}

}

///<summary>
///<code>
///(fn [] (commute @#'*loaded-libs* conj 'nornerio.integrated-client.design.game.game-perform.play-fx))
///</code>
///</summary>
public class LoadedLibsRegistrar : AFunction
{
	internal static Var DerefVar = RT.var("clojure.core", "deref");

	internal static Var CommuteVar = RT.var("clojure.core", "commute");

	internal static Var ConjVar = RT.var("clojure.core", "conj");

	public override object invoke()
	{
		// Dereferencing the var yields the ref that *loaded-libs* holds, not the set inside it;
		// commute then queues a conj of the namespace symbol onto that ref, and commute only works
		// inside a transaction, which is why pre_out_expr_0 passes this object to
		// LockingTransaction.runInTransaction.
		return ((IFn)(CommuteVar.getRawRoot())).invoke(((IFn)(DerefVar.getRawRoot())).invoke((object)RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), (object)Symbol.intern(null, "nornerio.integrated-client.design.game.game-perform.play-fx"));
	}

	public override bool HasArity(int arity)
	{
		if (arity != 0)
		{
			return false;
		}

		return true;
	}

}

///<summary>
///<code>
///(fn
///  [ctx]
///  (assoc ctx :pos pos))
///</code>
///</summary>
public class PositionAssigner : AFunction
{
	internal static Keyword PosKey = Keyword.intern(null, "pos");

	internal static Var AssocVar = RT.var("clojure.core", "assoc");

	/// <summary>
	/// Set by PlayFxFactory after construction; if invoke runs before that, the ctx gets :pos nil.
	/// </summary>
	internal object pos;

	public override object invoke(object ctx)
	{
		// Example: ctx {:a 1} with pos 3 gives {:a 1 :pos 3}, and an existing :pos in ctx is
		// replaced.
		return ((IFn)(AssocVar.getRawRoot())).invoke(ctx, PosKey, this.pos);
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

///<summary>
///<code>
///(fn
///  [[card cards scene]]
///  (let
///    [card-next (first (seq cards))
///     cards-rest (next (seq cards))]
///    [card,
///     (conj
///      (conj cards-rest (assoc card-next :pos pos, :cards-count (count (:cards move))))
///      extra),
///     (cons extra scene)]))
///</code>
///</summary>
public class CardsSplitter : AFunction
{
	internal static Keyword PosKey = Keyword.intern(null, "pos");

	internal static Keyword CardsCountKey = Keyword.intern(null, "cards-count");

	internal static Keyword CardsKey = Keyword.intern(null, "cards");

	internal static Var NthVar = RT.var("clojure.core", "nth");

	internal static Var FirstVar = RT.var("clojure.core", "first");

	internal static Var NextVar = RT.var("clojure.core", "next");

	internal static Var AssocVar = RT.var("clojure.core", "assoc");

	internal static Var SeqVar = RT.var("clojure.core", "seq");

	internal static Var CountVar = RT.var("clojure.core", "count");

	internal static Var ConjVar = RT.var("clojure.core", "conj");

	internal static Var ConsVar = RT.var("clojure.core", "cons");

	/// <summary>
	/// PlayFxFactory sets pos, move and Extra (its fxState) before this object is handed to map.
	/// </summary>
	internal object pos;

	internal object move;

	internal object Extra;

	public override APersistentVector invokeTyped(object ctx)
	{
		// nth is called with a nil default, so a ctx with fewer than three items gives nil for the
		// missing slots instead of throwing.
		object card = ((IFn)(NthVar.getRawRoot())).invoke(ctx, 0L, null);
		object cards = ((IFn)(NthVar.getRawRoot())).invoke(ctx, 1L, null);
		object scene = ((IFn)(NthVar.getRawRoot())).invoke(ctx, 2L, null);
		// When cards is empty or nil, seq gives nil; first and next of nil are nil, and cardNext
		// then becomes a new map that holds only the two assoc'ed keys.
		ISeq seqCards = (ISeq)((IFn)(SeqVar.getRawRoot())).invoke(cards);
		object cardNext = ((IFn)(FirstVar.getRawRoot())).invoke((object)seqCards);
		ISeq cardsRest = (ISeq)((IFn)(NextVar.getRawRoot())).invoke((object)seqCards);
		// Example: move {:pos 2 :cards [a b c]} with cards (x y) makes cardNext x, cardsRest (y),
		// and placed x with :pos 2 and :cards-count 3; a move without :cards counts as 0.
		object placed = ((IFn)(AssocVar.getRawRoot())).invoke(cardNext, PosKey, this.pos, CardsCountKey, (object)RT.count(((IFn)(CardsKey)).invoke(this.move)));
		// conj on a seq adds at the front, so (y) becomes (placed y) and then (Extra placed y);
		// when cardsRest is nil, conj builds a new list. The result is [card (Extra placed y)
		// (Extra . scene)].
		return (APersistentVector)RT.vector(card, ((IFn)(ConjVar.getRawRoot())).invoke(((IFn)(ConjVar.getRawRoot())).invoke((object)cardsRest, placed), this.Extra), ((IFn)(ConsVar.getRawRoot())).invoke(this.Extra, scene));
	}

	public override object invoke(object ctx)
	{
		return invokeTyped(ctx);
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

///<summary>
///<code>
///(fn
///  [card]
///  (update card :hyperlink hyperlink))
///</code>
///</summary>
public class HyperlinkUpdater : AFunction
{
	internal static Keyword HyperlinkKey = Keyword.intern(null, "hyperlink");

	internal static Var UpdateVar = RT.var("clojure.core", "update");

	internal object HyperlinkValue;

	public override object invoke(object card)
	{
		// update calls HyperlinkValue on the card's current :hyperlink; PlayFxFactory passes
		// (partial map assignPos), so each link gets :pos and the new value is a lazy seq, not a
		// vector. A missing :hyperlink maps over nil and gives an empty seq.
		return ((IFn)(UpdateVar.getRawRoot())).invoke(card, HyperlinkKey, this.HyperlinkValue);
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

public class PlayFxFactory : AFunction
{
	internal static Keyword PlayFxKey = Keyword.intern(null, "play-fx");

	internal static Keyword OnStartKey = Keyword.intern("avatar-anim", "on-start");

	internal static Keyword StartLineKey = Keyword.intern(null, "start-line");

	internal static Keyword SourceSpanKey = Keyword.intern(null, "source-span");

	internal static Keyword NowKey = Keyword.intern(null, "now");

	internal static Keyword OnEndKey = Keyword.intern("avatar-anim", "on-end");

	internal static Keyword EndColumnKey = Keyword.intern(null, "end-column");

	internal static Keyword MoveKey = Keyword.intern(null, "move");

	internal static Keyword PosKey = Keyword.intern(null, "pos");

	internal static Keyword ColumnKey = Keyword.intern(null, "column");

	internal static Keyword CardsCountKey = Keyword.intern(null, "cards-count");

	internal static Keyword LineKey = Keyword.intern(null, "line");

	internal static Keyword AvatarKey = Keyword.intern(null, "avatar");

	internal static Keyword CardsKey = Keyword.intern(null, "cards");

	internal static Keyword OnInvalidKey = Keyword.intern("avatar-anim", "on-invalid");

	internal static Keyword EndLineKey = Keyword.intern(null, "end-line");

	internal static Keyword StartColumnKey = Keyword.intern(null, "start-column");

	internal static Keyword CardOnStartKey = Keyword.intern(null, "card-on-start");

	internal static Keyword HyperlinkKey = Keyword.intern(null, "hyperlink");

	internal static Keyword NowTimerKey = Keyword.intern(null, "now-timer");

	internal static Keyword EventsKey = Keyword.intern("avatar-anim", "events");

	internal static Var NthVar = RT.var("clojure.core", "nth");

	internal static Var FirstVar = RT.var("clojure.core", "first");

	internal static Var MergeVar = RT.var("clojure.core", "merge");

	internal static Var NextVar = RT.var("clojure.core", "next");

	internal static Var UpdateVar = RT.var("clojure.core", "update");

	internal static Var PartialVar = RT.var("clojure.core", "partial");

	internal static Var ConcatVar = RT.var("clojure.core", "concat");

	internal static Var AssocVar = RT.var("clojure.core", "assoc");

	internal static Var SeqVar = RT.var("clojure.core", "seq");

	internal static Var MapVar = RT.var("clojure.core", "map");

	internal static Var CountVar = RT.var("clojure.core", "count");

	internal static Var SeqPVar = RT.var("clojure.core", "seq?");

	internal static Var ConjVar = RT.var("clojure.core", "conj");

	internal static Var ConsVar = RT.var("clojure.core", "cons");

	/// <summary>
	/// The hyperlinks of one play effect: the avatar at the move's pos throws the cards; its events
	/// fire their fx at pos (the first link also gets the cards-count) and show the new state as a
	/// play-fx state (no interaction yet), which a missed event and a missing avatar (on-invalid)
	/// show too; with :card-on-start the cards leave the hand when the throw starts. The :now links
	/// and the :now-timer timers' links are fired beside the avatar, at pos.
	/// </summary>
	public override object invoke(object cfg, object ctx, object stateLink)
	{
		object cfgIsSeq = ((IFn)(SeqPVar.getRawRoot())).invoke(cfg);
		// A cfg that is a seq, such as keyword arguments, is built into a hash map from its
		// key/value pairs; any other value, such as a map, is used as is. This matches Clojure's
		// map destructuring of seqs.
		object cfgMap = (cfgIsSeq is bool ? (bool)cfgIsSeq : cfgIsSeq != null) ? PersistentHashMap.create((ISeq)((IFn)(SeqVar.getRawRoot())).invoke(cfg)) : cfg;
		object avatar = RT.get(cfgMap, AvatarKey);
		object now = RT.get(cfgMap, NowKey);
		object nowTimer = RT.get(cfgMap, NowTimerKey);
		object cardOnStart = RT.get(cfgMap, CardOnStartKey);
		object linkIsSeq = ((IFn)(SeqPVar.getRawRoot())).invoke(stateLink);
		// stateLink is turned into a map the same way, but only so that :move can be read; fxState
		// below is still built from stateLink itself.
		object linkMap = (linkIsSeq is bool ? (bool)linkIsSeq : linkIsSeq != null) ? PersistentHashMap.create((ISeq)((IFn)(SeqVar.getRawRoot())).invoke(stateLink)) : stateLink;
		object move = RT.get(linkMap, MoveKey);
		// The keyword is invoked on move, so a nil or missing move gives a nil pos, which then
		// flows into every :pos written below.
		object pos = ((IFn)(PosKey)).invoke(move);
		// fxState is the state link marked :play-fx true; it is shared by the rewritten events,
		// :on-invalid and, when enabled, :on-start.
		object fxState = ((IFn)(AssocVar.getRawRoot())).invoke(stateLink, PlayFxKey, Magic.Constants.True);
		PositionAssigner assigner = new PositionAssigner();
		assigner.pos = pos;
		IFn assignPos = assigner;
		CardsSplitter splitter = new CardsSplitter();
		splitter.pos = pos;
		splitter.move = move;
		splitter.Extra = fxState;
		// update replaces the avatar's :avatar-anim/events with (map splitter events), so each
		// [card cards scene] event is rewritten by CardsSplitter. map is lazy, and the splitter
		// only runs when the events are consumed.
		object anim = ((IFn)(UpdateVar.getRawRoot())).invoke(avatar, EventsKey, ((IFn)(PartialVar.getRawRoot())).invoke(MapVar.getRawRoot(), splitter));
		// Takes the cards slot (index 1) of the first rewritten event, which is (fxState placed
		// ...), and uses it as :on-invalid. With no events, first gives nil, and nth of nil with a
		// nil default gives nil.
		object onEvent = ((IFn)(NthVar.getRawRoot())).invoke(((IFn)(FirstVar.getRawRoot())).invoke(((IFn)(EventsKey)).invoke(anim)), 1L, null);
		HyperlinkUpdater timerUpdater = new HyperlinkUpdater();
		// The updater stores the mapping function, not a result, so each :now-timer timer gets its
		// links positioned only when the updater runs on it.
		timerUpdater.HyperlinkValue = ((IFn)(PartialVar.getRawRoot())).invoke(MapVar.getRawRoot(), assignPos);
		// merge overrides any :pos, on-start, on-invalid or on-end already in the avatar. on-start
		// holds [fxState] only when :card-on-start is truthy, while false and nil both give an
		// empty vector; on-end is always emptied.
		anim = ((IFn)(MergeVar.getRawRoot())).invoke(anim, RT.mapUniqueKeys(PosKey, pos,
			OnStartKey, (cardOnStart is bool ? (bool)cardOnStart : cardOnStart != null) ? RT.vector(fxState) : PersistentVector.EMPTY,
			OnInvalidKey, onEvent,
			OnEndKey, PersistentVector.EMPTY));
		IFn map = (IFn)(MapVar.getRawRoot());
		// Returns a seq with the animation first, then lazily each :now link with :pos set, then
		// each :now-timer timer with its :hyperlink links positioned. Example: now [l1] and
		// now-timer [t1] give (anim l1' t1'), while nil lists add nothing.
		return ((IFn)(ConsVar.getRawRoot())).invoke(anim, ((IFn)(ConcatVar.getRawRoot())).invoke(map.invoke(assignPos, now), map.invoke(timerUpdater, nowTimer)));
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

///<summary>
///<code>
///(fn
///  [scene]
///  [scene play-effects-fireball])
///</code>
///</summary>
public class FireballScene : AFunction
{
	internal static Var PlayEffectsFireballVar = RT.var("nornerio.integrated-client.design.game.game-perform.play-fx", "play-effects-fireball");

	public override APersistentVector invokeTyped(object scene)
	{
		// The root of play-effects-fireball is read on every call, so the vector [scene f] carries
		// whatever value that var holds at that moment.
		return (APersistentVector)RT.vector(scene, PlayEffectsFireballVar.getRawRoot());
	}

	public override object invoke(object scene)
	{
		return invokeTyped((object)scene);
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

///<summary>
///<code>
///(fn
///  [move]
///  (get combi-key->game-action-scene (:combi-type (:combi-type move))))
///</code>
///</summary>
public class CombiActionLookup : AFunction
{
	internal static Keyword CombiTypeKey = Keyword.intern(null, "combi-type");

	internal static Var CombiKeyLookupVar = RT.var("nornerio.integrated-client.design.game.game-perform.play-fx", "combi-key->game-action-scene");

	public override object invoke(object move)
	{
		// The keyword is applied twice, so the lookup key is the :combi-type inside the move's
		// :combi-type. Example: {:combi-type {:combi-type :pair}} looks up :pair. A nil at any
		// step reaches RT.get and gives nil.
		return RT.get(CombiKeyLookupVar.getRawRoot(), ((IFn)(CombiTypeKey)).invoke(((IFn)(CombiTypeKey)).invoke(move)));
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

///<summary>
///<code>
///(fn
///  [ctx
///   move]
///  (let
///    [scene
///     (move->game-action-scene move)
///     effect
///     (if
///      scene
///      ((:design/f-user-out-card-effect ctx) (:design/self-username ctx) scene)
///      nil)]
///    (if
///     effect
///     (get-in
///      play-effects
///      [effect scene :bomb-effect?])
///     nil)))
///</code>
///</summary>
public class PlayEffectsDispatcher : AFunction
{
	internal static Keyword SelfUsernameKey = Keyword.intern("design", "self-username");

	internal static Keyword BombEffectKey = Keyword.intern(null, "bomb-effect?");

	internal static Keyword FUserOutCardEffectKey = Keyword.intern("design", "f-user-out-card-effect");

	internal static Var MoveSceneVar = RT.var("nornerio.integrated-client.design.game.game-perform.play-fx", "move->game-action-scene");

	internal static Var PlayEffectsVar = RT.var("nornerio.integrated-client.design.game.game-perform.play-fx", "play-effects");

	internal static Var GetInVar = RT.var("clojure.core", "get-in");

	public override object invoke(object ctx, object move)
	{
		object scene = ((IFn)(MoveSceneVar.getRawRoot())).invoke(move);
		object effect;
		// Clojure truthiness: only nil and false count as false, so any other scene, including 0
		// or an empty string, goes on to the effect lookup.
		if (scene is bool ? (bool)scene : scene != null)
		{
			// ctx must hold a function under :design/f-user-out-card-effect; it is called with the
			// self username and the scene, and its result is the first key of the play-effects
			// path.
			effect = ((IFn)(((IFn)(FUserOutCardEffectKey)).invoke(ctx))).invoke(((IFn)(SelfUsernameKey)).invoke(ctx), scene);
		}
		else
		{
			effect = null;
		}
		if (effect is bool ? (bool)effect : effect != null)
		{
			// Example: effect :e and scene :s read play-effects → :e → :s → :bomb-effect?. A
			// missing level anywhere along that path gives nil.
			return ((IFn)(GetInVar.getRawRoot())).invoke(PlayEffectsVar.getRawRoot(), (APersistentVector)RT.vector(effect, scene, BombEffectKey));
		}
		else
		{
			return null;
		}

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

public class TimerEffectBuilder : AFunction
{
	internal static Keyword CfgKey = Keyword.intern(null, "cfg");

	internal static Keyword HyperlinkTypeKey = Keyword.intern("hyperlink", "type");

	internal static Keyword TimerTypeKey = Keyword.intern("hyperlink.type", "timer");

	internal static Keyword TimeKey = Keyword.intern(null, "time");

	internal static Keyword FKey = Keyword.intern(null, "f");

	internal static Keyword HyperlinkKey = Keyword.intern(null, "hyperlink");

	internal static Keyword DelayKey = Keyword.intern(null, "delay");

	internal static Var PlayEffectsVar = RT.var("nornerio.integrated-client.design.game.game-perform.play-fx", "play-effects");

	internal static Var SeqVar = RT.var("clojure.core", "seq");

	internal static Var GetInVar = RT.var("clojure.core", "get-in");

	internal static Var SeqPVar = RT.var("clojure.core", "seq?");

	internal static Var ConsVar = RT.var("clojure.core", "cons");

	/// <summary>
	/// [hyperlinks duration] of the user's effect for the scene, or nil when play-effects holds
	/// none: the entry's :f builds the effect from its :cfg, and a timer shows the plain state link
	/// after :delay, when the fx is over; :time is the length of the timeline.
	/// </summary>
	public override object invoke(object scene, object effect, object ctx, object stateLink)
	{
		// The arguments come in scene-first order, but the path is [effect scene], the same order
		// that PlayEffectsDispatcher uses.
		object entry = ((IFn)(GetInVar.getRawRoot())).invoke(PlayEffectsVar.getRawRoot(), RT.vector(effect, scene));
		if (!(entry is bool ? (bool)entry : entry != null))
		{
			return null;
		}
		object entryIsSeq = ((IFn)(SeqPVar.getRawRoot())).invoke(entry);
		// A seq entry is turned into a map from its key/value pairs, the same destructuring rule
		// that PlayFxFactory applies to cfg.
		object entryMap = (entryIsSeq is bool ? (bool)entryIsSeq : entryIsSeq != null) ? PersistentHashMap.create((ISeq)((IFn)(SeqVar.getRawRoot())).invoke(entry)) : entry;
		object f = RT.get(entryMap, FKey);
		object cfg = RT.get(entryMap, CfgKey);
		object time = RT.get(entryMap, TimeKey);
		object delay = RT.get(entryMap, DelayKey);
		// The timer holds the plain stateLink, without :play-fx, as its only hyperlink, and it is
		// due after the entry's :delay; a missing :delay is stored as nil.
		object timer = RT.mapUniqueKeys(HyperlinkTypeKey, TimerTypeKey, DelayKey, delay, HyperlinkKey, RT.vector(stateLink));
		// f is called as (f cfg ctx stateLink), the same three-argument shape that
		// PlayFxFactory.invoke takes. The timer is put in front of f's links. Example: time 500
		// gives [(timer link1 ...) 500].
		return RT.vector(((IFn)(ConsVar.getRawRoot())).invoke(timer, ((IFn)f).invoke(cfg, ctx, stateLink)), time);
	}

	public override bool HasArity(int arity)
	{
		if (arity != 4)
		{
			return false;
		}

		return true;
	}

}

namespace nornerio.integrated_client.design.game.game_perform
{
	public static class play_fx_expr_25
	{
		/// <summary>
		/// The body is empty, so calling it from ClientBootstrap has no effect.
		/// </summary>
		public static void eval()
		{
		}
	}

	public static class play_fx_expr_27
	{
		public static void eval()
		{
		}
	}

}
