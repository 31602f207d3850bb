/*
 * Builds the move maps offered for the deal, pay-tribute and declare-pay-tribute acts, and
 * registers those builders on the act-available-moves multimethod under :deal, :pay-tribute and
 * :declare-pay-tribute. Each builder takes a state map, or a seq of alternating keys and values,
 * and reads rules, players and on-turn from it. Tribute moves come from the cards returned by
 * biggest-hand-cards, one move per card. pay-tribute-directs works out which finisher receives
 * each tribute card by comparing card points from cards->combis, and the declare builder turns
 * those [to-pos from-pos card] triples into maps.
 */
using System.Collections;
using clojure.lang;

/// <summary>
/// Builds the single deal move for the acting position. It takes state, pos, i and any further
/// arguments, which are gathered into a seq and not read.
/// </summary>
public class DealMoveFn : clojure.lang.RestFn
{
	protected internal static Keyword DealKey;
	protected internal static Keyword FlopCardsKey;
	protected internal static Keyword PosKey;
	protected internal static Keyword ActKey;
	protected internal static Keyword RulesKey;
	protected internal static Keyword FlopCardKey;
	protected internal static Keyword LabelKey;
	protected internal static Keyword FlopCardDecideLevelKey;
	protected internal static Keyword PlayersKey;
	protected internal static Keyword FlopCardPosKey;
	protected internal static Keyword AutoKey;
	protected internal static clojure.lang.Var NthVar;
	protected internal static clojure.lang.Var MergeVar;
	protected internal static clojure.lang.Var SeqVar;
	protected internal static clojure.lang.Var SeqPredicateVar;
	/// <summary>
	/// Keywords are interned and vars resolved once per class. Calling getRawRoot at each use reads
	/// the var's current root, so a later redefinition of merge or seq is picked up without
	/// rebuilding this object.
	/// </summary>
	static DealMoveFn()
	{
		DealKey = Keyword.intern((string)null, "deal");
		FlopCardsKey = Keyword.intern((string)null, "flop-cards");
		PosKey = Keyword.intern((string)null, "pos");
		ActKey = Keyword.intern((string)null, "act");
		RulesKey = Keyword.intern((string)null, "rules");
		FlopCardKey = Keyword.intern((string)null, "flop-card");
		LabelKey = Keyword.intern((string)null, "label");
		FlopCardDecideLevelKey = Keyword.intern((string)null, "flop-card-decide-level?");
		PlayersKey = Keyword.intern((string)null, "players");
		FlopCardPosKey = Keyword.intern((string)null, "flop-card-pos");
		AutoKey = Keyword.intern((string)null, "auto");
		NthVar = RT.var("clojure.core", "nth");
		MergeVar = RT.var("clojure.core", "merge");
		SeqVar = RT.var("clojure.core", "seq");
		SeqPredicateVar = RT.var("clojure.core", "seq?");
	}

	public DealMoveFn()
	{
	}

