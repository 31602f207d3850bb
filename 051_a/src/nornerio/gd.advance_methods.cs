/*
 * Adds handlers for five move kinds (play, declare-add-base-score, declare-take-over,
 * hint-cards-count and hint-finish-order) to the nornerio.gd advance multimethod, and defines
 * verify-not-repeat-hint-finish-order. Each handler takes a game state and a move, turns either
 * one into a map if it arrives as a key/value seq, and calls verify-act before doing anything
 * else. The play handler also checks the cards against the player's hand, the legal combination
 * types and the combination on the table, then hands off to play-update. The other handlers return
 * the state merged with a new :next-acts and with the move appended to :on-turn. Each
 * gd_expr_N.eval does one registration or var binding and has to run before that move kind is
 * advanced.
 */
using System.Collections;
using Magic.Runtime;

/// <summary>
/// Wraps a one-argument function so it is applied to a combination's :type value rather than to the
/// whole combination. The play handler uses it as the filter predicate, with the legal-combi-types
/// value from the rules as the inner function.
/// </summary>
public class TypeKeyFunction : clojure.lang.AFunction {
	internal static clojure.lang.Keyword TypeKey;
	/// <summary>
	/// Must be assigned before invoke. It is cast to IFn on every call, so it has to be callable,
	/// for example a set or a keyword. A null here makes invoke fail.
	/// </summary>
	internal object innerFn;
	static TypeKeyFunction() {
		TypeKey = clojure.lang.Keyword.intern((string)null, "type");
	}
	public TypeKeyFunction() {
	}

	/// <summary>
	/// Looks up :type on the combination by calling the keyword as a function, then passes that
	/// value to innerFn. If innerFn is a set, the result is the matching element when the type is
	/// legal and nil otherwise, so filter keeps only legal types.
	/// </summary>
	public override object invoke(object combi)
	{
		return ((clojure.lang.IFn)innerFn).invoke((object)((clojure.lang.IFn)(object)TypeKey).invoke(combi));
	}

