/*
 * Sets up vars in the Clojure namespace nornerio.integrated-client.design.game.game-perform and
 * supplies the function objects bound to them. Each static Execute interns one var, binds its root
 * to a constant, a map, a function instance or another var's root, and then replaces its metadata.
 * Timeline ids come from two private two-argument functions that build keywords in the
 * game-timeline namespace. FlopMoveTimelineFunction is added to the move-timeline multimethod
 * under :flop. game_perform_expr_10 requires game_perform_expr_8 to have run first, and
 * game_perform_expr_8 requires the move-timeline namespace var to be bound already.
 */
#pragma warning disable 1591

namespace nornerio.integrated_client.design.game
{
	/// <summary>
	/// This Magic-compiled class contains compiled Clojure code.
	/// </summary>
	public static class game_perform_expr_1
	{
		/// <summary>
		/// Has an empty body, so calling it creates, binds or changes no var.
		/// </summary>
		public static void Execute()
		{
		}
	}
	
	/// <summary>
	/// This Magic-compiled class contains compiled Clojure code.
	/// </summary>
	public static class game_perform_expr_2
	{
		public static void Execute()
		{
			// RT.var finds the var by namespace and name, interning it on first use, so repeated
			// runs reach the same Var object.
			var sortCoefVar = global::clojure.lang.RT.var("nornerio.integrated-client.design.game.game-perform", "sn-sort-coef");
			// The value is boxed as a long, so Clojure code reading the var sees the integer 100.
			sortCoefVar.bindRoot(((global::System.Object)100L));
			// setMeta replaces the var's whole metadata map, so only these source-position keys
			// and the file entry remain afterwards.
			sortCoefVar.setMeta((global::clojure.lang.IPersistentMap)((global::clojure.lang.APersistentMap)global::clojure.lang.RT.mapUniqueKeys(new object[] { global::clojure.lang.Keyword.intern(null, "source-span"), ((global::clojure.lang.APersistentMap)global::clojure.lang.RT.mapUniqueKeys(new object[] { global::clojure.lang.Keyword.intern(null, "start-line"), 32, global::clojure.lang.Keyword.intern(null, "start-column"), 2, global::clojure.lang.Keyword.intern(null, "end-line"), 32, global::clojure.lang.Keyword.intern(null, "end-column"), 23 })), global::clojure.lang.Keyword.intern(null, "column"), 2, global::clojure.lang.Keyword.intern(null, "line"), 32, global::clojure.lang.Keyword.intern(null, "file"), @"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_perform.clj" })));
		}
	}
	
	/// <summary>
	/// This Magic-compiled class contains compiled Clojure code.
	/// </summary>
	public static class game_perform_expr_3
	{
		public static void Execute()
		{
			var timelineIdVar = global::clojure.lang.RT.var("nornerio.integrated-client.design.game.game-perform", "timeline-id");
			// The root holds one shared TimelineIdFunction instance, and every call through the
			// var reaches that object.
			timelineIdVar.bindRoot(new global::TimelineIdFunction());
			// Besides the source span, the metadata sets :private to true and records one arglist
			// [sn op], which matches the single arity that TimelineIdFunction.HasArity accepts.
			timelineIdVar.setMeta((global::clojure.lang.IPersistentMap)((global::clojure.lang.APersistentMap)global::clojure.lang.RT.mapUniqueKeys(new object[] { global::clojure.lang.Keyword.intern(null, "private"), global::Magic.Constants.True, global::clojure.lang.Keyword.intern(null, "arglists"), global::clojure.lang.PersistentList.create(((global::System.Collections.IList)new object[] { ((global::clojure.lang.APersistentVector)global::clojure.lang.RT.vector(new object[] { global::clojure.lang.Symbol.intern(null, "sn"), global::clojure.lang.Symbol.intern(null, "op") })) })), global::clojure.lang.Keyword.intern(null, "source-span"), ((global::clojure.lang.APersistentMap)global::clojure.lang.RT.mapUniqueKeys(new object[] { global::clojure.lang.Keyword.intern(null, "start-line"), 34, global::clojure.lang.Keyword.intern(null, "start-column"), 2, global::clojure.lang.Keyword.intern(null, "end-line"), 35, global::clojure.lang.Keyword.intern(null, "end-column"), 46 })), global::clojure.lang.Keyword.intern(null, "column"), 2, global::clojure.lang.Keyword.intern(null, "line"), 34, global::clojure.lang.Keyword.intern(null, "file"), @"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_perform.clj" })));
		}
	}
	