	/// <summary>
	/// Destructures state, then rules, and returns a one-element vector holding the deal move.
	/// Example: players whose first entry has :flop-card c, and rules with a truthy
	/// :flop-card-decide-level? and :flop-cards fc, give [{:pos pos :act :deal :label :auto
	/// :flop-card c :flop-card-pos 0 :flop-cards fc}].
	/// </summary>
	public APersistentVector invokeTyped(object p__48125, object pos, object i, ISeq @as)
	{
		object state = p__48125;
		object stateIsSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(state);
		// A seq state, such as keyword arguments, is turned into a hash map from alternating keys
		// and values; anything else is used as is. The test is Clojure truthiness: only nil and
		// false count as false.
		object stateMap = (((stateIsSeq is bool) ? ((bool)stateIsSeq) : (stateIsSeq != null)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((object)(ISeq)state)) : state);
		object players = RT.get(stateMap, (object)PlayersKey);
		// Invoking the keyword on the map reads :rules the same way RT.get does and gives nil when
		// the key is missing.
		object rules = ((IFn)RulesKey).invoke(stateMap);
		object rulesIsSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(rules);
		object rulesMap = (((rulesIsSeq is bool) ? ((bool)rulesIsSeq) : (rulesIsSeq != null)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((object)(ISeq)rules)) : rules);
		object flopCardDecideLevel = RT.get(rulesMap, (object)FlopCardDecideLevelKey);
		object flopCards = RT.get(rulesMap, (object)FlopCardsKey);
		object[] moves = new object[1];
		IFn merge = (IFn)MergeVar.getRawRoot();
		APersistentMap move = (APersistentMap)RT.mapUniqueKeys((object)PosKey, pos, (object)ActKey, (object)DealKey, (object)LabelKey, (object)AutoKey);
		// nth is called without a default. An empty players vector throws, while nil players yield
		// nil and so no flop-card part.
		object flopCard = ((IFn)FlopCardKey).invoke((object)((IFn)NthVar.getRawRoot()).invoke(players, 0L));
		// A nil part is skipped by merge, so :flop-card and :flop-card-pos are added only when the
		// first player has a truthy :flop-card.
		APersistentMap flopCardPart = (((flopCard is bool) ? ((bool)flopCard) : (flopCard != null)) ? (APersistentMap)RT.mapUniqueKeys((object)FlopCardKey, flopCard, (object)FlopCardPosKey, 0L) : null);
		// :flop-cards is copied from rules only when :flop-card-decide-level? is truthy, and it
		// may itself be nil.
		APersistentMap flopCardsPart = (((flopCardDecideLevel is bool) ? ((bool)flopCardDecideLevel) : (flopCardDecideLevel != null)) ? (APersistentMap)RT.mapUniqueKeys((object)FlopCardsKey, flopCards) : null);
		// merge puts later maps over earlier ones, but the three maps share no keys here, so their
		// order does not change the result.
		moves[0] = merge.invoke((object)move, (object)flopCardPart, (object)flopCardsPart);
		return (APersistentVector)RT.vector(moves);
	}

	public override object doInvoke(object p__48125, object pos, object i, object @as)
	{
		return invokeTyped(p__48125, pos, i, (ISeq)@as);
	}

	/// <summary>
	/// Accepts three or more arguments; calls with fewer are refused.
	/// </summary>
	public override bool HasArity(int i)
	{
		if (i < 3L)
		{
			return false;
		}
		return true;
	}

	public override int getRequiredArity()
	{
		return 3;
	}
}

namespace nornerio
{
	public static class gd_expr_26
	{
		/// <summary>
		/// Adds the deal builder as the :deal method. The var must already hold a MultiFn, or the
		/// cast throws.
		/// </summary>
		public static void eval()
		{
			((MultiFn)RT.var("nornerio.gd", "act-available-moves").getRawRoot()).addMethod((object)Keyword.intern((string)null, "deal"), (IFn)(object)new DealMoveFn());
		}
	}
}

/// <summary>
/// Closure that turns one card into a pay-tribute move for the captured position.
/// </summary>
public class PayTributeActionFn : clojure.lang.AFunction
{
	protected internal static Keyword PosKey;
	protected internal static Keyword ActKey;
	protected internal static Keyword CardKey;
	protected internal static Keyword PayTributeKey;
	protected internal static Var AssocVar;
	/// <summary>
	/// Set by PayTributeMovesFn before the function is used. If it is left unset, the move carries
	/// :pos nil.
	/// </summary>
	internal object pos;
	static PayTributeActionFn()
	{
		PosKey = Keyword.intern((string)null, "pos");
		ActKey = Keyword.intern((string)null, "act");
		CardKey = Keyword.intern((string)null, "card");
		PayTributeKey = Keyword.intern((string)null, "pay-tribute");
		AssocVar = RT.var("clojure.core", "assoc");
	}

