/// <summary>
/// Takes two arguments and reads card fields such as suit and num along with the combination type,
/// and it draws its names from simple-audio-name and num-&gt;audio-name. Both tables are resolved
/// by var, so they must be bound before the first call, not before this class loads.
/// </summary>
public class CardComboFunction : clojure.lang.AFunction
{

	/// <summary>
	/// These keywords are interned once in the static constructor and compared with = against the
	/// combi type, suit and num read from the arguments.
	/// </summary>
	internal static clojure.lang.Keyword SuitKey;
	internal static clojure.lang.Keyword NumKey;
	internal static clojure.lang.Keyword RKey;
	internal static clojure.lang.Keyword SingleKey;
	internal static clojure.lang.Keyword ElseKey;
	internal static clojure.lang.Keyword PairKey;
	internal static clojure.lang.Keyword CardsCountKey;
	internal static clojure.lang.Keyword JKey;
	internal static clojure.lang.Keyword CombiTypeKey;
	internal static clojure.lang.Keyword BKey;
	internal static clojure.lang.Keyword ConnectedPairsKey;
	/// <summary>
	/// Vars are resolved by name in the static constructor, but their roots are read at every call,
	/// so rebinding any of them takes effect on the next invoke.
	/// </summary>
	internal static clojure.lang.Var FirstVar;
	internal static clojure.lang.Var ContainsVar;
	internal static clojure.lang.Var StrVar;
	internal static clojure.lang.Var SimpleAudioNameVar;
	internal static clojure.lang.Var SeqVar;
	internal static clojure.lang.Var EqualsVar;
	internal static clojure.lang.Var SeqPredVar;
	internal static clojure.lang.Var NumAudioNameVar;

