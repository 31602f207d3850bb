/*
 * Builds game-state transitions for the nornerio.gd namespace: two methods for the advance
 * multimethod, keyed :declare-level and :deal, plus functions bound as the roots of transfer-cards
 * and accept-tribute. Each advance method turns a seq argument into a map, runs verify-act, passes
 * one equality check to assert-ex, then merges a fresh :on-turn and :next-acts into the state.
 * accept-tribute folds transfer-cards over a collection of directs. transfer-cards updates two
 * entries of players with small closures: one adds a card to a player and one removes it. The eval
 * methods do the registering and binding, and they resolve their target vars by name, so those
 * vars must already hold the expected roots.
 */
using System.Collections;
using clojure.lang;
/// <summary>
/// Handles the :declare-level act by checking the declared level against the rules and then handing
/// the next turn to the admin position.
/// </summary>
public class DeclareLevelAdvance : clojure.lang.AFunction {
	/// <summary>
	/// Keywords and vars are resolved once, when the class initializes. Each call then reads a
	/// var's current root through getRawRoot, so rebinding a root changes what later calls run.
	/// </summary>
	internal static Keyword DealKey = Keyword.intern(null, "deal");
	internal static Keyword OnTurnKey = Keyword.intern(null, "on-turn");
	internal static Keyword AdminPosKey = Keyword.intern(null, "admin-pos");
	internal static Keyword RulesKey = Keyword.intern(null, "rules");
	internal static Keyword ReasonKey = Keyword.intern(null, "reason");
	internal static Keyword NextActsKey = Keyword.intern(null, "next-acts");
	internal static Keyword InvalidLevelKey = Keyword.intern(null, "invalid-level");
	internal static Keyword LevelCardNumKey = Keyword.intern(null, "level-card-num");
	internal static clojure.lang.Var MergeVar = RT.var("clojure.core", "merge");
	internal static clojure.lang.Var AssertExVar = RT.var("nornerio.gd", "assert-ex");
	internal static clojure.lang.Var SeqVar = RT.var("clojure.core", "seq");
	internal static clojure.lang.Var EqualsVar = RT.var("clojure.core", "=");
	internal static clojure.lang.Var IsSeqVar = RT.var("clojure.core", "seq?");
	internal static clojure.lang.Var VerifyActVar = RT.var("nornerio.gd", "verify-act");
	public override object invoke(object state, object actArg) {
		object arg = actArg;
		// A seq act, in keyword-argument style, is rebuilt as a hash map from its alternating keys
		// and values. A map or null is used as given. The test counts true, or any non-bool value
		// that is not null, as truthy. For example, the seq (:level-card-num 2) becomes
		// {:level-card-num 2}.
		object argIsSeq = (((clojure.lang.IFn)(IsSeqVar.getRawRoot())).invoke(arg));
		object argMap = (((argIsSeq is bool && ((bool)argIsSeq)) || (!(argIsSeq is bool) && argIsSeq != null)) ? PersistentHashMap.create(((ISeq)(((clojure.lang.IFn)(SeqVar.getRawRoot())).invoke(((ISeq)(arg)))))) : arg);
		object act = argMap;
		// This is null when the act has no :level-card-num, and the equality check below then
		// compares null with the rules value.
		object levelCardNum = (RT.get(argMap, LevelCardNumKey));
		((clojure.lang.IFn)(VerifyActVar.getRawRoot())).invoke(state, act);
		((clojure.lang.IFn)(AssertExVar.getRawRoot())).invoke((((clojure.lang.IFn)(EqualsVar.getRawRoot())).invoke(levelCardNum, (((clojure.lang.IFn)(LevelCardNumKey)).invoke((((clojure.lang.IFn)(RulesKey)).invoke(state)))))), RT.mapUniqueKeys(ReasonKey, InvalidLevelKey, LevelCardNumKey, levelCardNum));
		// merge keeps every other state key and overwrites :on-turn with a one-element vector
		// holding the normalized act. It also overwrites :next-acts with a map from the rules'
		// :admin-pos to [:deal]. For example, :admin-pos 2 gives :next-acts {2 [:deal]}.
		return (((clojure.lang.IFn)(MergeVar.getRawRoot())).invoke(state, RT.mapUniqueKeys(OnTurnKey, RT.vector(act), NextActsKey, RT.mapUniqueKeys((((clojure.lang.IFn)(AdminPosKey)).invoke((((clojure.lang.IFn)(RulesKey)).invoke(state)))), RT.vector(DealKey)))));
	}
	public override bool HasArity(int arity) {
		return arity == 2;
	}
}
namespace nornerio {
	/// <summary>
	/// Adds DeclareLevelAdvance to the advance multimethod under :declare-level. The cast fails
	/// unless that var's root is already a MultiFn. Running it again replaces the method for that
	/// dispatch value.
	/// </summary>
	public static class gd_expr_58 {
		public static void eval() {
			((clojure.lang.MultiFn)(RT.var("nornerio.gd", "advance").getRawRoot())).addMethod(Keyword.intern(null, "declare-level"), (new DeclareLevelAdvance()));
		}
	}
}
/// <summary>
/// Handles the :deal act: it checks the flop card against the first player and then picks the next
/// acts based on the rules' :progress.
/// </summary>
public class DealAdvance : clojure.lang.AFunction {
	internal static Keyword OnTurnKey = Keyword.intern(null, "on-turn");
	internal static Keyword RulesKey = Keyword.intern(null, "rules");
	internal static Keyword FlopCardKey = Keyword.intern(null, "flop-card");
	internal static Keyword InvalidDealKey = Keyword.intern(null, "invalid-deal");
	internal static Keyword ReasonKey = Keyword.intern(null, "reason");
	internal static Keyword NextActsKey = Keyword.intern(null, "next-acts");
	internal static Keyword PlayersKey = Keyword.intern(null, "players");
	internal static Keyword PlayKey = Keyword.intern(null, "play");
	internal static Keyword ProgressKey = Keyword.intern(null, "progress");
	internal static Keyword StartPosKey = Keyword.intern(null, "start-pos");
	internal static clojure.lang.Var NthVar = RT.var("clojure.core", "nth");
	internal static clojure.lang.Var MergeVar = RT.var("clojure.core", "merge");
	internal static clojure.lang.Var NextTributeActsVar = RT.var("nornerio.gd", "next-tribute-acts");
	internal static clojure.lang.Var AssertExVar = RT.var("nornerio.gd", "assert-ex");
	internal static clojure.lang.Var SeqVar = RT.var("clojure.core", "seq");
	internal static clojure.lang.Var EqualsVar = RT.var("clojure.core", "=");
	internal static clojure.lang.Var IsSeqVar = RT.var("clojure.core", "seq?");
	internal static clojure.lang.Var VerifyActVar = RT.var("nornerio.gd", "verify-act");
	public override object invoke(object stateArg, object actArg) {
		object stateIn = stateArg;
		object stateIsSeq = (((clojure.lang.IFn)(IsSeqVar.getRawRoot())).invoke(stateIn));
		// The state gets the same seq-to-map treatment as the act below. players and rules are
		// then read from the normalized map.
		object stateMap = (((stateIsSeq is bool && ((bool)stateIsSeq)) || (!(stateIsSeq is bool) && stateIsSeq != null)) ? PersistentHashMap.create(((ISeq)(((clojure.lang.IFn)(SeqVar.getRawRoot())).invoke(((ISeq)(stateIn)))))) : stateIn);
		object state = stateMap;
		object players = (RT.get(stateMap, PlayersKey));
		object rules = (RT.get(stateMap, RulesKey));
		object actIn = actArg;
		object actIsSeq = (((clojure.lang.IFn)(IsSeqVar.getRawRoot())).invoke(actIn));
		object actMap = (((actIsSeq is bool && ((bool)actIsSeq)) || (!(actIsSeq is bool) && actIsSeq != null)) ? PersistentHashMap.create(((ISeq)(((clojure.lang.IFn)(SeqVar.getRawRoot())).invoke(((ISeq)(actIn)))))) : actIn);
		object act = actMap;
		object flopCard = (RT.get(actMap, FlopCardKey));
		((clojure.lang.IFn)(VerifyActVar.getRawRoot())).invoke(state, act);
		((clojure.lang.IFn)(AssertExVar.getRawRoot())).invoke((((clojure.lang.IFn)(EqualsVar.getRawRoot())).invoke(flopCard, (((clojure.lang.IFn)(FlopCardKey)).invoke((((clojure.lang.IFn)(NthVar.getRawRoot())).invoke(players, 0L)))))), RT.mapUniqueKeys(ReasonKey, InvalidDealKey, FlopCardKey, flopCard));
		// When (:progress rules) has any element, next-tribute-acts computes the next acts from
		// the whole state. Otherwise the player at :start-pos plays, and :start-pos defaults to 0
		// when missing. For example, empty progress and no :start-pos give {0 [:play]}.
		object nextActs = ((((clojure.lang.IFn)(SeqVar.getRawRoot())).invoke((((clojure.lang.IFn)(ProgressKey)).invoke((((clojure.lang.IFn)(RulesKey)).invoke(state)))))) != null ? (((clojure.lang.IFn)(NextTributeActsVar.getRawRoot())).invoke(state)) : RT.mapUniqueKeys((((clojure.lang.IFn)(StartPosKey)).invoke(rules, 0L)), RT.vector(PlayKey)));
		// As with :declare-level, :on-turn becomes [act] and :next-acts is replaced while all
		// other state keys are kept.
		return (((clojure.lang.IFn)(MergeVar.getRawRoot())).invoke(state, RT.mapUniqueKeys(OnTurnKey, RT.vector(act), NextActsKey, nextActs)));
	}
	public override bool HasArity(int arity) {
		return arity == 2;
	}
}
namespace nornerio {
	/// <summary>
	/// Adds DealAdvance to the advance multimethod under :deal. It has the same MultiFn
	/// precondition as the :declare-level registration.
	/// </summary>
	public static class gd_expr_59 {
		public static void eval() {
			((clojure.lang.MultiFn)(RT.var("nornerio.gd", "advance").getRawRoot())).addMethod(Keyword.intern(null, "deal"), (new DealAdvance()));
		}
	}
}
/// <summary>
/// Closure for the receiving player. card and FromPos are set through an object initializer before
/// the closure is used.
/// </summary>
public class AddCardToPlayer : clojure.lang.AFunction {
	internal static Keyword CardsKey = Keyword.intern(null, "cards");
	internal static Keyword FromPosKey = Keyword.intern(null, "from-pos");
	internal static clojure.lang.Var UpdateVar = RT.var("clojure.core", "update");
	internal static clojure.lang.Var AssocVar = RT.var("clojure.core", "assoc");
	internal static clojure.lang.Var ConjVar = RT.var("clojure.core", "conj");
	internal object card; internal object FromPos;
	/// <summary>
	/// conj adds the card to the player's :cards, and :from-pos records the giver. With :cards nil,
	/// conj yields a one-item list. With a vector, the card goes at the end. For example, {:cards
	/// [a]} with card b and FromPos 1 becomes {:cards [a b], :from-pos 1}.
	/// </summary>
	public override object invoke(object player) {
		return (((clojure.lang.IFn)(AssocVar.getRawRoot())).invoke((((clojure.lang.IFn)(UpdateVar.getRawRoot())).invoke(player, CardsKey, ConjVar.getRawRoot(), card)), FromPosKey, FromPos));
	}
	public override bool HasArity(int arity) {
		return arity == 1;
	}
}
/// <summary>
/// Keeps an item only when it differs from the captured card, using Clojure value equality through
/// not=.
/// </summary>
public class CardNotEqualsPredicate : clojure.lang.AFunction, Magic.Function<bool, object> {
	internal static clojure.lang.Var NotEqualsVar = RT.var("clojure.core", "not=");
	internal object card;
	/// <summary>
	/// The result of not= is turned into a bool under Clojure truthiness, so callers that use the
	/// typed interface avoid boxing.
	/// </summary>
	public bool invokeTyped(object i) {
		object result = (((clojure.lang.IFn)(NotEqualsVar.getRawRoot())).invoke(i, card));
		return (bool)((result is bool && ((bool)result)) || (!(result is bool) && result != null));
	}
	/// <summary>
	/// The untyped entry point used by filter boxes the same answer into the shared true or false
	/// constants.
	/// </summary>
	public override object invoke(object i) {
		return invokeTyped(i) ? Magic.Constants.True : Magic.Constants.False;
	}
	public override bool HasArity(int arity) {
		return arity == 1;
	}
}
/// <summary>
/// Builds the new hand for the giver. filter returns a lazy seq of every card not equal to the
/// captured card.
/// </summary>
public class FilterOutCardFn : clojure.lang.AFunction {
	internal static clojure.lang.Var FilterVar = RT.var("clojure.core", "filter");
	internal static clojure.lang.Var NotEqualsVar = RT.var("clojure.core", "not=");
	internal object card;
	/// <summary>
	/// Every equal card is removed, not just one. For example, (a b a) without a becomes (b).
	/// </summary>
	public override object invoke(object cards) {
		return (((clojure.lang.IFn)(FilterVar.getRawRoot())).invoke((new CardNotEqualsPredicate() { card = card }), cards));
	}
	public override bool HasArity(int arity) {
		return arity == 1;
	}
}
/// <summary>
/// Closure for the giving player. It replaces :cards with the filtered seq and records :to-pos as
/// the receiver.
/// </summary>
public class RemoveCardFromPlayer : clojure.lang.AFunction {
	internal static Keyword StartLineKey = Keyword.intern(null, "start-line");
	internal static Keyword SourceSpanKey = Keyword.intern(null, "source-span");
	internal static Keyword EndColumnKey = Keyword.intern(null, "end-column");
	internal static Keyword ColumnKey = Keyword.intern(null, "column");
	internal static Keyword LineKey = Keyword.intern(null, "line");
	internal static Keyword ToPosKey = Keyword.intern(null, "to-pos");
	internal static Keyword CardsKey = Keyword.intern(null, "cards");
	internal static Keyword EndLineKey = Keyword.intern(null, "end-line");
	internal static Keyword StartColumnKey = Keyword.intern(null, "start-column");
	internal static clojure.lang.Var UpdateVar = RT.var("clojure.core", "update");
	internal static clojure.lang.Var AssocVar = RT.var("clojure.core", "assoc");
	internal static clojure.lang.Var FilterVar = RT.var("clojure.core", "filter");
	internal static clojure.lang.Var NotEqualsVar = RT.var("clojure.core", "not=");
	internal object card; internal object ToPos;
	public override object invoke(object player) {
		// The attached map holds only position keys, and invoke never reads it.
		object filterFn = ((clojure.lang.IObj)(new FilterOutCardFn() { card = card })).withMeta(RT.mapUniqueKeys(LineKey, 770, ColumnKey, 53, SourceSpanKey, RT.mapUniqueKeys(StartLineKey, 770, StartColumnKey, 53, EndLineKey, 770, EndColumnKey, 94)));
		return (((clojure.lang.IFn)(AssocVar.getRawRoot())).invoke((((clojure.lang.IFn)(UpdateVar.getRawRoot())).invoke(player, CardsKey, filterFn)), ToPosKey, ToPos));
	}
	public override bool HasArity(int arity) {
		return arity == 1;
	}
}
/// <summary>
/// Moves one card between two players. It returns the updated players collection and leaves the
/// input unchanged.
/// </summary>
public class TransferCardsFn : clojure.lang.AFunction {
	internal static Keyword StartLineKey = Keyword.intern(null, "start-line");
	internal static Keyword SourceSpanKey = Keyword.intern(null, "source-span");
	internal static Keyword EndColumnKey = Keyword.intern(null, "end-column");
	internal static Keyword ColumnKey = Keyword.intern(null, "column");
	internal static Keyword CardKey = Keyword.intern(null, "card");
	internal static Keyword LineKey = Keyword.intern(null, "line");
	internal static Keyword ToPosKey = Keyword.intern(null, "to-pos");
	internal static Keyword CardsKey = Keyword.intern(null, "cards");
	internal static Keyword EndLineKey = Keyword.intern(null, "end-line");
	internal static Keyword StartColumnKey = Keyword.intern(null, "start-column");
	internal static Keyword FromPosKey = Keyword.intern(null, "from-pos");
	internal static clojure.lang.Var UpdateVar = RT.var("clojure.core", "update");
	internal static clojure.lang.Var AssocVar = RT.var("clojure.core", "assoc");
	internal static clojure.lang.Var SeqVar = RT.var("clojure.core", "seq");
	internal static clojure.lang.Var FilterVar = RT.var("clojure.core", "filter");
	internal static clojure.lang.Var IsSeqVar = RT.var("clojure.core", "seq?");
	internal static clojure.lang.Var ConjVar = RT.var("clojure.core", "conj");
	internal static clojure.lang.Var NotEqualsVar = RT.var("clojure.core", "not=");
	public override object invoke(object players, object transferArg) {
		object arg = transferArg;
		object argIsSeq = (((clojure.lang.IFn)(IsSeqVar.getRawRoot())).invoke(arg));
		// A seq argument becomes a map, just as in the advance methods. to-pos, from-pos and card
		// are then each null when absent.
		object argMap = (((argIsSeq is bool && ((bool)argIsSeq)) || (!(argIsSeq is bool) && argIsSeq != null)) ? PersistentHashMap.create(((ISeq)(((clojure.lang.IFn)(SeqVar.getRawRoot())).invoke(((ISeq)(arg)))))) : arg);
		object toPos = (RT.get(argMap, ToPosKey));
		object fromPos = (RT.get(argMap, FromPosKey));
		object card = (RT.get(argMap, CardKey));
		object addFn = ((clojure.lang.IObj)(new AddCardToPlayer() { card = card, FromPos = fromPos })).withMeta(RT.mapUniqueKeys(LineKey, 766, ColumnKey, 23, SourceSpanKey, RT.mapUniqueKeys(StartLineKey, 766, StartColumnKey, 23, EndLineKey, 768, EndColumnKey, 56)));
		// update looks up players by to-pos. With a vector, to-pos must be an index from 0 up to
		// the count, and using the count itself appends a new entry.
		object received = (((clojure.lang.IFn)(UpdateVar.getRawRoot())).invoke(players, toPos, addFn));
		object removeFn = ((clojure.lang.IObj)(new RemoveCardFromPlayer() { card = card, ToPos = toPos })).withMeta(RT.mapUniqueKeys(LineKey, 769, ColumnKey, 25, SourceSpanKey, RT.mapUniqueKeys(StartLineKey, 769, StartColumnKey, 25, EndLineKey, 771, EndColumnKey, 54)));
		// Removal runs second, on the result of the add. When to-pos equals from-pos, the card
		// just added is filtered out again along with every equal copy. For example, from 1 to 2
		// with card c: player 2 gains c and :from-pos 1, and player 1 loses c and gets :to-pos 2.
		return (((clojure.lang.IFn)(UpdateVar.getRawRoot())).invoke(received, fromPos, removeFn));
	}
	public override bool HasArity(int arity) {
		return arity == 2;
	}
}
namespace nornerio {
	public static class gd_expr_60 {
		public static void eval() {
			// Binds the root of transfer-cards and replaces its metadata with an arglists entry, a
			// doc string and a source position.
			clojure.lang.Var i = RT.var("nornerio.gd", "transfer-cards");
			(i).bindRoot(new TransferCardsFn());
			(i).setMeta(RT.mapUniqueKeys(
				Keyword.intern(null, "arglists"), PersistentList.create((IList)(new object[] { RT.vector(Symbol.intern(null, "players"), RT.mapUniqueKeys(Keyword.intern(null, "keys"), RT.vector(Symbol.intern(null, "to-pos"), Symbol.intern(null, "from-pos"), Symbol.intern(null, "card")))) })),
				Keyword.intern(null, "doc"), "转移牌，用于进贡、还贡时从一个玩家手上转移牌到另一个玩家手上\n  返回转移牌后的players",
				Keyword.intern(null, "source-span"), RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 761, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 771, Keyword.intern(null, "end-column"), 57),
				Keyword.intern(null, "column"), 2,
				Keyword.intern(null, "line"), 761,
				Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd.cljc"));
		}
	}
}
/// <summary>
/// Reducing step. It calls whatever the current transfer-cards root is for each direct, so
/// transfer-cards only needs to be bound before the first call, not before registration.
/// </summary>
public class TransferCardsStep : clojure.lang.AFunction {
	internal static clojure.lang.Var TransferCardsVar = RT.var("nornerio.gd", "transfer-cards");
	/// <summary>
	/// reduce passes the players accumulated so far as player and one element of directs as direct.
	/// </summary>
	public override object invoke(object player, object direct) {
		return (((clojure.lang.IFn)(TransferCardsVar.getRawRoot())).invoke(player, direct));
	}
	public override bool HasArity(int arity) {
		return arity == 2;
	}
}
public class AcceptTributeFn : clojure.lang.AFunction {
	internal static Keyword StartLineKey = Keyword.intern(null, "start-line");
	internal static Keyword SourceSpanKey = Keyword.intern(null, "source-span");
	internal static Keyword EndColumnKey = Keyword.intern(null, "end-column");
	internal static Keyword ColumnKey = Keyword.intern(null, "column");
	internal static Keyword LineKey = Keyword.intern(null, "line");
	internal static Keyword EndLineKey = Keyword.intern(null, "end-line");
	internal static Keyword StartColumnKey = Keyword.intern(null, "start-column");
	internal static clojure.lang.Var TransferCardsVar = RT.var("nornerio.gd", "transfer-cards");
	internal static clojure.lang.Var ReduceVar = RT.var("clojure.core", "reduce");
	/// <summary>
	/// Applies each direct in order, and each transfer sees the players produced by the ones before
	/// it. With an empty directs, reduce returns players unchanged.
	/// </summary>
	public override object invoke(object players, object directs) {
		object stepFn = ((clojure.lang.IObj)(new TransferCardsStep())).withMeta(RT.mapUniqueKeys(LineKey, 777, ColumnKey, 12, SourceSpanKey, RT.mapUniqueKeys(StartLineKey, 777, StartColumnKey, 12, EndLineKey, 778, EndColumnKey, 44)));
		// For example, directs [{:from-pos 0 :to-pos 3 :card x} {:from-pos 3 :to-pos 0 :card y}]
		// first moves x to player 3, then moves y from that updated player 3 back to player 0.
		return (((clojure.lang.IFn)(ReduceVar.getRawRoot())).invoke(stepFn, players, directs));
	}
	public override bool HasArity(int arity) {
		return arity == 2;
	}
}
namespace nornerio {
	/// <summary>
	/// Binds accept-tribute's root to AcceptTributeFn and sets its arglists, doc and position
	/// metadata. This does not check that transfer-cards is bound.
	/// </summary>
	public static class gd_expr_61 {
		public static void eval() {
			clojure.lang.Var i = RT.var("nornerio.gd", "accept-tribute");
			(i).bindRoot(new AcceptTributeFn());
			(i).setMeta(RT.mapUniqueKeys(
				Keyword.intern(null, "arglists"), PersistentList.create((IList)(new object[] { RT.vector(Symbol.intern(null, "players"), Symbol.intern(null, "directs")) })),
				Keyword.intern(null, "doc"), "接收贡牌，包括赢家接收进贡牌、输家接收还贡牌\n  返回交换了牌的新players",
				Keyword.intern(null, "source-span"), RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 773, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 780, Keyword.intern(null, "end-column"), 20),
				Keyword.intern(null, "column"), 2,
				Keyword.intern(null, "line"), 773,
				Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd.cljc"));
		}
	}
}