	public override object invoke(object i)
	{
		// Returns {:pos pos :act :pay-tribute :card i}.
		return ((IFn)AssocVar.getRawRoot()).invoke((object)RT.mapUniqueKeys((object)PosKey, pos, (object)ActKey, (object)PayTributeKey), (object)CardKey, (object)i);
	}

	public override bool HasArity(int i)
	{
		if (1 != i)
		{
			return false;
		}
		return true;
	}
}

/// <summary>
/// Lists one pay-tribute move for each card that biggest-hand-cards returns for the acting
/// position.
/// </summary>
public class PayTributeMovesFn : RestFn
{
	protected internal static Keyword PosKey;
	protected internal static Keyword ActKey;
	protected internal static Keyword RulesKey;
	protected internal static Keyword CardKey;
	protected internal static Keyword PlayersKey;
	protected internal static Keyword PayTributeKey;
	protected internal static Var AssocVar;
	protected internal static Var SeqVar;
	protected internal static Var MapVar;
	protected internal static Var SeqPredicateVar;
	protected internal static Var BiggestHandCardsVar;
	static PayTributeMovesFn()
	{
		PosKey = Keyword.intern((string)null, "pos");
		ActKey = Keyword.intern((string)null, "act");
		RulesKey = Keyword.intern((string)null, "rules");
		CardKey = Keyword.intern((string)null, "card");
		PlayersKey = Keyword.intern((string)null, "players");
		PayTributeKey = Keyword.intern((string)null, "pay-tribute");
		AssocVar = RT.var("clojure.core", "assoc");
		SeqVar = RT.var("clojure.core", "seq");
		MapVar = RT.var("clojure.core", "map");
		SeqPredicateVar = RT.var("clojure.core", "seq?");
		BiggestHandCardsVar = RT.var("nornerio.gd", "biggest-hand-cards");
	}

	/// <summary>
	/// Returns a lazy seq rather than a vector. The closure therefore runs only as the seq is
	/// consumed, and an empty card list gives an empty seq.
	/// </summary>
	public object invokeTyped(object p__48163, object pos, object i, ISeq @as)
	{
		object state = p__48163;
		object stateIsSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(state);
		object stateMap = ((((stateIsSeq is bool) ? ((bool)stateIsSeq) : (stateIsSeq != null)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((object)(ISeq)state)) : state));
		object rules = RT.get(stateMap, (object)RulesKey);
		object players = RT.get(stateMap, (object)PlayersKey);
		IFn map = (IFn)MapVar.getRawRoot();
		// pos is stored on the closure before map is given it, so every produced move carries this
		// call's position.
		PayTributeActionFn actionFn = new PayTributeActionFn();
		actionFn.pos = pos;
		return map.invoke((object)actionFn, (object)((IFn)BiggestHandCardsVar.getRawRoot()).invoke(rules, players, pos));
	}

	public override object doInvoke(object p__48163, object pos, object i, object @as)
	{
		return invokeTyped(p__48163, pos, i, (ISeq)@as);
	}

	public override bool HasArity(int i)
	{
		if (i < 3L)
		{
			return false;
		}
		return true;
	}

	public override int getRequiredArity()
	{
		return 3;
	}
}

namespace nornerio
{
	public static class gd_expr_27
	{
		public static void eval()
		{
			((MultiFn)RT.var("nornerio.gd", "act-available-moves").getRawRoot()).addMethod((object)Keyword.intern((string)null, "pay-tribute"), (IFn)(object)new PayTributeMovesFn());
		}
	}
}

/// <summary>
/// Maps one card to its point: the :point of the :strength of the first :single combination that
/// cards-&gt;combis finds for that card under the captured rules.
/// </summary>
public class CardPointFn : clojure.lang.AFunction
{
	protected internal static Keyword SingleKey;
	protected internal static Keyword StrengthKey;
	protected internal static Keyword PointKey;
	protected internal static Var FirstVar;
	protected internal static Var CardsToCombisVar;
	/// <summary>
	/// Set by PayTributeDirectsFn before use.
	/// </summary>
	internal object rules;
	static CardPointFn()
	{
		SingleKey = Keyword.intern((string)null, "single");
		StrengthKey = Keyword.intern((string)null, "strength");
		PointKey = Keyword.intern((string)null, "point");
		FirstVar = RT.var("clojure.core", "first");
		CardsToCombisVar = RT.var("nornerio.gd.combination", "cards->combis");
	}