	/// <summary>
	/// This Magic-compiled class contains compiled Clojure code.
	/// </summary>
	public static class game_perform_expr_4
	{
		public static void Execute()
		{
			// Same pattern as timeline-id, but it binds MoneyTimelineIdFunction and records the
			// arglist [sn idx].
			var moneyTimelineIdVar = global::clojure.lang.RT.var("nornerio.integrated-client.design.game.game-perform", "money-timeline-id");
			moneyTimelineIdVar.bindRoot(new global::MoneyTimelineIdFunction());
			moneyTimelineIdVar.setMeta((global::clojure.lang.IPersistentMap)((global::clojure.lang.APersistentMap)global::clojure.lang.RT.mapUniqueKeys(new object[] { global::clojure.lang.Keyword.intern(null, "private"), global::Magic.Constants.True, global::clojure.lang.Keyword.intern(null, "arglists"), global::clojure.lang.PersistentList.create(((global::System.Collections.IList)new object[] { ((global::clojure.lang.APersistentVector)global::clojure.lang.RT.vector(new object[] { global::clojure.lang.Symbol.intern(null, "sn"), global::clojure.lang.Symbol.intern(null, "idx") })) })), global::clojure.lang.Keyword.intern(null, "source-span"), ((global::clojure.lang.APersistentMap)global::clojure.lang.RT.mapUniqueKeys(new object[] { global::clojure.lang.Keyword.intern(null, "start-line"), 37, global::clojure.lang.Keyword.intern(null, "start-column"), 2, global::clojure.lang.Keyword.intern(null, "end-line"), 38, global::clojure.lang.Keyword.intern(null, "end-column"), 57 })), global::clojure.lang.Keyword.intern(null, "column"), 2, global::clojure.lang.Keyword.intern(null, "line"), 37, global::clojure.lang.Keyword.intern(null, "file"), @"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_perform.clj" })));
		}
	}
	
	/// <summary>
	/// This Magic-compiled class contains compiled Clojure code.
	/// </summary>
	public static class game_perform_expr_5
	{
		public static void Execute()
		{
			// Only metadata is set, marked :declared. The root is not bound here, so the var has
			// no usable value until another step binds it.
			global::clojure.lang.RT.var("nornerio.integrated-client.design.game.game-perform", "clear-status-view-on-sub-game-result").setMeta((global::clojure.lang.IPersistentMap)((global::clojure.lang.APersistentMap)global::clojure.lang.RT.mapUniqueKeys(new object[] { global::clojure.lang.Keyword.intern(null, "declared"), global::Magic.Constants.True, global::clojure.lang.Keyword.intern(null, "file"), @"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_perform.clj" })));
		}
	}
	
