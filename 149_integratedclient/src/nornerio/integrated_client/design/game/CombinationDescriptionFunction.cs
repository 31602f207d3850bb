/// <summary>
/// Describes played card combinations for audio. SingleCardMatchFunction tests whether a card is
/// trump against a main suit. TrumpCardPredicate fixes a trump suit around the eqw-trump-card? var
/// so the check can be passed to every?. CombinationDescriptionFunction reads the trump suit and
/// the current turn's moves from a context, then picks a description by combination type, using
/// eqw-trump-card? and eqw-suit-&gt;audio-tag for singles and throws. game_audio_expr_18 binds
/// audio-out-cards to an audio hyperlink map and sets its metadata.
/// </summary>
public class SingleCardMatchFunction : clojure.lang.AFunction
{

	internal static clojure.lang.Keyword SuitKey;
	internal static clojure.lang.Keyword NumKey;
	internal static clojure.lang.Keyword RKey;
	internal static clojure.lang.Keyword SevenKey;
	internal static clojure.lang.Keyword BKey;
	internal static clojure.lang.Keyword TwoKey;
	internal static clojure.lang.Var SeqVar;
	internal static clojure.lang.Var EqualsVar;
	internal static clojure.lang.Var SeqPredVar;

	static SingleCardMatchFunction()
	{
		SuitKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "suit")));
		NumKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "num")));
		// Rank keywords are compared against :num; the names are the literal rank values, so :7 is
		// the keyword for sevens.
		RKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "r")));
		SevenKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "7")));
		BKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "b")));
		TwoKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "2")));
		SeqVar = clojure.lang.RT.var("clojure.core", "seq");
		EqualsVar = clojure.lang.RT.var("clojure.core", "=");
		SeqPredVar = clojure.lang.RT.var("clojure.core", "seq?");
	}

	public SingleCardMatchFunction()
	{
	}

	/// <summary>
	/// The jokers (:r, :b), the 7s and the 2s are always trump; any other card is trump when its
	/// suit is the main suit.
	/// </summary>
	public override object invoke(object card, object mainSuit)
	{
		// A card given as a seq of alternating keys and values becomes a hash map; a map is used
		// as is.
		object cardIsSeq = ((clojure.lang.IFn)(SeqPredVar.getRawRoot())).invoke(card);
		object cardMap = (cardIsSeq is bool ? (bool)cardIsSeq : cardIsSeq != null) ?
 clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)(SeqVar.getRawRoot())).invoke(card)) :
 card;
		object suit = clojure.lang.RT.get(cardMap, SuitKey);
		object num = clojure.lang.RT.get(cardMap, NumKey);
		// = is fetched once and reused for all five comparisons.
		clojure.lang.IFn eq = (clojure.lang.IFn)(EqualsVar.getRawRoot());
		// The checks run in order and return the first truthy result, the true from =. For
		// example, {:suit :hearts :num :7} with main suit :spades stops at the :7 test and returns
		// true without looking at the suit.
		object test = eq.invoke(RKey, num);
		if (test is bool ? (bool)test : test != null)
		{
			return test;
		}
		test = eq.invoke(BKey, num);
		if (test is bool ? (bool)test : test != null)
		{
			return test;
		}
		test = eq.invoke(SevenKey, num);
		if (test is bool ? (bool)test : test != null)
		{
			return test;
		}
		test = eq.invoke(TwoKey, num);
		if (test is bool ? (bool)test : test != null)
		{
			return test;
		}
		// This is reached only for other ranks. A card without :suit and a null main suit compare
		// equal here, since (= nil nil) is true.
		return eq.invoke(mainSuit, suit);
	}

	public override bool HasArity(int n)
	{
		if (n != 2) 
		{
			return false;
		}
		return true;
	}

}

/// <summary>
/// One-argument card predicate that fixes the trump suit, so it can be handed to every?.
/// </summary>
public class TrumpCardPredicate : clojure.lang.AFunction
{

	internal static clojure.lang.Var EqwTrumpCardPredVar;
	/// <summary>
	/// Must be set after construction and before invoke; if left unset it stays null and is passed
	/// on as a null main suit.
	/// </summary>
	internal object TrumpSuit;