	public override object invoke(object card)
	{
		// If cards->combis yields no combination, first returns nil, and the keyword lookups pass
		// nil on, so the result is nil.
		return ((IFn)PointKey).invoke(((IFn)StrengthKey).invoke(((IFn)FirstVar.getRawRoot()).invoke(((IFn)CardsToCombisVar.getRawRoot()).invoke(rules, (object)RT.vector(card), (object)RT.vector((object)SingleKey)))));
	}

	public override bool HasArity(int i)
	{
		if (1 != i)
		{
			return false;
		}
		return true;
	}
}

/// <summary>
/// Decides, for the on-turn tributes, which position receives each card. It returns a vector of
/// [to-pos from-pos card] triples.
/// </summary>
public class PayTributeDirectsFn : clojure.lang.AFunction
{
	protected internal static Keyword StartLineKey;
	protected internal static Keyword SourceSpanKey;
	protected internal static Keyword PreFinishOrdersKey;
	protected internal static Keyword SingleKey;
	protected internal static Keyword ElseKey;
	protected internal static Keyword EndColumnKey;
	protected internal static Keyword PosKey;
	protected internal static Keyword ColumnKey;
	protected internal static Keyword CardKey;
	protected internal static Keyword StrengthKey;
	protected internal static Keyword LineKey;
	protected internal static Keyword EndLineKey;
	protected internal static Keyword StartColumnKey;
	protected internal static Keyword PointKey;
	protected internal static Keyword ProgressKey;
	protected internal static Var FirstFinishPosVar;
	protected internal static Var FirstVar;
	protected internal static Var GreaterThanVar;
	protected internal static Var LastVar;
	protected internal static Var CardsToCombisVar;
	protected internal static Var SeqVar;
	protected internal static Var UpPosVar;
	protected internal static Var CountVar;
	protected internal static Var FinishOrderToPosVar;
	protected internal static Var EqualsVar;
	protected internal static Var GetInVar;
	protected internal static Var SeqPredicateVar;
	static PayTributeDirectsFn()
	{
		StartLineKey = Keyword.intern((string)null, "start-line");
		SourceSpanKey = Keyword.intern((string)null, "source-span");
		PreFinishOrdersKey = Keyword.intern((string)null, "pre-finish-orders");
		SingleKey = Keyword.intern((string)null, "single");
		ElseKey = Keyword.intern((string)null, "else");
		EndColumnKey = Keyword.intern((string)null, "end-column");
		PosKey = Keyword.intern((string)null, "pos");
		ColumnKey = Keyword.intern((string)null, "column");
		CardKey = Keyword.intern((string)null, "card");
		StrengthKey = Keyword.intern((string)null, "strength");
		LineKey = Keyword.intern((string)null, "line");
		EndLineKey = Keyword.intern((string)null, "end-line");
		StartColumnKey = Keyword.intern((string)null, "start-column");
		PointKey = Keyword.intern((string)null, "point");
		ProgressKey = Keyword.intern((string)null, "progress");
		FirstFinishPosVar = RT.var("nornerio.gd.core", "first-finish-pos");
		FirstVar = RT.var("clojure.core", "first");
		GreaterThanVar = RT.var("clojure.core", ">");
		LastVar = RT.var("clojure.core", "last");
		CardsToCombisVar = RT.var("nornerio.gd.combination", "cards->combis");
		SeqVar = RT.var("clojure.core", "seq");
		UpPosVar = RT.var("nornerio.gd.core", "up-pos");
		CountVar = RT.var("clojure.core", "count");
		FinishOrderToPosVar = RT.var("nornerio.gd.core", "finish-order->pos");
		EqualsVar = RT.var("clojure.core", "=");
		GetInVar = RT.var("clojure.core", "get-in");
		SeqPredicateVar = RT.var("clojure.core", "seq?");
	}