	/// <summary>
	/// This Magic-compiled class contains compiled Clojure code.
	/// </summary>
	public static class game_perform_expr_6
	{
		public static void Execute()
		{
			var balanceStatusHyperlinkVar = global::clojure.lang.RT.var("nornerio.integrated-client.design.game.game-perform", "balance-status-hyperlink");
			// The bound value is a plain map: :hyperlink/type is :hyperlink.type/legacy-db,
			// :db-key is :legacy-db-key/current-game-status and :db-value is :game-status/balance.
			balanceStatusHyperlinkVar.bindRoot(((global::clojure.lang.APersistentMap)global::clojure.lang.RT.mapUniqueKeys(new object[] { global::clojure.lang.Keyword.intern("hyperlink", "type"), global::clojure.lang.Keyword.intern("hyperlink.type", "legacy-db"), global::clojure.lang.Keyword.intern(null, "db-key"), global::clojure.lang.Keyword.intern("legacy-db-key", "current-game-status"), global::clojure.lang.Keyword.intern(null, "db-value"), global::clojure.lang.Keyword.intern("game-status", "balance") })));
			balanceStatusHyperlinkVar.setMeta((global::clojure.lang.IPersistentMap)((global::clojure.lang.APersistentMap)global::clojure.lang.RT.mapUniqueKeys(new object[] { global::clojure.lang.Keyword.intern(null, "source-span"), ((global::clojure.lang.APersistentMap)global::clojure.lang.RT.mapUniqueKeys(new object[] { global::clojure.lang.Keyword.intern(null, "start-line"), 42, global::clojure.lang.Keyword.intern(null, "start-column"), 2, global::clojure.lang.Keyword.intern(null, "end-line"), 45, global::clojure.lang.Keyword.intern(null, "end-column"), 42 })), global::clojure.lang.Keyword.intern(null, "column"), 2, global::clojure.lang.Keyword.intern(null, "line"), 42, global::clojure.lang.Keyword.intern(null, "file"), @"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_perform.clj" })));
		}
	}
	
	/// <summary>
	/// This Magic-compiled class contains compiled Clojure code.
	/// </summary>
	public static class game_perform_expr_7
	{
		public static void Execute()
		{
			var playingStatusHyperlinkVar = global::clojure.lang.RT.var("nornerio.integrated-client.design.game.game-perform", "playing-status-hyperlink");
			// The map has the same shape as balance-status-hyperlink and differs only in
			// :db-value, which here is :game-status/playing.
			playingStatusHyperlinkVar.bindRoot(((global::clojure.lang.APersistentMap)global::clojure.lang.RT.mapUniqueKeys(new object[] { global::clojure.lang.Keyword.intern("hyperlink", "type"), global::clojure.lang.Keyword.intern("hyperlink.type", "legacy-db"), global::clojure.lang.Keyword.intern(null, "db-key"), global::clojure.lang.Keyword.intern("legacy-db-key", "current-game-status"), global::clojure.lang.Keyword.intern(null, "db-value"), global::clojure.lang.Keyword.intern("game-status", "playing") })));
			playingStatusHyperlinkVar.setMeta((global::clojure.lang.IPersistentMap)((global::clojure.lang.APersistentMap)global::clojure.lang.RT.mapUniqueKeys(new object[] { global::clojure.lang.Keyword.intern(null, "source-span"), ((global::clojure.lang.APersistentMap)global::clojure.lang.RT.mapUniqueKeys(new object[] { global::clojure.lang.Keyword.intern(null, "start-line"), 47, global::clojure.lang.Keyword.intern(null, "start-column"), 2, global::clojure.lang.Keyword.intern(null, "end-line"), 50, global::clojure.lang.Keyword.intern(null, "end-column"), 42 })), global::clojure.lang.Keyword.intern(null, "column"), 2, global::clojure.lang.Keyword.intern(null, "line"), 47, global::clojure.lang.Keyword.intern(null, "file"), @"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_perform.clj" })));
		}
	}
	