	static TrumpCardPredicate()
	{
		EqwTrumpCardPredVar = clojure.lang.RT.var("nornerio.integrated-client.design.game.game-audio", "eqw-trump-card?");
	}

	public TrumpCardPredicate()
	{
	}

	public override object invoke(object card)
	{
		// The current root of eqw-trump-card? is read on every call, so rebinding that var changes
		// this predicate too.
		return ((((clojure.lang.IFn)(EqwTrumpCardPredVar.getRawRoot()))).invoke(card, TrumpSuit));
	}

	public override bool HasArity(int n)
	{
		if (n != 1) 
		{
			return false;
		}
		return true;
	}

}

/// <summary>
/// Takes the cards, the combination, the context and the state. The context supplies functions that
/// are applied to the state.
/// </summary>
public class CombinationDescriptionFunction : clojure.lang.AFunction
{

	internal static clojure.lang.Keyword SuitKey;
	internal static clojure.lang.Keyword SingleKey;
	internal static clojure.lang.Keyword MovesKey;
	internal static clojure.lang.Keyword MainSuitKey;
	internal static clojure.lang.Keyword FSubGameSummaryKey;
	internal static clojure.lang.Keyword FOnTurnMovesKey;
	internal static clojure.lang.Keyword CombiTypeKey;
	internal static clojure.lang.Keyword ThrowKey;
	internal static clojure.lang.Keyword TractorKey;
	internal static clojure.lang.Keyword PairFlushKey;
	internal static clojure.lang.Var FirstVar;
	internal static clojure.lang.Var EqwSuitAudioTagVar;
	internal static clojure.lang.Var EqwTrumpCardPredVar;
	internal static clojure.lang.Var SeqVar;
	internal static clojure.lang.Var CountVar;
	internal static clojure.lang.Var EveryPredVar;
	internal static clojure.lang.Var EqualsVar;
	internal static clojure.lang.Var SeqPredVar;