	static CardComboFunction()
	{
		SuitKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "suit")));
		NumKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "num")));
		RKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "r")));
		SingleKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "single")));
		ElseKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "else")));
		PairKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "pair")));
		CardsCountKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "cards-count")));
		JKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "j")));
		CombiTypeKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "combi-type")));
		BKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "b")));
		ConnectedPairsKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "connected-pairs")));
		FirstVar = clojure.lang.RT.var("clojure.core", "first");
		ContainsVar = clojure.lang.RT.var("clojure.core", "contains?");
		StrVar = clojure.lang.RT.var("clojure.core", "str");
		// RT.var creates the game-audio vars if they do not exist yet, so loading this class
		// before game_audio_expr_0 and _1 have run does not fail.
		SimpleAudioNameVar = clojure.lang.RT.var("nornerio.integrated-client.design.game.game-audio", "simple-audio-name");
		SeqVar = clojure.lang.RT.var("clojure.core", "seq");
		EqualsVar = clojure.lang.RT.var("clojure.core", "=");
		SeqPredVar = clojure.lang.RT.var("clojure.core", "seq?");
		NumAudioNameVar = clojure.lang.RT.var("nornerio.integrated-client.design.game.game-audio", "num->audio-name");
	}

	public CardComboFunction()
	{
	}

	/// <summary>
	/// A single says its card ("大王"/"小王" for the jokers of suit :j), a pair says "对" and its card,
	/// connected pairs say "三连对" for three pairs and "连对" for more; any other combination says its
	/// simple-audio-name, and one with no name gives nil (no voice).
	/// </summary>
	public override object invoke(object cards, object combi)
	{
		// combi may come as a seq of keys and values, which is turned into a hash map, or as a map
		// that is used directly. :combi-type and :cards-count are then read from it.
		object combiIsSeq = ((clojure.lang.IFn)(SeqPredVar.getRawRoot())).invoke(combi);
		object combiMap = (combiIsSeq is bool ? (bool)combiIsSeq : combiIsSeq != null) ?
 clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)(SeqVar.getRawRoot())).invoke(combi)) :
 combi;
		object combiType = clojure.lang.RT.get(combiMap, CombiTypeKey);
		object cardsCount = clojure.lang.RT.get(combiMap, CardsCountKey);
		// Only the first card is examined. For an empty or nil cards, first gives nil, so suit and
		// num are nil and the card name ends up nil through the num->audio-name lookup.
		object card = ((clojure.lang.IFn)(FirstVar.getRawRoot())).invoke(cards);
		object cardIsSeq = ((clojure.lang.IFn)(SeqPredVar.getRawRoot())).invoke(card);
		object cardMap = (cardIsSeq is bool ? (bool)cardIsSeq : cardIsSeq != null) ?
 clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)(SeqVar.getRawRoot())).invoke(card)) :
 card;
		object suit = clojure.lang.RT.get(cardMap, SuitKey);
		object num = clojure.lang.RT.get(cardMap, NumKey);
		clojure.lang.IFn eq = (clojure.lang.IFn)(EqualsVar.getRawRoot());
		object cardName;
		if (clojure.lang.RT.booleanCast(eq.invoke(JKey, suit)))
		{
			// A joker whose num is neither :r nor :b gets a null name.
			cardName = clojure.lang.RT.booleanCast(eq.invoke(RKey, num)) ? "大王" : clojure.lang.RT.booleanCast(eq.invoke(BKey, num)) ? "小王" : null;
		}
		else
		{
			// Non-joker nums are looked up in num->audio-name: :t gives "10", and a num outside
			// its thirteen keys gives null.
			cardName = clojure.lang.RT.get(NumAudioNameVar.getRawRoot(), num);
		}
		// The single, pair and connected-pairs cases are tested before the simple-audio-name
		// table, so an entry for them in that table would never be reached.
		if (clojure.lang.RT.booleanCast(eq.invoke(SingleKey, combiType)))
		{
			return cardName;
		}
		if (clojure.lang.RT.booleanCast(eq.invoke(PairKey, combiType)))
		{
			// str skips nil, so a pair whose card name is null still returns "对" alone rather than
			// null.
			return ((clojure.lang.IFn)(StrVar.getRawRoot())).invoke("对", cardName);
		}
		if (clojure.lang.RT.booleanCast(eq.invoke(ConnectedPairsKey, combiType)))
		{
			// cards-count is compared with exactly 6. Six cards give the three-pair name, while 8,
			// 10 or a missing count all give the shorter name.
			return clojure.lang.RT.booleanCast(eq.invoke(6L, cardsCount)) ? "三连对" : "连对";
		}
		// contains? tests for the key, then get fetches its value. :bomb, for example, yields the
		// text mapped to :bomb, and any type not in the table falls through to null.
		object named = ((clojure.lang.IFn)(ContainsVar.getRawRoot())).invoke(SimpleAudioNameVar.getRawRoot(), combiType);
		if (named is bool ? (bool)named : named != null)
		{
			return clojure.lang.RT.get(SimpleAudioNameVar.getRawRoot(), combiType);
		}
		// :else
		return null;
	}

	/// <summary>
	/// Only the two-argument form is accepted.
	/// </summary>
	public override bool HasArity(int n)
	{
		// Only invoke(object, object) is overridden, so answering false for any other count
		// matches the only arity this fn supports.
		if (n != 2) 
		{
			return false;
		}
		return true;
	}

}
namespace nornerio.integrated_client.design.game
{
	public static class game_audio_expr_3
	{
			
		public static void Define()
		{
			 // Binds the current root of clojure.core/name itself, so (gender->audio-tag :male)
			 // gives "male". A later rebinding of name is not followed.
			 clojure.lang.RT.var("nornerio.integrated-client.design.game.game-audio", "gender->audio-tag").bindRoot(((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "name"))).getRawRoot());
			 // Metadata here records only the source position and file, with no doc or arglists.
			 clojure.lang.RT.var("nornerio.integrated-client.design.game.game-audio", "gender->audio-tag").setMeta( ((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "source-span"))), ((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "start-line"))), ((int?)(34L)), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "start-column"))), ((int?)(2L)), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "end-line"))), ((int?)(34L)), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "end-column"))), ((int?)(29L))))), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "column"))), ((int?)(2L)), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "line"))), ((int?)(34L)), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "file"))), ((string)"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_audio.clj")))) );
		}

	}

}