	/// <summary>
	/// rules holds the previous finish orders under [:progress :pre-finish-orders]. i is the
	/// on-turn collection of tribute entries, and each entry is a map, or a key/value seq, with
	/// :pos and :card.
	/// </summary>
	public override APersistentVector invokeTyped(object rules, object i)
	{
		IFn getIn = (IFn)GetInVar.getRawRoot();
		object[] path = new object[2];
		path[0] = ProgressKey;
		path[1] = (object)PreFinishOrdersKey;
		object finishOrders = getIn.invoke(rules, (object)RT.vector(path));
		// Exactly one tribute takes the short path at the end. Any other count, including zero,
		// goes through the two-tribute comparison, which reads only the first and last entries.
		bool singleTribute = 1L == RT.count(i);
		if (!singleTribute)
		{
			CardPointFn cardPointFn = new CardPointFn();
			cardPointFn.rules = rules;
			object[] sourceSpan = new object[8];
			sourceSpan[0] = StartLineKey;
			sourceSpan[1] = (object)446;
			sourceSpan[2] = StartColumnKey;
			sourceSpan[3] = (object)25;
			sourceSpan[4] = EndLineKey;
			sourceSpan[5] = (object)446;
			sourceSpan[6] = EndColumnKey;
			sourceSpan[7] = (object)106;
			object[] meta = new object[6];
			meta[0] = LineKey;
			meta[1] = (object)446;
			meta[2] = ColumnKey;
			meta[3] = (object)25;
			meta[4] = SourceSpanKey;
			meta[5] = (object)RT.mapUniqueKeys(sourceSpan);
			// Attaching metadata gives a wrapper around cardPointFn; calling it still computes the
			// card point.
			IObj cardPoint = ((IObj)cardPointFn).withMeta(RT.mapUniqueKeys(meta));
			object first = ((IFn)FirstVar.getRawRoot()).invoke(i);
			object firstIsSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(first);
			object firstMap = (((!(firstIsSeq is bool)) ? (firstIsSeq != null) : ((bool)firstIsSeq)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((object)(ISeq)first)) : first);
			object firstPos = RT.get(firstMap, (object)PosKey);
			object firstCard = RT.get(firstMap, (object)CardKey);
			object last = ((IFn)LastVar.getRawRoot()).invoke(i);
			object lastIsSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(last);
			object lastMap = (((!(lastIsSeq is bool)) ? (lastIsSeq != null) : ((bool)lastIsSeq)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((object)(ISeq)last)) : last);
			object lastPos = RT.get(lastMap, (object)PosKey);
			object lastCard = RT.get(lastMap, (object)CardKey);
			object firstPoint = ((IFn)cardPoint).invoke(firstCard);
			object lastPoint = ((IFn)cardPoint).invoke(lastCard);
			// Finish orders 0 and 1 are mapped to positions, and those positions receive the cards
			// when the two points differ.
			object firstFinisherPos = ((IFn)FinishOrderToPosVar.getRawRoot()).invoke(finishOrders, (object)0L);
			object secondFinisherPos = ((IFn)FinishOrderToPosVar.getRawRoot()).invoke(finishOrders, (object)1L);
			// Clojure = on the two points. Two nil points compare equal and take the equal-points
			// branch.
			object equal = ((IFn)EqualsVar.getRawRoot()).invoke(firstPoint, lastPoint);
			bool isEqual = (!(equal is bool)) ? (equal != null) : ((bool)equal);
			if (!isEqual)
			{
				object greater = ((IFn)GreaterThanVar.getRawRoot()).invoke(firstPoint, lastPoint);
				bool isGreater = (!(greater is bool)) ? (greater != null) : ((bool)greater);
				// When the first point is lower, the first payer's card goes to the order-1
				// finisher and the last payer's card to the order-0 finisher. Example: points 9
				// and 12 give [[order-1 pos, firstPos, firstCard] [order-0 pos, lastPos,
				// lastCard]].
				if (!isGreater)
				{
					return (APersistentVector)RT.vector(
						(object)RT.vector(secondFinisherPos, firstPos, firstCard),
						(object)RT.vector(firstFinisherPos, lastPos, lastCard));
				}
				// When the first point is higher, for example 12 against 9, the first payer's card
				// goes to the order-0 finisher. In both branches the higher card reaches finish
				// order 0.
				return (APersistentVector)RT.vector(
					(object)RT.vector(firstFinisherPos, firstPos, firstCard),
					(object)RT.vector(secondFinisherPos, lastPos, lastCard));
			}
			// When the points are equal, each payer's card goes to the position that up-pos gives
			// for 4 and that payer's own pos, rather than to the finishers.
			return (APersistentVector)RT.vector(
				(object)RT.vector(((IFn)UpPosVar.getRawRoot()).invoke((object)4L, firstPos), firstPos, firstCard),
				(object)RT.vector(((IFn)UpPosVar.getRawRoot()).invoke((object)4L, lastPos), lastPos, lastCard));
		}
		// With a single tribute, that card goes to the position first-finish-pos returns, giving
		// [[firstFinishPos tributePos tributeCard]].
		object firstFinishPos = ((IFn)FirstFinishPosVar.getRawRoot()).invoke(finishOrders);
		object tribute = ((IFn)FirstVar.getRawRoot()).invoke(i);
		object tributeIsSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(tribute);
		object tributeMap = (((!(tributeIsSeq is bool)) ? (tributeIsSeq != null) : ((bool)tributeIsSeq)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((object)(ISeq)tribute)) : tribute);
		object tributePos = RT.get(tributeMap, (object)PosKey);
		object tributeCard = RT.get(tributeMap, (object)CardKey);
		object[] directs = new object[1];
		directs[0] = RT.vector(firstFinishPos, tributePos, tributeCard);
		return (APersistentVector)RT.vector(directs);
	}

