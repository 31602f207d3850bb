using clojure.lang;

namespace norsavel.poker_utils
{
	/// <summary>
	/// (defrecord PokerCard [suit num deck-id id]): imports the record class and binds its two
	/// factories.
	/// </summary>
	static public class card_expr_0
	{
		public static void eval()
		{
			Compiler.CurrentNamespace.importClass(typeof(norsavel.poker_utils.card.PokerCard));
			Var positional = RT.var("norsavel.poker-utils.card", "->PokerCard");
			positional.bindRoot(new CreatePokerCardFunction());
			positional.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] {RT.vector(Symbol.intern(null, "suit"), Symbol.intern(null, "num"), Symbol.intern(null, "deck-id"), Symbol.intern(null, "id"))}), Keyword.intern(null, "doc"), "Positional factory function for class norsavel.poker_utils.card.PokerCard."));
			Var fromMap = RT.var("norsavel.poker-utils.card", "map->PokerCard");
			fromMap.bindRoot(new PokerCardFromMapFunction());
			fromMap.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] {RT.vector(Symbol.intern(null, "m"))}), Keyword.intern(null, "doc"), "Factory function for class norsavel.poker_utils.card.PokerCard, taking a map of keywords to field values."));
		}
	}
	/// <summary>
	/// (def all-suits [:c :d :h :s])
	/// </summary>
	static public class card_expr_1
	{
		public static void eval()
		{
			RT.var("norsavel.poker-utils.card", "all-suits").bindRoot(RT.vector(Keyword.intern(null, "c"), Keyword.intern(null, "d"), Keyword.intern(null, "h"), Keyword.intern(null, "s")));
		}
	}
	/// <summary>
	/// (def all-nums [:a :2 ... :9 :t :j :q :k])
	/// </summary>
	static public class card_expr_2
	{
		public static void eval()
		{
			RT.var("norsavel.poker-utils.card", "all-nums").bindRoot(RT.vector(Keyword.intern(null, "a"), Keyword.intern(null, "2"), Keyword.intern(null, "3"), Keyword.intern(null, "4"), Keyword.intern(null, "5"), Keyword.intern(null, "6"), Keyword.intern(null, "7"), Keyword.intern(null, "8"), Keyword.intern(null, "9"), Keyword.intern(null, "t"), Keyword.intern(null, "j"), Keyword.intern(null, "q"), Keyword.intern(null, "k")));
		}
	}
	/// <summary>
	/// (def suits-unicode {:s "♠" :h "♥" :c "♣" :d "♦"}): the suit symbol a card prints with.
	/// </summary>
	static public class card_expr_3
	{
		public static void eval()
		{
			RT.var("norsavel.poker-utils.card", "suits-unicode").bindRoot(RT.mapUniqueKeys(Keyword.intern(null, "s"), "♠", Keyword.intern(null, "h"), "♥", Keyword.intern(null, "c"), "♣", Keyword.intern(null, "d"), "♦"));
		}
	}
	/// <summary>
	/// (defn unknown-card [card]): the face-down copy, suit and num :x.
	/// </summary>
	static public class card_expr_4
	{
		public static void eval()
		{
			Var v = RT.var("norsavel.poker-utils.card", "unknown-card");
			v.bindRoot(new ToPokerCard());
			v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] {RT.vector(Symbol.intern(null, "card"))})));
		}
	}
	/// <summary>
	/// (defn unknown-card? [{:keys [suit num]}])
	/// </summary>
	static public class card_expr_5
	{
		public static void eval()
		{
			Var v = RT.var("norsavel.poker-utils.card", "unknown-card?");
			v.bindRoot(new IsSuitNumMatch());
			v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] {RT.vector(Symbol.intern(null, "card"))})));
		}
	}
	/// <summary>
	/// (defn str-hash [s]): the hash of s in upper-case hex.
	/// </summary>
	static public class card_expr_7
	{
		public static void eval()
		{
			Var v = RT.var("norsavel.poker-utils.card", "str-hash");
			v.bindRoot(new HashToStringFunction());
			v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] {RT.vector(Symbol.intern(null, "s"))})));
		}
	}
	/// <summary>
	/// (defn create-id [sd c uuid]): a card id from suit and num, deck id and uuid.
	/// </summary>
	static public class card_expr_8
	{
		public static void eval()
		{
			Var v = RT.var("norsavel.poker-utils.card", "create-id");
			v.bindRoot(new CardHashFunction());
			v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] {RT.vector(Symbol.intern(null, "sd"), Symbol.intern(null, "c"), Symbol.intern(null, "uuid"))})));
		}
	}
	/// <summary>
	/// (defn full-deck ...): one deck of 52 cards and, by default, the two jokers.
	/// </summary>
	static public class card_expr_9
	{
		public static void eval()
		{
			Var v = RT.var("norsavel.poker-utils.card", "full-deck");
			v.bindRoot(new BuildFullDeck());
			v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] {RT.vector(), RT.vector(Symbol.intern(null, "deck-id")), RT.vector(Symbol.intern(null, "deck-id"), Symbol.intern(null, "with-joker?")), RT.vector(Symbol.intern(null, "deck-id"), Symbol.intern(null, "with-joker?"), Symbol.intern(null, "uuid"))})));
		}
	}
	/// <summary>
	/// (defn all-decks ...): n decks, deck ids 0 to n-1.
	/// </summary>
	static public class card_expr_10
	{
		public static void eval()
		{
			Var v = RT.var("norsavel.poker-utils.card", "all-decks");
			v.bindRoot(new MultiDeckBuilder());
			v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] {RT.vector(Symbol.intern(null, "n")), RT.vector(Symbol.intern(null, "n"), Symbol.intern(null, "with-joker?")), RT.vector(Symbol.intern(null, "n"), Symbol.intern(null, "with-joker?"), Symbol.intern(null, "uuid"))})));
		}
	}
	/// <summary>
	/// (defn valid-cards-ids [deck-id & [uuid]]): the ids of every card of that deck.
	/// </summary>
	static public class card_expr_11
	{
		public static void eval()
		{
			Var v = RT.var("norsavel.poker-utils.card", "valid-cards-ids");
			v.bindRoot(new DeckIdSet());
			v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] {RT.vector(Symbol.intern(null, "deck-id"), Symbol.intern(null, "&"), Symbol.intern(null, "[uuid]"))})));
		}
	}
	/// <summary>
	/// (defn parse-long [s])
	/// </summary>
	static public class card_expr_12
	{
		public static void eval()
		{
			Var v = RT.var("norsavel.poker-utils.card", "parse-long");
			v.bindRoot(new IntParser());
			v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] {RT.vector(Symbol.intern(null, "s"))})));
		}
	}
	/// <summary>
	/// (defn to-keyword [s]): lower-cased keyword.
	/// </summary>
	static public class card_expr_13
	{
		public static void eval()
		{
			Var v = RT.var("norsavel.poker-utils.card", "to-keyword");
			v.bindRoot(new ToLowerKeywordFunction());
			v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] {RT.vector(Symbol.intern(null, "s"))})));
		}
	}
	/// <summary>
	/// (defn card [dsn & [uuid]]): a card from its text, e.g. "0ha" or "d3".
	/// </summary>
	static public class card_expr_14
	{
		public static void eval()
		{
			Var v = RT.var("norsavel.poker-utils.card", "card");
			v.bindRoot(new ParseCardArgs());
			v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] {RT.vector(Symbol.intern(null, "dsn"), Symbol.intern(null, "&"), Symbol.intern(null, "[uuid]"))})));
		}
	}
	/// <summary>
	/// (defn str->cards [s & [uuid]]): a vector of cards from space-separated texts.
	/// </summary>
	static public class card_expr_15
	{
		public static void eval()
		{
			Var v = RT.var("norsavel.poker-utils.card", "str->cards");
			v.bindRoot(new ParseCardLine());
			v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] {RT.vector(Symbol.intern(null, "s"), Symbol.intern(null, "&"), Symbol.intern(null, "[uuid]"))})));
		}
	}
	/// <summary>
	/// The face-down cards of a card text. No caller names this var: its name is inferred.
	/// </summary>
	static public class card_expr_16
	{
		public static void eval()
		{
			Var v = RT.var("norsavel.poker-utils.card", "str->unknown-cards");
			v.bindRoot(new ParseCardsOrNil());
			v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] {RT.vector(Symbol.intern(null, "s"), Symbol.intern(null, "&"), Symbol.intern(null, "[uuid]"))})));
		}
	}
	/// <summary>
	/// The card text of some cards, as str->cards reads it. No caller names this var: its name is inferred.
	/// </summary>
	static public class card_expr_17
	{
		public static void eval()
		{
			Var v = RT.var("norsavel.poker-utils.card", "cards->str");
			v.bindRoot(new SourceSpanMetadata());
			v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] {RT.vector(Symbol.intern(null, "cards"))})));
		}
	}
}