	/// <summary>
	/// Reports that only single-argument calls are supported, which matches the one invoke
	/// override.
	/// </summary>
	public override bool HasArity(int arity)
	{
		if (arity != 1) {
			return false;
		}
		return true;
	}
}
/// <summary>
/// Handles a :play move. It checks that no unknown card is played, that the cards are on the
/// player's hand and that they form a combination of a legal type. Unless this is the first play of
/// the turn, it also requires a pass or a combination higher than the one on the table. It then
/// returns whatever play-update produces. Each failed check goes through assert-ex with a :reason
/// map.
/// </summary>
public class PlayMoveHandler : clojure.lang.AFunction {
	internal static clojure.lang.Keyword InvalidCombinationKey;
	internal static clojure.lang.Keyword OnTurnKey;
	internal static clojure.lang.Keyword ReplaceKey;
	internal static clojure.lang.Keyword PosKey;
	internal static clojure.lang.Keyword TypeKey;
	internal static clojure.lang.Keyword UnknownCardKey;
	internal static clojure.lang.Keyword RulesKey;
	internal static clojure.lang.Keyword ReasonKey;
	internal static clojure.lang.Keyword CombiTypeKey;
	internal static clojure.lang.Keyword CardsKey;
	internal static clojure.lang.Keyword NotHaveCardsKey;
	internal static clojure.lang.Keyword PlayersKey;
	internal static clojure.lang.Keyword LegalCombiTypesKey;
	internal static clojure.lang.Keyword PassKey;
	internal static clojure.lang.Keyword CanNotBeatKey;
	internal static clojure.lang.Var NthVar;
	internal static clojure.lang.Var CombinationTypeVar;
	internal static clojure.lang.Var FirstVar;
	internal static clojure.lang.Var PlayUpdateVar;
	internal static clojure.lang.Var CombinationHigherVar;
	internal static clojure.lang.Var NotVar;
	internal static clojure.lang.Var IncludeUnknownCardVar;
	internal static clojure.lang.Var TurnFirstPlayVar;
	internal static clojure.lang.Var CardsToCombisVar;
	internal static clojure.lang.Var AssertExVar;
	internal static clojure.lang.Var SeqVar;
	internal static clojure.lang.Var OnHandVar;
	internal static clojure.lang.Var FilterVar;
	internal static clojure.lang.Var OnTableCombiVar;
	internal static clojure.lang.Var SortCombisVar;
	internal static clojure.lang.Var EqualsVar;
	internal static clojure.lang.Var IsSeqVar;
	internal static clojure.lang.Var IsEmptyVar;
	internal static clojure.lang.Var VerifyActVar;
	/// <summary>
	/// Interns the keywords and resolves the vars once per type. Calls later go through getRawRoot
	/// each time, so a var that is rebound after this point is still picked up.
	/// </summary>
	static PlayMoveHandler() {
		InvalidCombinationKey = clojure.lang.Keyword.intern((string)null, "invalid-combination");
		OnTurnKey = clojure.lang.Keyword.intern((string)null, "on-turn");
		ReplaceKey = clojure.lang.Keyword.intern((string)null, "replace");
		PosKey = clojure.lang.Keyword.intern((string)null, "pos");
		TypeKey = clojure.lang.Keyword.intern((string)null, "type");
		UnknownCardKey = clojure.lang.Keyword.intern((string)null, "unknown-card-cannot-be-played");
		RulesKey = clojure.lang.Keyword.intern((string)null, "rules");
		ReasonKey = clojure.lang.Keyword.intern((string)null, "reason");
		CombiTypeKey = clojure.lang.Keyword.intern((string)null, "combi-type");
		CardsKey = clojure.lang.Keyword.intern((string)null, "cards");
		NotHaveCardsKey = clojure.lang.Keyword.intern((string)null, "not-have-cards");
		PlayersKey = clojure.lang.Keyword.intern((string)null, "players");
		LegalCombiTypesKey = clojure.lang.Keyword.intern((string)null, "legal-combi-types");
		PassKey = clojure.lang.Keyword.intern((string)null, "pass");
		CanNotBeatKey = clojure.lang.Keyword.intern((string)null, "can-not-beat");
		NthVar = clojure.lang.RT.var("clojure.core", "nth");
		CombinationTypeVar = clojure.lang.RT.var("nornerio.gd.combination", "-type");
		FirstVar = clojure.lang.RT.var("clojure.core", "first");
		PlayUpdateVar = clojure.lang.RT.var("nornerio.gd", "play-update");
		CombinationHigherVar = clojure.lang.RT.var("nornerio.gd.combination", "-higher?");
		NotVar = clojure.lang.RT.var("clojure.core", "not");
		IncludeUnknownCardVar = clojure.lang.RT.var("nornerio.gd.core", "include-unknown-card?");
		TurnFirstPlayVar = clojure.lang.RT.var("nornerio.gd.core", "turn-first-play?");
		CardsToCombisVar = clojure.lang.RT.var("nornerio.gd.combination", "cards->combis");
		AssertExVar = clojure.lang.RT.var("nornerio.gd", "assert-ex");
		SeqVar = clojure.lang.RT.var("clojure.core", "seq");
		OnHandVar = clojure.lang.RT.var("nornerio.gd.core", "on-hand?");
		FilterVar = clojure.lang.RT.var("clojure.core", "filter");
		OnTableCombiVar = clojure.lang.RT.var("nornerio.gd", "on-table-combi");
		SortCombisVar = clojure.lang.RT.var("nornerio.gd.combination", "sort-combis");
		EqualsVar = clojure.lang.RT.var("clojure.core", "=");
		IsSeqVar = clojure.lang.RT.var("clojure.core", "seq?");
		IsEmptyVar = clojure.lang.RT.var("clojure.core", "empty?");
		VerifyActVar = clojure.lang.RT.var("nornerio.gd", "verify-act");
	}
	public PlayMoveHandler() {
	}

