/*
 * Deals a deck of cards to players from an options map and returns the deal as a Clojure map,
 * installed as the root of the var norsavel.poker-utils.gen/gen-deck. The options are read with
 * defaults, and a deck is taken from :deck or built by full-deck. That deck may be shuffled and
 * may be rearranged by try-assign-cards before it is split. Each player gets the same number of
 * cards, whatever is left after that even split becomes the bottom cards, and the hands are keyed
 * by seats computed by SeatIndexFn. The static constructor interns every keyword and resolves
 * every var once, while invokeTyped reads each var's root at call time, so rebinding a var changes
 * later calls.
 */
using System;
using clojure.lang;

[Serializable]
public class GenDeck : AFunction {
	/// <summary>
	/// Keys for the options map and the result map, interned once so that lookups compare identical
	/// keyword instances.
	/// </summary>
	internal static readonly Keyword CustomStrCardsKey;
	
	internal static readonly Keyword DeckKey;
	
	internal static readonly Keyword BottomCardsKey;
	
	internal static readonly Keyword NbDecksKey;
	
	internal static readonly Keyword NbPlayersKey;
	
	internal static readonly Keyword PlayerCardsKey;
	
	internal static readonly Keyword StartPosShowCardsKey;
	
	internal static readonly Keyword RemoveStrCardsKey;
	
	internal static readonly Keyword RandCardIdKey;
	
	internal static readonly Keyword AssignStrategyKey;
	
	internal static readonly Keyword ShuffleKey;
	
	internal static readonly Keyword UuidKey;
	
	internal static readonly Keyword AssignStrCardsKey;
	
	internal static readonly Keyword NbBottomCardsKey;
	
	internal static readonly Keyword StartPosKey;
	
	internal static readonly Keyword NbStartPosShowCardsKey;
	
	internal static readonly Keyword WithJokerKey;
	
	/// <summary>
	/// Vars resolved by namespace and name; their current roots are fetched with getRawRoot on
	/// every use rather than stored as functions.
	/// </summary>
	internal static readonly Var FullDeckVar;
	
	internal static readonly Var StrVar;
	
	internal static readonly Var ModVar;
	
	internal static readonly Var TakeVar;
	
	internal static readonly Var TryAssignCardsVar;
	
	internal static readonly Var MinusVar;
	
	internal static readonly Var DropLastVar;
	
	internal static readonly Var CountVar;
	
	internal static readonly Var RangeVar;
	
	internal static readonly Var MultiplyVar;
	
	internal static readonly Var RandomUuidVar;
	
	internal static readonly Var IsSeqVar;
	
	internal static readonly Var MapVar;
	
	internal static readonly Var PartitionVar;
	
	internal static readonly Var ShuffleVar;
	
	internal static readonly Var TakeLastVar;
	
	internal static readonly Var PlusVar;
	
	internal static readonly Var IntoVar;
	
	internal static readonly Var VectorVar;
	
	internal static readonly Var SeqVar;
	
	static GenDeck() {
		CustomStrCardsKey = Keyword.intern((string)null, "custom-str-cards");
		DeckKey = Keyword.intern((string)null, "deck");
		BottomCardsKey = Keyword.intern((string)null, "bottom-cards");
		NbDecksKey = Keyword.intern((string)null, "nb-decks");
		NbPlayersKey = Keyword.intern((string)null, "nb-players");
		PlayerCardsKey = Keyword.intern((string)null, "player-cards");
		StartPosShowCardsKey = Keyword.intern((string)null, "start-pos-show-cards");
		RemoveStrCardsKey = Keyword.intern((string)null, "remove-str-cards");
		RandCardIdKey = Keyword.intern((string)null, "rand-card-id?");
		AssignStrategyKey = Keyword.intern((string)null, "assign-strategy");
		ShuffleKey = Keyword.intern((string)null, "shuffle?");
		UuidKey = Keyword.intern((string)null, "uuid");
		AssignStrCardsKey = Keyword.intern((string)null, "assign-str-cards");
		NbBottomCardsKey = Keyword.intern((string)null, "nb-bottom-cards");
		StartPosKey = Keyword.intern((string)null, "start-pos");
		NbStartPosShowCardsKey = Keyword.intern((string)null, "nb-start-pos-show-cards");
		WithJokerKey = Keyword.intern((string)null, "with-joker?");
		FullDeckVar = RT.var("norsavel.poker-utils.gen", "full-deck");
		StrVar = RT.var("clojure.core", "str");
		ModVar = RT.var("clojure.core", "mod");
		TakeVar = RT.var("clojure.core", "take");
		TryAssignCardsVar = RT.var("norsavel.poker-utils.gen", "try-assign-cards");
		MinusVar = RT.var("clojure.core", "-");
		DropLastVar = RT.var("clojure.core", "drop-last");
		CountVar = RT.var("clojure.core", "count");
		RangeVar = RT.var("clojure.core", "range");
		MultiplyVar = RT.var("clojure.core", "*");
		RandomUuidVar = RT.var("norsavel.poker-utils.gen", "random-uuid");
		IsSeqVar = RT.var("clojure.core", "seq?");
		MapVar = RT.var("clojure.core", "map");
		PartitionVar = RT.var("clojure.core", "partition");
		ShuffleVar = RT.var("clojure.core", "shuffle");
		TakeLastVar = RT.var("clojure.core", "take-last");
		PlusVar = RT.var("clojure.core", "+");
		IntoVar = RT.var("clojure.core", "into");
		VectorVar = RT.var("clojure.core", "vector");
		SeqVar = RT.var("clojure.core", "seq");
	}
	