	/// <summary>
	/// This Magic-compiled class contains compiled Clojure code.
	/// </summary>
	public static class game_perform_expr_8
	{
		public static void Execute()
		{
			var moveTimelineVar = global::clojure.lang.RT.var("nornerio.integrated-client.design.game.game-perform", "move-timeline");
			// getRawRoot is read once, at this moment, and the same object is stored as this var's
			// root. If the var in the move-timeline namespace is still unbound, this var receives
			// the unbound placeholder, and the MultiFn cast in game_perform_expr_10 then fails.
			moveTimelineVar.bindRoot(global::clojure.lang.RT.var("nornerio.integrated-client.design.game.game-perform.move-timeline", "move-timeline").getRawRoot());
			moveTimelineVar.setMeta((global::clojure.lang.IPersistentMap)((global::clojure.lang.APersistentMap)global::clojure.lang.RT.mapUniqueKeys(new object[] { global::clojure.lang.Keyword.intern(null, "source-span"), ((global::clojure.lang.APersistentMap)global::clojure.lang.RT.mapUniqueKeys(new object[] { global::clojure.lang.Keyword.intern(null, "start-line"), 54, global::clojure.lang.Keyword.intern(null, "start-column"), 2, global::clojure.lang.Keyword.intern(null, "end-line"), 54, global::clojure.lang.Keyword.intern(null, "end-column"), 37 })), global::clojure.lang.Keyword.intern(null, "column"), 2, global::clojure.lang.Keyword.intern(null, "line"), 54, global::clojure.lang.Keyword.intern(null, "file"), @"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_perform.clj" })));
		}
	}
	
	/// <summary>
	/// This Magic-compiled class contains compiled Clojure code.
	/// </summary>
	public static class game_perform_expr_9
	{
		public static void Execute()
		{
			var pureStateTimelineVar = global::clojure.lang.RT.var("nornerio.integrated-client.design.game.game-perform", "pure-state-timeline");
			// Like move-timeline, this takes a one-time snapshot of the other namespace's root. A
			// later rebinding of that root is not reflected in this var.
			pureStateTimelineVar.bindRoot(global::clojure.lang.RT.var("nornerio.integrated-client.design.game.game-perform.move-timeline", "pure-state-timeline").getRawRoot());
			pureStateTimelineVar.setMeta((global::clojure.lang.IPersistentMap)((global::clojure.lang.APersistentMap)global::clojure.lang.RT.mapUniqueKeys(new object[] { global::clojure.lang.Keyword.intern(null, "source-span"), ((global::clojure.lang.APersistentMap)global::clojure.lang.RT.mapUniqueKeys(new object[] { global::clojure.lang.Keyword.intern(null, "start-line"), 55, global::clojure.lang.Keyword.intern(null, "start-column"), 2, global::clojure.lang.Keyword.intern(null, "end-line"), 55, global::clojure.lang.Keyword.intern(null, "end-column"), 49 })), global::clojure.lang.Keyword.intern(null, "column"), 2, global::clojure.lang.Keyword.intern(null, "line"), 55, global::clojure.lang.Keyword.intern(null, "file"), @"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_perform.clj" })));
		}
	}
	
	/// <summary>
	/// This Magic-compiled class contains compiled Clojure code.
	/// </summary>
	public static class game_perform_expr_10
	{
		public static void Execute()
		{
			// The root is cast to MultiFn, so it must hold a multimethod. addMethod registers the
			// flop function under dispatch value :flop, and a second registration under :flop
			// replaces the first.
			var moveTimelineVar = global::clojure.lang.RT.var("nornerio.integrated-client.design.game.game-perform", "move-timeline");
			((global::clojure.lang.MultiFn)moveTimelineVar.getRawRoot()).addMethod(global::clojure.lang.Keyword.intern(null, "flop"), new global::FlopMoveTimelineFunction());
		}
	}
}

/// <summary>
/// This Magic-compiled class contains compiled Clojure code.
/// </summary>
public class TimelineIdFunction : clojure.lang.AFunction
{
	
	/// <summary>
	/// The clojure.core vars are resolved once, in the static constructor. getRawRoot is still
	/// called on every invocation, so a rebound root is picked up.
	/// </summary>
	static internal readonly global::clojure.lang.Var KeywordVar;
	static internal readonly global::clojure.lang.Var StrVar;
	
	static TimelineIdFunction()
	{
		KeywordVar = global::clojure.lang.RT.var("clojure.core", "keyword");
		StrVar = global::clojure.lang.RT.var("clojure.core", "str");
	}
	
	#region Constructors
	
	public TimelineIdFunction()
	{
	}

	#endregion
	
	#region Methods
	