	static CombinationDescriptionFunction()
	{
		SuitKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "suit")));
		SingleKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "single")));
		MovesKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "moves")));
		MainSuitKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "main-suit")));
		FSubGameSummaryKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern("design", "f-sub-game-summary")));
		FOnTurnMovesKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern("design", "f-on-turn-moves")));
		CombiTypeKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "combi-type")));
		ThrowKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "throw")));
		TractorKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "tractor")));
		PairFlushKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "pair-flush")));
		FirstVar = clojure.lang.RT.var("clojure.core", "first");
		EqwSuitAudioTagVar = clojure.lang.RT.var("nornerio.integrated-client.design.game.game-audio", "eqw-suit->audio-tag");
		EqwTrumpCardPredVar = clojure.lang.RT.var("nornerio.integrated-client.design.game.game-audio", "eqw-trump-card?");
		SeqVar = clojure.lang.RT.var("clojure.core", "seq");
		CountVar = clojure.lang.RT.var("clojure.core", "count");
		EveryPredVar = clojure.lang.RT.var("clojure.core", "every?");
		EqualsVar = clojure.lang.RT.var("clojure.core", "=");
		SeqPredVar = clojure.lang.RT.var("clojure.core", "seq?");
	}

	public CombinationDescriptionFunction()
	{
	}

	public override object invoke(object cards, object combination, object ctx, object state)
	{
		// Both combination and ctx accept either a map or a seq of alternating keys and values,
		// converted the same way.
		object combinationIsSeq = ((clojure.lang.IFn)(SeqPredVar.getRawRoot())).invoke(combination);
		object combinationMap = (combinationIsSeq is bool ? (bool)combinationIsSeq : combinationIsSeq != null) ?
 clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)(SeqVar.getRawRoot())).invoke(combination)) :
 combination;
		object combiType = clojure.lang.RT.get(combinationMap, CombiTypeKey);
		object ctxIsSeq = ((clojure.lang.IFn)(SeqPredVar.getRawRoot())).invoke(ctx);
		object ctxMap = (ctxIsSeq is bool ? (bool)ctxIsSeq : ctxIsSeq != null) ?
 clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)(SeqVar.getRawRoot())).invoke(ctx)) :
 ctx;
		object subGameSummary = clojure.lang.RT.get(ctxMap, FSubGameSummaryKey);
		object onTurnMoves = clojure.lang.RT.get(ctxMap, FOnTurnMovesKey);
		// The trump suit is :main-suit of the sub-game summary computed from state.
		object trumpSuit = ((clojure.lang.IFn)MainSuitKey).invoke(((clojure.lang.IFn)subGameSummary).invoke(state));
		// Leading means exactly one move in the current turn. A :moves list of one gives true; an
		// empty list or two moves give false.
		bool isLeading = 1L == clojure.lang.RT.count(((clojure.lang.IFn)MovesKey).invoke(((clojure.lang.IFn)onTurnMoves).invoke(state)));
		object description = null;

		// Types are compared by reference, which holds because keywords are interned. Any other
		// type leaves the description null.
		if (combiType == (object)SingleKey)
		{
			// A single that is not leading gets no description.
			if (isLeading)
			{
				object firstCard = ((clojure.lang.IFn)(FirstVar.getRawRoot())).invoke(cards);
				object isTrump = ((clojure.lang.IFn)(EqwTrumpCardPredVar.getRawRoot())).invoke(firstCard, trumpSuit);
				// A leading trump single gets a fixed string. Any other leading single gets the
				// audio tag of its suit, taken from the first card only.
				description = (isTrump is bool ? (bool)isTrump : isTrump != null) ?
 (object)"吊主" :
 ((clojure.lang.IFn)(EqwSuitAudioTagVar.getRawRoot())).invoke(((clojure.lang.IFn)SuitKey).invoke(firstCard));
			}
		}
		else if (combiType == (object)ThrowKey)
		{
			// A throw is described only when it leads and every card is trump; otherwise the
			// description stays null.
			bool allTrump = isLeading;
			if (allTrump)
			{
				// A fresh predicate is built per call and carries this call's trump suit.
				TrumpCardPredicate isTrumpCard = new TrumpCardPredicate();
				isTrumpCard.TrumpSuit = trumpSuit;
				// every? over empty cards is true, so an empty leading throw is still described.
				object every = ((clojure.lang.IFn)(EveryPredVar.getRawRoot())).invoke(isTrumpCard, cards);
				allTrump = every is bool ? (bool)every : every != null;
			}
			if (allTrump)
			{
				description = "甩";
			}
		}
		else if (combiType == (object)TractorKey)
		{
			// Tractors and pair flushes get fixed strings whether leading or not.
			description = "拖拉机";
		}
		else if (combiType == (object)PairFlushKey)
		{
			description = "对";
		}

		return description;
	}

	public override bool HasArity(int n)
	{
		if (n != 4) 
		{
			return false;
		}
		return true;
	}

}
namespace nornerio.integrated_client.design.game
{
	/// <summary>
	/// The body is empty, so calling it has no effect.
	/// </summary>
	public static class game_audio_expr_17
	{
			
		public static void Define()
		{
		}

	}

	public static class game_audio_expr_18
	{
			
		/// <summary>
		/// The var is bound first and its metadata is set afterwards; both calls look up the same
		/// var by name.
		/// </summary>
		public static void Define()
		{
			 // The root value is a map holding :hyperlink/type :hyperlink.type/audio and :audio-id
			 // :audio-id/audio-out-cards.
			 clojure.lang.RT.var("nornerio.integrated-client.design.game.game-audio", "audio-out-cards").bindRoot( ((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(((clojure.lang.Keyword)(clojure.lang.Keyword.intern("hyperlink", "type"))), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern("hyperlink.type", "audio"))), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "audio-id"))), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern("audio-id", "audio-out-cards")))))) );
			 // setMeta replaces the var's metadata with a doc string and a source position.
			 clojure.lang.RT.var("nornerio.integrated-client.design.game.game-audio", "audio-out-cards").setMeta( ((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "doc"))), ((string)"打牌音效（多牌）"), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "source-span"))), ((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "start-line"))), ((int?)(195L)), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "start-column"))), ((int?)(2L)), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "end-line"))), ((int?)(197L)), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "end-column"))), ((int?)(79L))))), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "column"))), ((int?)(2L)), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "line"))), ((int?)(195L)), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "file"))), ((string)"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_audio.clj")))) );
		}

	}

}