	public GenDeck() {
	}
	
	/// <summary>
	/// With no argument, opts is null, so every RT.get below falls back to its default, giving 3
	/// players, one deck with jokers, shuffled, with no bottom cards.
	/// </summary>
	public override object invoke() {
		return ((IFn)(this)).invoke(null);
	}
	
	public override APersistentMap invokeTyped(object opts) {
		// Keyword-argument style is accepted: when opts is a seq such as (:nb-players 4 :shuffle?
		// false), its alternating keys and values are turned into a hash map; any other value,
		// including a map or null, is used as it is.
		object isSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(opts);
		object options = (isSeq is bool ? (bool)isSeq : (isSeq != null)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)opts)) : opts;
		// Defaults are given as longs, matching Clojure's integer literals. Flags follow Clojure
		// truthiness, as in every "is bool ? ... : != null" test here: only false and null count
		// as false.
		object shuffle = RT.get(options, ShuffleKey, (object)true);
		object assignStrCards = RT.get(options, AssignStrCardsKey);
		object nbBottomCards = RT.get(options, NbBottomCardsKey, (object)0L);
		object nbStartPosShowCards = RT.get(options, NbStartPosShowCardsKey, (object)0L);
		object startPos = RT.get(options, StartPosKey, (object)0L);
		object withJoker = RT.get(options, WithJokerKey, (object)true);
		object customStrCards = RT.get(options, CustomStrCardsKey);
		object deck = RT.get(options, DeckKey);
		object nbDecks = RT.get(options, NbDecksKey, (object)1L);
		object nbPlayers = RT.get(options, NbPlayersKey, (object)3L);
		object removeStrCards = RT.get(options, RemoveStrCardsKey);
		object randCardId = RT.get(options, RandCardIdKey, (object)true);
		object assignStrategy = RT.get(options, AssignStrategyKey);
		// The deck's uuid is the string form of random-uuid only when rand-card-id? is truthy;
		// otherwise it is null, both when passed to full-deck and in the result.
		object uuid = (randCardId is bool ? (bool)randCardId : (randCardId != null)) ? (string)((IFn)StrVar.getRawRoot()).invoke(((IFn)RandomUuidVar.getRawRoot()).invoke()) : null;
		// A supplied :deck bypasses full-deck completely, so nb-decks, with-joker?,
		// custom-str-cards and remove-str-cards then have no effect.
		object fullDeck = (deck is bool ? (bool)deck : (deck != null)) ? deck : ((IFn)FullDeckVar.getRawRoot()).invoke((APersistentMap)(object)RT.mapUniqueKeys(UuidKey, uuid, NbDecksKey, nbDecks, WithJokerKey, withJoker, CustomStrCardsKey, customStrCards, RemoveStrCardsKey, removeStrCards));
		object cards = (shuffle is bool ? (bool)shuffle : (shuffle != null)) ? ((IFn)ShuffleVar.getRawRoot()).invoke(fullDeck) : fullDeck;
		int cardCount = RT.count(cards);
		// The split comes from the real card count, not from the options. Example: 54 cards, 3
		// players, 3 bottom cards gives (54-3) quot 3 = 17 per player and 54-51 = 3 left over.
		// With 54 cards, 4 players and 0 bottom cards it gives 13 each, and 2 cards are still left
		// over. A nb-players of 0 makes the quotient throw.
		object dealableCount = ((IFn)MinusVar.getRawRoot()).invoke(cardCount, nbBottomCards);
		object cardsPerPlayer = Numbers.quotient(dealableCount, nbPlayers);
		object restCount = ((IFn)MinusVar.getRawRoot()).invoke(cardCount, ((IFn)MultiplyVar.getRawRoot()).invoke(nbPlayers, cardsPerPlayer));
		// try-assign-cards runs when either assign-str-cards or assign-strategy is truthy, and it
		// receives both values plus the computed per-player count; its result replaces the deck
		// order used for dealing.
		object assignWanted = (assignStrCards is bool ? (bool)assignStrCards : (assignStrCards != null)) ? assignStrCards : assignStrategy;
		object arranged = (assignWanted is bool ? (bool)assignWanted : (assignWanted != null)) ? ((IFn)TryAssignCardsVar.getRawRoot()).invoke(cards, nbPlayers, cardsPerPlayer, startPos, assignStrCards, assignStrategy) : cards;
		// Dropping exactly the leftover cards leaves nb-players × cards-per-player cards, so
		// partition yields nb-players full hands in deck order.
		object hands = ((IFn)PartitionVar.getRawRoot()).invoke(cardsPerPlayer, ((IFn)DropLastVar.getRawRoot()).invoke(restCount, arranged));
		// The bottom cards are the same leftover tail that was dropped above, so no card is dealt
		// twice.
		object bottomCards = ((IFn)TakeLastVar.getRawRoot()).invoke(restCount, arranged);
		IFn map = (IFn)MapVar.getRawRoot();
		// SeatIndexFn is configured with start-pos as Offset and the player count as SeatCount. It
		// is then applied to each index from 0 up to nb-players - 1, giving one seat key per hand,
		// in hand order.
		SeatIndexFn seatIndex = new SeatIndexFn();
		seatIndex.Offset = startPos;
		seatIndex.SeatCount = nbPlayers;
		object seats = map.invoke(seatIndex, ((IFn)RangeVar.getRawRoot()).invoke(nbPlayers));
		// Seats and hands are paired into [seat hand] entries and poured into an empty map. If two
		// seats are equal, the later hand replaces the earlier one.
		object playerCards = ((IFn)IntoVar.getRawRoot()).invoke(PersistentArrayMap.EMPTY, ((IFn)MapVar.getRawRoot()).invoke(VectorVar.getRawRoot(), seats, hands));
		// The shown cards are the first nb-start-pos-show-cards of the hand at key start-pos. If
		// no seat equals start-pos, the lookup gives null and the result is empty.
		object startPosShowCards = ((IFn)TakeVar.getRawRoot()).invoke(nbStartPosShowCards, RT.get(playerCards, startPos));
		return (APersistentMap)(object)RT.mapUniqueKeys(UuidKey, uuid, PlayerCardsKey, playerCards, BottomCardsKey, bottomCards, StartPosShowCardsKey, startPosShowCards);
	}
	
	public override object invoke(object opts) {
		return invokeTyped(opts);
	}
	
	/// <summary>
	/// Matches the two invoke overloads: no argument, or a single options argument.
	/// </summary>
	public override bool HasArity(int arity) {
		if (arity != 0 && arity != 1) {
			return false;
		}
		return true;
	}
}