	public override object invoke(object rules, object i)
	{
		return invokeTyped(rules, i);
	}

	public override bool HasArity(int i)
	{
		if (2 != i)
		{
			return false;
		}
		return true;
	}
}

namespace nornerio
{
	public static class gd_expr_28
	{
		public static void eval()
		{
			// Binds the var's root before its metadata is set. Callers read the root through
			// getRawRoot on each call, so rebinding changes them at once.
			clojure.lang.Var var = RT.var("nornerio.gd", "pay-tribute-directs");
			var.bindRoot((object)new PayTributeDirectsFn());
			clojure.lang.Var var2 = var;
			// setMeta replaces the var's whole metadata map with the arglists, doc and position
			// entries given here.
			var2.setMeta(RT.mapUniqueKeys((object)Keyword.intern((string)null, "arglists"), PersistentList.create((IList)(object)new object[1]
			{
				RT.vector((object)Symbol.intern((string)null, "rules"), (object)Symbol.intern((string)null, "on-turn"))
			}), (object)Keyword.intern((string)null, "doc"), (object)"进贡牌的方向,返回 [to-pos from-pos card] 三元组的列表", (object)Keyword.intern((string)null, "source-span"), (object)RT.mapUniqueKeys((object)Keyword.intern((string)null, "start-line"), (object)438, (object)Keyword.intern((string)null, "start-column"), (object)2, (object)Keyword.intern((string)null, "end-line"), (object)462, (object)Keyword.intern((string)null, "end-column"), (object)61), (object)Keyword.intern((string)null, "column"), (object)2, (object)Keyword.intern((string)null, "line"), (object)438, (object)Keyword.intern((string)null, "file"), (object)"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd.cljc"));
		}
	}
}