	/// <summary>
	/// Joins "sn", sn and op with str and makes a keyword in the game-timeline namespace. For
	/// example, sn 3 and op "flop" give "sn3flop" and so :game-timeline/sn3flop. A nil argument
	/// contributes no characters, because str turns nil into an empty string.
	/// </summary>
	public global::clojure.lang.Keyword invokeTyped(object sn, object op)
	{
		return (global::clojure.lang.Keyword)((global::clojure.lang.IFn)KeywordVar.getRawRoot()).invoke((object)"game-timeline", (object)(string)((global::clojure.lang.IFn)StrVar.getRawRoot()).invoke((object)"sn", sn, op));
	}
	
	/// <summary>
	/// The untyped Clojure entry point forwards to invokeTyped, so the keyword is returned as a
	/// plain object.
	/// </summary>
	public override object invoke(object sn, object op)
	{
		return invokeTyped(sn, op);
	}
	
	/// <summary>
	/// Reports support only for two arguments, which matches the single invoke overload that is
	/// overridden.
	/// </summary>
	public override bool HasArity(int i)
	{
		if (i != 2)
			return false;
		return true;
	}

	#endregion
}

/// <summary>
/// This Magic-compiled class contains compiled Clojure code.
/// </summary>
public class MoneyTimelineIdFunction : clojure.lang.AFunction
{
	
	static internal readonly global::clojure.lang.Var MoneyKeywordVar;
	static internal readonly global::clojure.lang.Var MoneyStrVar;
	
	static MoneyTimelineIdFunction()
	{
		MoneyKeywordVar = global::clojure.lang.RT.var("clojure.core", "keyword");
		MoneyStrVar = global::clojure.lang.RT.var("clojure.core", "str");
	}
	
	#region Constructors
	
	public MoneyTimelineIdFunction()
	{
	}

	#endregion
	
	#region Methods
	
	public global::clojure.lang.Keyword invokeTyped(object sn, object idx)
	{
		// Builds the name with a "-" between sn and idx, so sn 1 with idx 23 gives "money-sn1-23"
		// while sn 12 with idx 3 gives "money-sn12-3". The two ids stay distinct, for example
		// :game-timeline/money-sn1-23.
		return (global::clojure.lang.Keyword)((global::clojure.lang.IFn)MoneyKeywordVar.getRawRoot()).invoke((object)"game-timeline", (object)(string)((global::clojure.lang.IFn)MoneyStrVar.getRawRoot()).invoke((object)"money-sn", sn, (object)"-", idx));
	}
	
	public override object invoke(object sn, object idx)
	{
		return invokeTyped(sn, idx);
	}
	
	public override bool HasArity(int i)
	{
		if (i != 2)
			return false;
		return true;
	}

	#endregion
}

/// <summary>
/// This Magic-compiled class contains compiled Clojure code.
/// </summary>
public class FlopMoveTimelineFunction : clojure.lang.AFunction
{
	
	/// <summary>
	/// Keywords are interned once here and reused on every call. Most have no namespace, while
	/// DeckWithFlipKey lives in card-anim and the area keywords live elsewhere.
	/// </summary>
	static internal readonly global::clojure.lang.Keyword FlopCardsKey;
	static internal readonly global::clojure.lang.Keyword UseToKey;
	static internal readonly global::clojure.lang.Keyword DeckWithFlipKey;
	static internal readonly global::clojure.lang.Keyword MoveKey;
	static internal readonly global::clojure.lang.Keyword DurationKey;
	static internal readonly global::clojure.lang.Keyword TriggersKey;
	static internal readonly global::clojure.lang.Keyword CardKey;
	static internal readonly global::clojure.lang.Keyword CardAnimKey;
	static internal readonly global::clojure.lang.Keyword IdKey;
	static internal readonly global::clojure.lang.Keyword HyperlinksKey;
	static internal readonly global::clojure.lang.Keyword FlipCardIdKey;
	static internal readonly global::clojure.lang.Keyword DecideLevelKey;
	static internal readonly global::clojure.lang.Var FirstVar;
	static internal readonly global::clojure.lang.Var AssocVar;
	static internal readonly global::clojure.lang.Var SeqVar;
	static internal readonly global::clojure.lang.Var EqualsVar;
	static internal readonly global::clojure.lang.Var IsSeqVar;
	