namespace norsavel.poker_utils {
	
	
	[global::System.Serializable]
	public static class gen_expr_29 {
		
		public static void eval() {
			Var genDeckVar = RT.var("norsavel.poker-utils.gen", "gen-deck");
			// Binds the var's root so that callers of norsavel.poker-utils.gen/gen-deck reach this
			// implementation.
			genDeckVar.bindRoot(new GenDeck());
			// Metadata gives the var two arglists, [] and [opts], along with the documentation
			// text and the source position used by tooling.
			genDeckVar.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys((object)(Keyword.intern((string)null, "arglists")), (object)(PersistentList.create(new object[] {
								(APersistentVector)RT.vector(), 
								(APersistentVector)RT.vector(Symbol.intern((string)null, "opts"))}))
						, (object)(Keyword.intern((string)null, "doc")), (object)("随机生成整副牌组。\n\n  支持的选项有：\n  - rand-card-id? 是否随机化生成牌组的 uuid，默认为 true。\n  - shuffle? 是否洗牌，默认为 true。\n  - deck 自定义牌组，如果指定则跳过牌组生成直接使用该牌组，默认为空。\n  - nb-decks 使用几副牌，默认为 1。\n  - nb-players 玩家数量，默认为 1。\n  - nb-bottom-cards 底牌数量，默认为 0。\n  - nb-start-pos-show-cards 第一个行动玩家展示的手牌数量，默认为 0。\n  - with-joker? 是否带大小王，默认为 true。\n  - start-pos 第一个行动玩家的位置，默认为 0。\n  - custom-str-cards 自定义牌字符串，如果指定则跳过牌组生成直接使用该牌组，默认为空。\n  - remove-str-cards 删除牌字符串，如果指定则在生成牌组后删除该牌组，默认为空。\n  - assign-str-cards 做牌字符串，是位置到牌字符串的 map，如果指定则优先为玩家按照字符串发牌，默认为空。\n  - assign-strategy 做牌策略，如果指定则优先为玩家按照策略发牌，默认为空。\n\n  返回一个 map，包含字段：\n  - uuid 生成牌组时使用的 uuid。\n  - player-cards 玩家牌，是玩家位置到牌序列的 map。\n  - bottom-cards 底牌。\n  - start-pos-show-cards 第一个行动玩家展示的牌。")
						, (object)(Keyword.intern((string)null, "source-span")), (object)(RT.mapUniqueKeys((object)(Keyword.intern((string)null, "start-line")), (object)(301), (object)(Keyword.intern((string)null, "start-column")), (object)(2), (object)(Keyword.intern((string)null, "end-line")), (object)(353), (object)(Keyword.intern((string)null, "end-column")), (object)(53)))
						, (object)(Keyword.intern((string)null, "column")), (object)(2)
						, (object)(Keyword.intern((string)null, "line")), (object)(301)
						, (object)(Keyword.intern((string)null, "file")), (object)("/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/norsavel/poker-utils-master/src/norsavel/poker_utils/gen.cljc")));
		}
	}
	
	[global::System.Serializable]
	public static class gen_expr_30 {
		
		public static void eval() {
		}
	}
}