/// <summary>
/// Turns one [to-pos from-pos card] triple into a map with those three keys.
/// </summary>
public class DirectMapperFn : clojure.lang.AFunction
{
	protected internal static Keyword CardKey;
	protected internal static Keyword ToPosKey;
	protected internal static Keyword FromPosKey;
	protected internal static Var NthVar;
	static DirectMapperFn()
	{
		CardKey = Keyword.intern((string)null, "card");
		ToPosKey = Keyword.intern((string)null, "to-pos");
		FromPosKey = Keyword.intern((string)null, "from-pos");
		NthVar = RT.var("clojure.core", "nth");
	}

	public override APersistentMap invokeTyped(object p__48248)
	{
		object i = p__48248;
		// nth is given a nil default, so a short or nil triple yields nil for the missing slots
		// and does not throw.
		object toPos = ((IFn)NthVar.getRawRoot()).invoke(i, (object)0L, (object)null);
		object fromPos = ((IFn)NthVar.getRawRoot()).invoke(i, (object)1L, (object)null);
		object card = ((IFn)NthVar.getRawRoot()).invoke(i, (object)2L, (object)null);
		return (APersistentMap)RT.mapUniqueKeys((object)ToPosKey, toPos, (object)FromPosKey, fromPos, (object)CardKey, card);
	}

	public override object invoke(object p__48248)
	{
		return invokeTyped(p__48248);
	}

	public override bool HasArity(int i)
	{
		if (1 != i)
		{
			return false;
		}
		return true;
	}
}

/// <summary>
/// Builds the single declare-pay-tribute move, which lists every tribute direction for the current
/// turn.
/// </summary>
public class DeclarePayTributeMovesFn : RestFn
{
	protected internal static Keyword StartLineKey;
	protected internal static Keyword SourceSpanKey;
	protected internal static Keyword OnTurnKey;
	protected internal static Keyword EndColumnKey;
	protected internal static Keyword PosKey;
	protected internal static Keyword ActKey;
	protected internal static Keyword RulesKey;
	protected internal static Keyword DirectsKey;
	protected internal static Keyword ColumnKey;
	protected internal static Keyword CardKey;
	protected internal static Keyword LineKey;
	protected internal static Keyword ToPosKey;
	protected internal static Keyword DeclarePayTributeKey;
	protected internal static Keyword LabelKey;
	protected internal static Keyword EndLineKey;
	protected internal static Keyword StartColumnKey;
	protected internal static Keyword FromPosKey;
	protected internal static Keyword AutoKey;
	protected internal static Var NthVar;
	protected internal static Var MapvVar;
	protected internal static Var AssocVar;
	protected internal static Var SeqVar;
	protected internal static Var PayTributeDirectsVar;
	protected internal static Var VectorVar;
	protected internal static Var SeqPredicateVar;
	static DeclarePayTributeMovesFn()
	{
		StartLineKey = Keyword.intern((string)null, "start-line");
		SourceSpanKey = Keyword.intern((string)null, "source-span");
		OnTurnKey = Keyword.intern((string)null, "on-turn");
		EndColumnKey = Keyword.intern((string)null, "end-column");
		PosKey = Keyword.intern((string)null, "pos");
		ActKey = Keyword.intern((string)null, "act");
		RulesKey = Keyword.intern((string)null, "rules");
		DirectsKey = Keyword.intern((string)null, "directs");
		ColumnKey = Keyword.intern((string)null, "column");
		CardKey = Keyword.intern((string)null, "card");
		LineKey = Keyword.intern((string)null, "line");
		ToPosKey = Keyword.intern((string)null, "to-pos");
		DeclarePayTributeKey = Keyword.intern((string)null, "declare-pay-tribute");
		LabelKey = Keyword.intern((string)null, "label");
		EndLineKey = Keyword.intern((string)null, "end-line");
		StartColumnKey = Keyword.intern((string)null, "start-column");
		FromPosKey = Keyword.intern((string)null, "from-pos");
		AutoKey = Keyword.intern((string)null, "auto");
		NthVar = RT.var("clojure.core", "nth");
		MapvVar = RT.var("clojure.core", "mapv");
		AssocVar = RT.var("clojure.core", "assoc");
		SeqVar = RT.var("clojure.core", "seq");
		PayTributeDirectsVar = RT.var("nornerio.gd", "pay-tribute-directs");
		VectorVar = RT.var("clojure.core", "vector");
		SeqPredicateVar = RT.var("clojure.core", "seq?");
	}