	static FlopMoveTimelineFunction()
	{
		FlopCardsKey = global::clojure.lang.Keyword.intern(null, "flop-cards");
		UseToKey = global::clojure.lang.Keyword.intern(null, "use-to");
		// The value written to :card-anim in the returned hyperlink is :card-anim/deck-with-flip.
		DeckWithFlipKey = global::clojure.lang.Keyword.intern("card-anim", "deck-with-flip");
		MoveKey = global::clojure.lang.Keyword.intern(null, "move");
		DurationKey = global::clojure.lang.Keyword.intern(null, "duration");
		TriggersKey = global::clojure.lang.Keyword.intern(null, "triggers");
		CardKey = global::clojure.lang.Keyword.intern(null, "card");
		CardAnimKey = global::clojure.lang.Keyword.intern(null, "card-anim");
		IdKey = global::clojure.lang.Keyword.intern(null, "id");
		HyperlinksKey = global::clojure.lang.Keyword.intern(null, "hyperlinks");
		FlipCardIdKey = global::clojure.lang.Keyword.intern(null, "flip-card-id");
		DecideLevelKey = global::clojure.lang.Keyword.intern(null, "decide-level");
		FirstVar = global::clojure.lang.RT.var("clojure.core", "first");
		AssocVar = global::clojure.lang.RT.var("clojure.core", "assoc");
		SeqVar = global::clojure.lang.RT.var("clojure.core", "seq");
		EqualsVar = global::clojure.lang.RT.var("clojure.core", "=");
		IsSeqVar = global::clojure.lang.RT.var("clojure.core", "seq?");
	}
	
	#region Constructors
	
	public FlopMoveTimelineFunction()
	{
	}

	#endregion
	
	#region Methods
	