	public override object invoke(object stateArg, object moveArg)
	{
		// Map destructuring of the state argument. When the value is a seq, it is read as
		// alternating keys and values, so (:rules r :players p) becomes {:rules r :players p}. Any
		// other value, such as a map, is used unchanged.
		object stateValue = stateArg;
		object stateIsSeq = ((clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(stateValue);
		object stateMap = (stateIsSeq is bool ? (bool)stateIsSeq : stateIsSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)(object)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((object)(clojure.lang.ISeq)stateValue)) : stateValue;
		object state = stateMap;
		// Missing keys read as nil through RT.get, so a state without :on-turn gives a nil onTurn
		// rather than an error.
		object rules = clojure.lang.RT.get(stateMap, (object)RulesKey);
		object players = clojure.lang.RT.get(stateMap, (object)PlayersKey);
		object onTurn = clojure.lang.RT.get(stateMap, (object)OnTurnKey);
		object moveValue = moveArg;
		object moveIsSeq = ((clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(moveValue);
		// Same normalisation for the move. The map built here, not the raw argument, is what
		// verify-act and play-update receive.
		object moveMap = (moveIsSeq is bool ? (bool)moveIsSeq : moveIsSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)(object)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((object)(clojure.lang.ISeq)moveValue)) : moveValue;
		object move = moveMap;
		object pos = clojure.lang.RT.get(moveMap, (object)PosKey);
		object combiType = clojure.lang.RT.get(moveMap, (object)CombiTypeKey);
		object cards = clojure.lang.RT.get(moveMap, (object)CardsKey);
		object replace = clojure.lang.RT.get(moveMap, (object)ReplaceKey);
		((clojure.lang.IFn)VerifyActVar.getRawRoot()).invoke(state, move);
		// The rules value gets the same seq-to-map treatment before :legal-combi-types is read
		// from it.
		object rulesValue = rules;
		object rulesIsSeq = ((clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(rulesValue);
		object rulesMap = (rulesIsSeq is bool ? (bool)rulesIsSeq : rulesIsSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)(object)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((object)(clojure.lang.ISeq)rulesValue)) : rulesValue;
		object legalCombiTypes = clojure.lang.RT.get(rulesMap, (object)LegalCombiTypesKey);
		// nth with a nil default, so a :pos outside the players collection gives a nil player, and
		// its :cards are then nil instead of an index error.
		object player = ((clojure.lang.IFn)NthVar.getRawRoot()).invoke(players, pos, (object)null);
		object playerCards = ((clojure.lang.IFn)(object)CardsKey).invoke(player);
		clojure.lang.IFn assertNoUnknownCard = (clojure.lang.IFn)AssertExVar.getRawRoot();
		object includesUnknownCard = ((clojure.lang.IFn)IncludeUnknownCardVar.getRawRoot()).invoke(cards);
		// assert-ex gets true only when include-unknown-card? is falsy for the cards being played.
		// Otherwise it fails with reason :unknown-card-cannot-be-played.
		assertNoUnknownCard.invoke(!(includesUnknownCard is bool ? (bool)includesUnknownCard : includesUnknownCard != null) ? (object)Magic.Constants.True : (object)Magic.Constants.False, (object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{ReasonKey, UnknownCardKey}));
		clojure.lang.IFn assertHasCards = (clojure.lang.IFn)AssertExVar.getRawRoot();
		object cardsEmpty = ((clojure.lang.IFn)IsEmptyVar.getRawRoot()).invoke(playerCards);
		assertHasCards.invoke((cardsEmpty is bool ? (bool)cardsEmpty : cardsEmpty != null) ? cardsEmpty : (object)((clojure.lang.IFn)OnHandVar.getRawRoot()).invoke(cards, playerCards), (object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{ReasonKey, NotHaveCardsKey}));
		// Worked out from players and the current :on-turn before any state change. The same value
		// chooses whether the beat check runs and is also passed on to play-update.
		object turnFirstPlay = ((clojure.lang.IFn)TurnFirstPlayVar.getRawRoot()).invoke(players, onTurn);
		// The combination already on the table, read from the whole state, which is what the new
		// combination must beat on a later play.
		object tableCombi = ((clojure.lang.IFn)OnTableCombiVar.getRawRoot()).invoke(state);
		clojure.lang.IFn first = (clojure.lang.IFn)FirstVar.getRawRoot();
		clojure.lang.IFn sortCombis = (clojure.lang.IFn)SortCombisVar.getRawRoot();
		clojure.lang.IFn filter = (clojure.lang.IFn)FilterVar.getRawRoot();
		// Builds the predicate that keeps combinations whose :type is accepted by the
		// legal-combi-types value.
		TypeKeyFunction legalTypeFilter = new TypeKeyFunction();
		legalTypeFilter.innerFn = legalCombiTypes;
		// Reading inside out: cards->combis gets the rules, the cards, a one-element vector
		// holding the requested combi-type, and the replace value. Its result is filtered to legal
		// types, ordered with sort-combis, and the first one is kept. If none is left, combi is
		// nil, seq of nil is falsy, and the following assertion fails with :invalid-combination.
		object combi = first.invoke((object)sortCombis.invoke((object)filter.invoke((object)legalTypeFilter, (object)((clojure.lang.IFn)CardsToCombisVar.getRawRoot()).invoke(rules, cards, (object)(clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]{combiType}), replace))));
		((clojure.lang.IFn)AssertExVar.getRawRoot()).invoke((object)(clojure.lang.ISeq)(object)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke(combi), (object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{ReasonKey, InvalidCombinationKey}));
		// Only a play that is not the first of the turn has to answer the table. On the first play
		// any valid combination is accepted.
		if (!(turnFirstPlay is bool ? (bool)turnFirstPlay : turnFirstPlay != null)) {
			clojure.lang.IFn assertCanBeat = (clojure.lang.IFn)AssertExVar.getRawRoot();
			// A combination whose -type is :pass is always allowed. Otherwise -higher? must be
			// truthy for combi against tableCombi, or the assertion fails with :can-not-beat.
			object isPass = ((clojure.lang.IFn)EqualsVar.getRawRoot()).invoke((object)PassKey, (object)((clojure.lang.IFn)CombinationTypeVar.getRawRoot()).invoke(combi));
			assertCanBeat.invoke((isPass is bool ? (bool)isPass : isPass != null) ? isPass : (object)((clojure.lang.IFn)CombinationHigherVar.getRawRoot()).invoke(combi, tableCombi), (object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{ReasonKey, CanNotBeatKey}));
		}
		// All checks have passed at this point. play-update receives the normalised state and move
		// plus turnFirstPlay, so it does not need to work out the first-play flag again.
		return ((clojure.lang.IFn)PlayUpdateVar.getRawRoot()).invoke(state, move, turnFirstPlay);
	}

	/// <summary>
	/// Only the two-argument form (state, move) is supported.
	/// </summary>
	public override bool HasArity(int arity)
	{
		if (arity != 2) {
			return false;
		}
		return true;
	}
}
namespace nornerio {
	/// <summary>
	/// Registers PlayMoveHandler under the :play dispatch value of the advance multimethod. The
	/// advance var must already hold a MultiFn, or the cast throws.
	/// </summary>
	public static class gd_expr_79 {
		public static void eval()
		{
			((clojure.lang.MultiFn)(object)clojure.lang.RT.var("nornerio.gd", "advance").getRawRoot()).addMethod((object)clojure.lang.Keyword.intern((string)null, "play"), (clojure.lang.IFn)new PlayMoveHandler());
		}
	}
}
/// <summary>
/// Handles :declare-add-base-score by recording the move in the state's extension data, computing
/// the next allowed acts and appending the move to :on-turn.
/// </summary>
public class DeclareAddBaseScoreHandler : clojure.lang.AFunction {
	internal static clojure.lang.Keyword OnTurnKey;
	internal static clojure.lang.Keyword DeclareAddBaseScoreMovesKey;
	internal static clojure.lang.Keyword NextActsKey;
	internal static clojure.lang.Keyword ExtensionKey;
	internal static clojure.lang.Var MergeVar;
	internal static clojure.lang.Var NextActsAfterDeclareAddBaseScoreVar;
	internal static clojure.lang.Var SeqVar;
	internal static clojure.lang.Var IsSeqVar;
	internal static clojure.lang.Var ConjVar;
	internal static clojure.lang.Var VerifyActVar;
	internal static clojure.lang.Var UpdateInVar;
	/// <summary>
	/// Resolves the keywords and vars used by invoke, once per type.
	/// </summary>
	static DeclareAddBaseScoreHandler() {
		OnTurnKey = clojure.lang.Keyword.intern((string)null, "on-turn");
		DeclareAddBaseScoreMovesKey = clojure.lang.Keyword.intern((string)null, "declare-add-base-score-moves");
		NextActsKey = clojure.lang.Keyword.intern((string)null, "next-acts");
		ExtensionKey = clojure.lang.Keyword.intern((string)null, "extension");
		MergeVar = clojure.lang.RT.var("clojure.core", "merge");
		NextActsAfterDeclareAddBaseScoreVar = clojure.lang.RT.var("nornerio.gd", "next-acts-after-declare-add-base-score");
		SeqVar = clojure.lang.RT.var("clojure.core", "seq");
		IsSeqVar = clojure.lang.RT.var("clojure.core", "seq?");
		ConjVar = clojure.lang.RT.var("clojure.core", "conj");
		VerifyActVar = clojure.lang.RT.var("nornerio.gd", "verify-act");
		UpdateInVar = clojure.lang.RT.var("clojure.core", "update-in");
	}
	public DeclareAddBaseScoreHandler() {
	}

	/// <summary>
	/// The move is used exactly as passed in. Only the state goes through the seq-to-map
	/// normalisation.
	/// </summary>
	public override object invoke(object stateArg, object move)
	{
		object stateValue = stateArg;
		object stateIsSeq = ((clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(stateValue);
		object stateMap = (stateIsSeq is bool ? (bool)stateIsSeq : stateIsSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)(object)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((object)(clojure.lang.ISeq)stateValue)) : stateValue;
		object state = stateMap;
		object onTurn = clojure.lang.RT.get(stateMap, (object)OnTurnKey);
		((clojure.lang.IFn)VerifyActVar.getRawRoot()).invoke(state, move);
		// update-in conj appends the move under [:extension :declare-add-base-score-moves],
		// creating the nested entries when they are missing. The result is merged with :next-acts
		// and :on-turn. merge lets the right-hand values win, so these two keys replace the old
		// ones. next-acts-after-declare-add-base-score sees the state from before the update-in,
		// not the updated one.
		return ((clojure.lang.IFn)MergeVar.getRawRoot()).invoke((object)((clojure.lang.IFn)UpdateInVar.getRawRoot()).invoke(state, (object)(clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]{ExtensionKey, DeclareAddBaseScoreMovesKey}), ConjVar.getRawRoot(), move), (object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{NextActsKey, ((clojure.lang.IFn)NextActsAfterDeclareAddBaseScoreVar.getRawRoot()).invoke(state, move), OnTurnKey, ((clojure.lang.IFn)ConjVar.getRawRoot()).invoke(onTurn, move)}));
	}

	public override bool HasArity(int arity)
	{
		if (arity != 2) {
			return false;
		}
		return true;
	}
}
namespace nornerio {
	public static class gd_expr_80 {
		public static void eval()
		{
			((clojure.lang.MultiFn)(object)clojure.lang.RT.var("nornerio.gd", "advance").getRawRoot()).addMethod((object)clojure.lang.Keyword.intern((string)null, "declare-add-base-score"), (clojure.lang.IFn)new DeclareAddBaseScoreHandler());
		}
	}
}
/// <summary>
/// Handles :declare-take-over by handing the next act to the seat named in the move's :turn-pos and
/// recording the move in :on-turn.
/// </summary>
public class DeclareTakeOverHandler : clojure.lang.AFunction {
	internal static clojure.lang.Keyword OnTurnKey;
	internal static clojure.lang.Keyword NextActsKey;
	internal static clojure.lang.Keyword PlayKey;
	internal static clojure.lang.Keyword TurnPosKey;
	internal static clojure.lang.Var MergeVar;
	internal static clojure.lang.Var SeqVar;
	internal static clojure.lang.Var IsSeqVar;
	internal static clojure.lang.Var ConjVar;
	internal static clojure.lang.Var VerifyActVar;
	static DeclareTakeOverHandler() {
		OnTurnKey = clojure.lang.Keyword.intern((string)null, "on-turn");
		NextActsKey = clojure.lang.Keyword.intern((string)null, "next-acts");
		PlayKey = clojure.lang.Keyword.intern((string)null, "play");
		TurnPosKey = clojure.lang.Keyword.intern((string)null, "turn-pos");
		MergeVar = clojure.lang.RT.var("clojure.core", "merge");
		SeqVar = clojure.lang.RT.var("clojure.core", "seq");
		IsSeqVar = clojure.lang.RT.var("clojure.core", "seq?");
		ConjVar = clojure.lang.RT.var("clojure.core", "conj");
		VerifyActVar = clojure.lang.RT.var("nornerio.gd", "verify-act");
	}
	public DeclareTakeOverHandler() {
	}

	/// <summary>
	/// Both arguments are normalised here, because :turn-pos has to be read from the move.
	/// </summary>
	public override object invoke(object stateArg, object moveArg)
	{
		object stateValue = stateArg;
		object stateIsSeq = ((clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(stateValue);
		object stateMap = (stateIsSeq is bool ? (bool)stateIsSeq : stateIsSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)(object)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((object)(clojure.lang.ISeq)stateValue)) : stateValue;
		object state = stateMap;
		object onTurn = clojure.lang.RT.get(stateMap, (object)OnTurnKey);
		object moveValue = moveArg;
		object moveIsSeq = ((clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(moveValue);
		object moveMap = (moveIsSeq is bool ? (bool)moveIsSeq : moveIsSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)(object)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((object)(clojure.lang.ISeq)moveValue)) : moveValue;
		object move = moveMap;
		// The position that is allowed to act next. A missing :turn-pos becomes a nil key in
		// :next-acts.
		object turnPos = clojure.lang.RT.get(moveMap, (object)TurnPosKey);
		((clojure.lang.IFn)VerifyActVar.getRawRoot()).invoke(state, move);
		// :next-acts becomes a single-entry map from turnPos to [:play]. For example, turn-pos 2
		// gives {2 [:play]}, so that seat may only play next. Any earlier :next-acts content is
		// replaced, not added to.
		return ((clojure.lang.IFn)MergeVar.getRawRoot()).invoke(state, (object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{NextActsKey, (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{turnPos, (clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]{PlayKey})}), OnTurnKey, ((clojure.lang.IFn)ConjVar.getRawRoot()).invoke(onTurn, move)}));
	}

	public override bool HasArity(int arity)
	{
		if (arity != 2) {
			return false;
		}
		return true;
	}
}
namespace nornerio {
	public static class gd_expr_81 {
		public static void eval()
		{
			((clojure.lang.MultiFn)(object)clojure.lang.RT.var("nornerio.gd", "advance").getRawRoot()).addMethod((object)clojure.lang.Keyword.intern((string)null, "declare-take-over"), (clojure.lang.IFn)new DeclareTakeOverHandler());
		}
	}
}
/// <summary>
/// Handles :hint-cards-count. After verify-act, it replaces :next-acts with what
/// next-acts-after-hint-cards-count returns and appends the move to :on-turn.
/// </summary>
public class HintCardsCountHandler : clojure.lang.AFunction {
	internal static clojure.lang.Keyword OnTurnKey;
	internal static clojure.lang.Keyword NextActsKey;
	internal static clojure.lang.Var MergeVar;
	internal static clojure.lang.Var NextActsAfterHintCardsCountVar;
	internal static clojure.lang.Var SeqVar;
	internal static clojure.lang.Var IsSeqVar;
	internal static clojure.lang.Var ConjVar;
	internal static clojure.lang.Var VerifyActVar;
	static HintCardsCountHandler() {
		OnTurnKey = clojure.lang.Keyword.intern((string)null, "on-turn");
		NextActsKey = clojure.lang.Keyword.intern((string)null, "next-acts");
		MergeVar = clojure.lang.RT.var("clojure.core", "merge");
		NextActsAfterHintCardsCountVar = clojure.lang.RT.var("nornerio.gd", "next-acts-after-hint-cards-count");
		SeqVar = clojure.lang.RT.var("clojure.core", "seq");
		IsSeqVar = clojure.lang.RT.var("clojure.core", "seq?");
		ConjVar = clojure.lang.RT.var("clojure.core", "conj");
		VerifyActVar = clojure.lang.RT.var("nornerio.gd", "verify-act");
	}
	public HintCardsCountHandler() {
	}

	/// <summary>
	/// The move is passed through as given. Only the state is normalised.
	/// </summary>
	public override object invoke(object stateArg, object move)
	{
		object stateValue = stateArg;
		object stateIsSeq = ((clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(stateValue);
		object stateMap = (stateIsSeq is bool ? (bool)stateIsSeq : stateIsSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)(object)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((object)(clojure.lang.ISeq)stateValue)) : stateValue;
		object state = stateMap;
		object onTurn = clojure.lang.RT.get(stateMap, (object)OnTurnKey);
		((clojure.lang.IFn)VerifyActVar.getRawRoot()).invoke(state, move);
		// Both new values are computed from the state as it was before the merge.
		return ((clojure.lang.IFn)MergeVar.getRawRoot()).invoke(state, (object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{NextActsKey, ((clojure.lang.IFn)NextActsAfterHintCardsCountVar.getRawRoot()).invoke(state, move), OnTurnKey, ((clojure.lang.IFn)ConjVar.getRawRoot()).invoke(onTurn, move)}));
	}

	public override bool HasArity(int arity)
	{
		if (arity != 2) {
			return false;
		}
		return true;
	}
}
namespace nornerio {
	public static class gd_expr_82 {
		public static void eval()
		{
			((clojure.lang.MultiFn)(object)clojure.lang.RT.var("nornerio.gd", "advance").getRawRoot()).addMethod((object)clojure.lang.Keyword.intern((string)null, "hint-cards-count"), (clojure.lang.IFn)new HintCardsCountHandler());
		}
	}
}
/// <summary>
/// Predicate over earlier moves in the turn. It matches a move that is a hint-finish-order aimed at
/// the same :target-pos as the move being checked.
/// </summary>
public class HintOrderTargetPredicate : clojure.lang.AFunction {
	internal static clojure.lang.Keyword TargetPosKey;
	internal static clojure.lang.Keyword HintFinishOrderKey;
	internal static clojure.lang.Keyword ActKey;
	internal static clojure.lang.Var EqualsVar;
	/// <summary>
	/// Must be set before invoke. It is compared with each earlier move's :target-pos using =
	/// (value equality).
	/// </summary>
	internal object targetPos;
	static HintOrderTargetPredicate() {
		TargetPosKey = clojure.lang.Keyword.intern((string)null, "target-pos");
		HintFinishOrderKey = clojure.lang.Keyword.intern((string)null, "hint-finish-order");
		ActKey = clojure.lang.Keyword.intern((string)null, "act");
		EqualsVar = clojure.lang.RT.var("clojure.core", "=");
	}
	public HintOrderTargetPredicate() {
	}

	/// <summary>
	/// Checks :act first. For a different act the result is that false, and :target-pos is not
	/// compared.
	/// </summary>
	public override object invoke(object pastMove)
	{
		object isHintFinishOrder = ((clojure.lang.IFn)EqualsVar.getRawRoot()).invoke((object)HintFinishOrderKey, (object)((clojure.lang.IFn)(object)ActKey).invoke(pastMove));
		// For a hint-finish-order move, the result is whether its :target-pos equals targetPos.
		// For example, a past move with target-pos 3 matches only when the new move also targets
		// 3.
		return (isHintFinishOrder is bool ? (bool)isHintFinishOrder : isHintFinishOrder != null) ? (object)((clojure.lang.IFn)EqualsVar.getRawRoot()).invoke(targetPos, (object)((clojure.lang.IFn)(object)TargetPosKey).invoke(pastMove)) : isHintFinishOrder;
	}

	public override bool HasArity(int arity)
	{
		if (arity != 1) {
			return false;
		}
		return true;
	}
}
/// <summary>
/// Implements verify-not-repeat-hint-finish-order. It fails with reason :repeat-act when the turn's
/// :on-turn moves already contain a hint-finish-order for the same target position. Two such moves
/// can share :act and :pos, so verify-act alone cannot tell them apart.
/// </summary>
public class VerifyNotRepeatHintFinishOrderFunction : clojure.lang.AFunction {
	internal static clojure.lang.Keyword RepeatActKey;
	internal static clojure.lang.Keyword OnTurnKey;
	internal static clojure.lang.Keyword TargetPosKey;
	internal static clojure.lang.Keyword HintFinishOrderKey;
	internal static clojure.lang.Keyword ActKey;
	internal static clojure.lang.Keyword ReasonKey;
	internal static clojure.lang.Var NotVar;
	internal static clojure.lang.Var SomeVar;
	internal static clojure.lang.Var AssertExVar;
	internal static clojure.lang.Var SeqVar;
	internal static clojure.lang.Var EqualsVar;
	internal static clojure.lang.Var IsSeqVar;
	static VerifyNotRepeatHintFinishOrderFunction() {
		RepeatActKey = clojure.lang.Keyword.intern((string)null, "repeat-act");
		OnTurnKey = clojure.lang.Keyword.intern((string)null, "on-turn");
		TargetPosKey = clojure.lang.Keyword.intern((string)null, "target-pos");
		HintFinishOrderKey = clojure.lang.Keyword.intern((string)null, "hint-finish-order");
		ActKey = clojure.lang.Keyword.intern((string)null, "act");
		ReasonKey = clojure.lang.Keyword.intern((string)null, "reason");
		NotVar = clojure.lang.RT.var("clojure.core", "not");
		SomeVar = clojure.lang.RT.var("clojure.core", "some");
		AssertExVar = clojure.lang.RT.var("nornerio.gd", "assert-ex");
		SeqVar = clojure.lang.RT.var("clojure.core", "seq");
		EqualsVar = clojure.lang.RT.var("clojure.core", "=");
		IsSeqVar = clojure.lang.RT.var("clojure.core", "seq?");
	}
	public VerifyNotRepeatHintFinishOrderFunction() {
	}

	/// <summary>
	/// Both arguments are normalised so that :on-turn and :target-pos can be read as map keys.
	/// </summary>
	public override object invoke(object stateArg, object moveArg)
	{
		object stateValue = stateArg;
		object stateIsSeq = ((clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(stateValue);
		object stateMap = (stateIsSeq is bool ? (bool)stateIsSeq : stateIsSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)(object)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((object)(clojure.lang.ISeq)stateValue)) : stateValue;
		object state = stateMap;
		object onTurn = clojure.lang.RT.get(stateMap, (object)OnTurnKey);
		object moveValue = moveArg;
		object moveIsSeq = ((clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(moveValue);
		object moveMap = (moveIsSeq is bool ? (bool)moveIsSeq : moveIsSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)(object)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((object)(clojure.lang.ISeq)moveValue)) : moveValue;
		object move = moveMap;
		object targetPos = clojure.lang.RT.get(moveMap, (object)TargetPosKey);
		clojure.lang.IFn some = (clojure.lang.IFn)SomeVar.getRawRoot();
		HintOrderTargetPredicate predicate = new HintOrderTargetPredicate();
		predicate.targetPos = targetPos;
		// some returns the first truthy predicate result, or nil when nothing matches. It also
		// returns nil when :on-turn is nil or empty, so the first hint in a turn always passes.
		object repeated = some.invoke((object)predicate, onTurn);
		clojure.lang.IFn assertEx = (clojure.lang.IFn)AssertExVar.getRawRoot();
		// assert-ex gets true only when no match was found. Its result is returned as is. The
		// failure data names the act and the repeated target-pos alongside the :repeat-act reason.
		return assertEx.invoke(!(repeated is bool ? (bool)repeated : repeated != null) ? (object)Magic.Constants.True : (object)Magic.Constants.False, (object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{ReasonKey, RepeatActKey, ActKey, HintFinishOrderKey, TargetPosKey, targetPos}));
	}

	public override bool HasArity(int arity)
	{
		if (arity != 2) {
			return false;
		}
		return true;
	}
}
namespace nornerio {
	public static class gd_expr_83 {
		public static void eval()
		{
			// Resolves the verify-not-repeat-hint-finish-order var, creating it in nornerio.gd if
			// it is not there yet.
			clojure.lang.Var verifyVar = clojure.lang.RT.var("nornerio.gd", "verify-not-repeat-hint-finish-order");
			// Binding the root here is what HintFinishOrderHandler later reads through getRawRoot.
			// This eval therefore has to run before any hint-finish-order move is advanced.
			verifyVar.bindRoot((object)new VerifyNotRepeatHintFinishOrderFunction());
			// Attaches var metadata: arglists showing the destructured on-turn and target-pos
			// keys, a doc string, and source position entries.
			verifyVar.setMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "arglists"), clojure.lang.PersistentList.create((IList)(object)new object[]{(clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]{(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "keys"), (clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]{clojure.lang.Symbol.intern((string)null, "on-turn")}), clojure.lang.Keyword.intern((string)null, "as"), clojure.lang.Symbol.intern((string)null, "_state")}), (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "keys"), (clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]{clojure.lang.Symbol.intern((string)null, "target-pos")}), clojure.lang.Keyword.intern((string)null, "as"), clojure.lang.Symbol.intern((string)null, "_move")})})}), clojure.lang.Keyword.intern((string)null, "doc"), ("检查不是重复的报游次move操作。\n  在牌局非双下情况下，会有连续两个move去对三游、末游报游次，动作:act都是:hint-finish-order，位置:pos都是管理员位置\n  只检验 :act 和 :pos 的 verify-act 函数不能确保这个move的有效性，需要再对游次的目标位置进行检查"), clojure.lang.Keyword.intern((string)null, "source-span"), (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "start-line"), (object)1056, clojure.lang.Keyword.intern((string)null, "start-column"), (object)2, clojure.lang.Keyword.intern((string)null, "end-line"), (object)1063, clojure.lang.Keyword.intern((string)null, "end-column"), (object)107}), clojure.lang.Keyword.intern((string)null, "column"), (object)2, clojure.lang.Keyword.intern((string)null, "line"), (object)1056, clojure.lang.Keyword.intern((string)null, "file"), ("/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd.cljc")}));
		}
	}
}
/// <summary>
/// Handles :hint-finish-order. It runs both verify-act and the repeat check before replacing
/// :next-acts and appending the move to :on-turn.
/// </summary>
public class HintFinishOrderHandler : clojure.lang.AFunction {
	internal static clojure.lang.Keyword OnTurnKey;
	internal static clojure.lang.Keyword NextActsKey;
	internal static clojure.lang.Var NextActsAfterHintFinishOrderVar;
	internal static clojure.lang.Var MergeVar;
	internal static clojure.lang.Var VerifyNotRepeatHintFinishOrderVar;
	internal static clojure.lang.Var SeqVar;
	internal static clojure.lang.Var IsSeqVar;
	internal static clojure.lang.Var ConjVar;
	internal static clojure.lang.Var VerifyActVar;
	static HintFinishOrderHandler() {
		OnTurnKey = clojure.lang.Keyword.intern((string)null, "on-turn");
		NextActsKey = clojure.lang.Keyword.intern((string)null, "next-acts");
		NextActsAfterHintFinishOrderVar = clojure.lang.RT.var("nornerio.gd", "next-acts-after-hint-finish-order");
		MergeVar = clojure.lang.RT.var("clojure.core", "merge");
		VerifyNotRepeatHintFinishOrderVar = clojure.lang.RT.var("nornerio.gd", "verify-not-repeat-hint-finish-order");
		SeqVar = clojure.lang.RT.var("clojure.core", "seq");
		IsSeqVar = clojure.lang.RT.var("clojure.core", "seq?");
		ConjVar = clojure.lang.RT.var("clojure.core", "conj");
		VerifyActVar = clojure.lang.RT.var("nornerio.gd", "verify-act");
	}
	public HintFinishOrderHandler() {
	}