	/// <summary>
	/// Reads rules and on-turn from the destructured state and passes them to pay-tribute-directs
	/// through its var.
	/// </summary>
	public object invokeTyped(object p__48245, object pos, object i, ISeq @as)
	{
		object state = p__48245;
		object stateIsSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(state);
		object stateMap = (((stateIsSeq is bool) ? ((bool)stateIsSeq) : (stateIsSeq != null)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((object)(ISeq)state)) : state);
		object rules = RT.get(stateMap, (object)RulesKey);
		object onTurn = RT.get(stateMap, (object)OnTurnKey);
		// The triples are mapped eagerly by mapv into a vector of maps and stored under :directs.
		// Example: [[2 0 c]] gives [{:pos pos :act :declare-pay-tribute :label :auto :directs
		// [{:to-pos 2 :from-pos 0 :card c}]}].
		return ((IFn)VectorVar.getRawRoot()).invoke((object)((IFn)AssocVar.getRawRoot()).invoke((object)RT.mapUniqueKeys((object)PosKey, pos, (object)ActKey, (object)DeclarePayTributeKey, (object)LabelKey, (object)AutoKey), (object)DirectsKey, (object)((IFn)MapvVar.getRawRoot()).invoke((object)((IObj)(object)new DirectMapperFn()).withMeta((IPersistentMap)RT.mapUniqueKeys((object)LineKey, (object)468, (object)ColumnKey, (object)15, (object)SourceSpanKey, RT.mapUniqueKeys((object)StartLineKey, (object)468, (object)StartColumnKey, (object)15, (object)EndLineKey, (object)469, (object)EndColumnKey, (object)63))), ((IFn)PayTributeDirectsVar.getRawRoot()).invoke(rules, onTurn))));
	}

	public override object doInvoke(object p__48245, object pos, object i, object @as)
	{
		return invokeTyped(p__48245, pos, i, (ISeq)@as);
	}

	public override bool HasArity(int i)
	{
		if (i < 3L)
		{
			return false;
		}
		return true;
	}

	public override int getRequiredArity()
	{
		return 3;
	}
}

namespace nornerio
{
	public static class gd_expr_29
	{
		public static void eval()
		{
			((MultiFn)RT.var("nornerio.gd", "act-available-moves").getRawRoot()).addMethod((object)Keyword.intern((string)null, "declare-pay-tribute"), (IFn)(object)new DeclarePayTributeMovesFn());
		}
	}
}

/// <summary>
/// Closure that turns one card into a repay-tribute move for the captured position, which must be
/// set first.
/// </summary>
public class RepayTributeActionFn : clojure.lang.AFunction
{
	protected internal static Keyword RepayTributeKey;
	protected internal static Keyword PosKey;
	protected internal static Keyword ActKey;
	protected internal static Keyword CardKey;
	protected internal static Var AssocVar;
	internal object pos;
	static RepayTributeActionFn()
	{
		RepayTributeKey = Keyword.intern((string)null, "repay-tribute");
		PosKey = Keyword.intern((string)null, "pos");
		ActKey = Keyword.intern((string)null, "act");
		CardKey = Keyword.intern((string)null, "card");
		AssocVar = RT.var("clojure.core", "assoc");
	}

	public override object invoke(object i)
	{
		// Returns {:pos pos :act :repay-tribute :card i}.
		return ((IFn)AssocVar.getRawRoot()).invoke((object)RT.mapUniqueKeys((object)PosKey, pos, (object)ActKey, (object)RepayTributeKey), (object)CardKey, (object)i);
	}

	public override bool HasArity(int i)
	{
		if (1 != i)
		{
			return false;
		}
		return true;
	}
}