	/// <summary>
	/// Returns a timeline map whose only trigger carries one hyperlink. That hyperlink is m with a
	/// deck-with-flip card animation and a flip card id added.
	/// </summary>
	public global::clojure.lang.APersistentMap invokeTyped(object i, object entry, object m)
	{
		object p = entry;
		// Checks whether entry is a seq, for example keyword arguments passed as a list, so that
		// the pairs can be turned into a map.
		object isSeq = ((global::clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke((object)p);
		// Clojure truthiness is used here: false and null count as false and every other value
		// counts as true. A seq entry becomes a hash map built from its alternating keys and
		// values, and any other entry is used unchanged.
		object entryMap = (isSeq is bool ? (bool)isSeq : isSeq != null) ? global::clojure.lang.PersistentHashMap.create(((global::clojure.lang.ISeq)((global::clojure.lang.IFn)SeqVar.getRawRoot()).invoke((object)((global::clojure.lang.ISeq)p)))) : p;
		// RT.get returns null when :move is absent or when entryMap is null, and the keyword
		// lookups after it then also yield null.
		object move = global::clojure.lang.RT.@get(entryMap, (object)MoveKey);
		// A keyword called as a function looks itself up in its argument, so this reads move's
		// :use-to and compares it with :decide-level using clojure.core/=.
		object isDecideLevel = ((global::clojure.lang.IFn)EqualsVar.getRawRoot()).invoke((object)((global::clojure.lang.IFn)UseToKey).invoke((object)move), (object)DecideLevelKey);
		// Only for :decide-level is the id read, from the :card of the first entry in :flop-cards.
		// If that list is empty, first returns null and the id ends up null. For any other :use-to
		// value the id is null.
		object flipCardId = (isDecideLevel is bool ? (bool)isDecideLevel : isDecideLevel != null) ? (object)((global::clojure.lang.IFn)IdKey).invoke((object)((global::clojure.lang.IFn)CardKey).invoke((object)((global::clojure.lang.IFn)FirstVar.getRawRoot()).invoke((object)((global::clojure.lang.IFn)FlopCardsKey).invoke((object)move)))) : null;
		// The result is {:duration 0, :triggers [{:hyperlinks [h]}]}, where h is (assoc m
		// :card-anim :card-anim/deck-with-flip :flip-card-id id). :flip-card-id is assoc'd even
		// when id is null, so the key is always present in h.
		return ((global::clojure.lang.APersistentMap)global::clojure.lang.RT.mapUniqueKeys(new object[] { DurationKey, 0L, TriggersKey, ((global::clojure.lang.APersistentVector)global::clojure.lang.RT.vector(new object[] { ((global::clojure.lang.APersistentMap)global::clojure.lang.RT.mapUniqueKeys(new object[] { HyperlinksKey, ((global::clojure.lang.APersistentVector)global::clojure.lang.RT.vector(new object[] { ((global::clojure.lang.IFn)AssocVar.getRawRoot()).invoke((object)m, (object)CardAnimKey, (object)DeckWithFlipKey, (object)FlipCardIdKey, (object)flipCardId) })) })) })) }));
	}
	
	/// <summary>
	/// The multimethod calls this with three arguments, presumably the dispatch value, the entry
	/// and a hyperlink base map, and each call is passed straight to invokeTyped.
	/// </summary>
	public override object invoke(object i, object entry, object m)
	{
		return invokeTyped(i, entry, m);
	}
	
	/// <summary>
	/// Accepts only arity 3, which matches the single invoke overload that is overridden.
	/// </summary>
	public override bool HasArity(int i)
	{
		if (i != 3)
			return false;
		return true;
	}
	
	#endregion
}

/// <summary>
/// This Magic-compiled class contains compiled Clojure code.
/// </summary>
public class HandAreaAssocFunction : clojure.lang.AFunction
{
	
	static internal readonly global::clojure.lang.Keyword HandAreaKey;
	static internal readonly global::clojure.lang.Keyword AreaIdKey;
	static internal readonly global::clojure.lang.Keyword DealHandAreaKey;
	static internal readonly global::clojure.lang.Var AssocVar;
	
	static HandAreaAssocFunction()
	{
		// The two card-area-type keywords tell a hand slot apart from the deal-hand area that the
		// slot points to.
		HandAreaKey = global::clojure.lang.Keyword.intern("card-area-type", "hand");
		AreaIdKey = global::clojure.lang.Keyword.intern(null, "area-id");
		DealHandAreaKey = global::clojure.lang.Keyword.intern("card-area-type", "deal-hand");
		AssocVar = global::clojure.lang.RT.var("clojure.core", "assoc");
	}
	
	#region Constructors
	
	public HandAreaAssocFunction()
	{
	}

	#endregion
	
	#region Methods
	
	/// <summary>
	/// Uses assoc rather than assoc-in, so the vector [:card-area-type/hand idx] is itself one key
	/// in m and not a path into nested maps. For example, idx 2 adds the key [:card-area-type/hand
	/// 2] mapped to {:area-id [:card-area-type/deal-hand 2]}, and an existing entry under that key
	/// is replaced.
	/// </summary>
	public override object invoke(object m, object idx)
	{
		return ((global::clojure.lang.IFn)AssocVar.getRawRoot()).invoke((object)m, (object)((global::clojure.lang.APersistentVector)global::clojure.lang.RT.vector(new object[] { HandAreaKey, idx })), (object)((global::clojure.lang.APersistentMap)global::clojure.lang.RT.mapUniqueKeys(new object[] { AreaIdKey, ((global::clojure.lang.APersistentVector)global::clojure.lang.RT.vector(new object[] { DealHandAreaKey, idx })) })));
	}
	
	/// <summary>
	/// Matches the two-argument invoke, which is the only overload this class overrides.
	/// </summary>
	public override bool HasArity(int i)
	{
		if (i != 2)
			return false;
		return true;
	}
	
	#endregion
}

#pragma warning restore 1591