	public override object invoke(object stateArg, object move)
	{
		object stateValue = stateArg;
		object stateIsSeq = ((clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(stateValue);
		object stateMap = (stateIsSeq is bool ? (bool)stateIsSeq : stateIsSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)(object)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((object)(clojure.lang.ISeq)stateValue)) : stateValue;
		object state = stateMap;
		// The move itself is not normalised here. The repeat check normalises it on its own.
		object onTurn = clojure.lang.RT.get(stateMap, (object)OnTurnKey);
		((clojure.lang.IFn)VerifyActVar.getRawRoot()).invoke(state, move);
		((clojure.lang.IFn)VerifyNotRepeatHintFinishOrderVar.getRawRoot()).invoke(state, move);
		// Reached only when both checks return without throwing. Both new values come from the
		// state as it was before this move.
		return ((clojure.lang.IFn)MergeVar.getRawRoot()).invoke(state, (object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{NextActsKey, ((clojure.lang.IFn)NextActsAfterHintFinishOrderVar.getRawRoot()).invoke(state, move), OnTurnKey, ((clojure.lang.IFn)ConjVar.getRawRoot()).invoke(onTurn, move)}));
	}

	public override bool HasArity(int arity)
	{
		if (arity != 2) {
			return false;
		}
		return true;
	}
}
namespace nornerio {
	/// <summary>
	/// Registers HintFinishOrderHandler under :hint-finish-order on the advance multimethod.
	/// </summary>
	public static class gd_expr_84 {
		public static void eval()
		{
			((clojure.lang.MultiFn)(object)clojure.lang.RT.var("nornerio.gd", "advance").getRawRoot()).addMethod((object)clojure.lang.Keyword.intern((string)null, "hint-finish-order"), (clojure.lang.IFn)new HintFinishOrderHandler());
		}
	}
}
