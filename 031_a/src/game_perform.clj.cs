/*
 * Builds the "game finish" perform description as nested keyword maps and registers it under the
 * namespace nornerio.integrated-client.game-perform. GamePerformLoader runs the namespace setup
 * first: it switches into the namespace, requires its dependencies and records the namespace in
 * clojure.core's loaded-libs. It then binds one var per expression: a result-timeline builder, two
 * fixed timelines, a big-win threshold and a big-win predicate. GamePerformTimelinesFn reads
 * option flags and assembles one perform from those vars. It looks the vars up through getRawRoot
 * at each call, so Initialize must have bound them before the function is invoked.
 */
using System;
using System.Collections;
using clojure.lang;

public static class GamePerformLoader {
	/// <summary>
	/// Order matters: the namespace must exist before any var in it is bound, and the threshold var
	/// must be bound before the game-big-win? predicate is called.
	/// </summary>
	public static void Initialize() { 
 nornerio.integrated_client_expr_22.eval(); 
 nornerio.integrated_client.game_perform_expr_0.eval(); 
 nornerio.integrated_client.game_perform_expr_1.eval(); 
 nornerio.integrated_client.game_perform_expr_2.eval(); 
 nornerio.integrated_client.game_perform_expr_3.eval(); 
 nornerio.integrated_client.game_perform_expr_4.eval(); 
 nornerio.integrated_client.game_perform_expr_5.eval(); 
 nornerio.integrated_client.game_perform_expr_6.eval(); 
 nornerio.integrated_client.game_perform_expr_7.eval(); 
 nornerio.integrated_client.game_perform_expr_8.eval(); } }

/// <summary>
/// Zero-argument function that refers clojure.core into the current namespace and then requires
/// nornerio.hyperlink as link and zalnotia.fun-map with fnk and fun-map referred.
/// </summary>
public class CoreRequireLoader : AFunction {
	internal static Var Refer;
	internal static Var Require;
	static CoreRequireLoader() {
		Refer = RT.var("clojure.core", "refer");
		Require = RT.var("clojure.core", "require");
	}
		public CoreRequireLoader() : base() { }
		public override Object invoke() {
			 // The empty binding frame pairs with popThreadBindings in the finally block, so the
			 // thread's dynamic bindings return to their earlier state even if refer or require
			 // throws.
			 Var.pushThreadBindings((Associative)PersistentArrayMap.EMPTY); try{((IFn)Refer.getRawRoot())
							.invoke(Symbol.intern(null, "clojure.core"));
						// The value returned by require becomes the result of invoke; expr_22
						// discards it.
						return ((IFn)Require.getRawRoot())
							.invoke(RT.vector(Symbol.intern(null, "nornerio.hyperlink"),Keyword.intern(null, "as"), Symbol.intern(null, "link")),RT.vector(Symbol.intern(null, "zalnotia.fun-map"),Keyword.intern(null, "refer"),RT.vector(Symbol.intern(null, "fnk"), Symbol.intern(null, "fun-map"))));}
			 finally { Var.popThreadBindings(); } }

        public override bool HasArity(int n) {
            return n == 0;
        }
}

/// <summary>
/// Adds the namespace symbol to the ref held in clojure.core's *loaded-libs*. It is meant to run
/// inside LockingTransaction.runInTransaction, because commute is only allowed in a running
/// transaction.
/// </summary>
public class RegisterLoadedLib : AFunction {
	internal static Var Deref;
	internal static Var Commute;
	internal static Var Conj;
	static RegisterLoadedLib() {
		Deref = RT.var("clojure.core", "deref");
		Commute = RT.var("clojure.core", "commute");
		Conj = RT.var("clojure.core", "conj");
	}
		public RegisterLoadedLib() : base() { }
		public override Object invoke() {
			// Dereferencing the *loaded-libs* var yields the ref itself, and commute then applies
			// conj to the set that ref holds.
			return ((IFn)Commute.getRawRoot()).invoke(((IFn)Deref.getRawRoot()).invoke(RT.var("clojure.core", "*loaded-libs*")), Conj.getRawRoot(), Symbol.intern(null, "nornerio.integrated-client.game-perform"));
		}

        public override bool HasArity(int n) {
            return n == 0;
        }
}

namespace nornerio {
/// <summary>
/// Namespace setup that must run before the other expression classes: it makes the game-perform
/// namespace current, loads its requirements, then registers it as loaded.
/// </summary>
public static class integrated_client_expr_22 {
		public static void eval() {
			((IFn)RT.var("clojure.core", "in-ns").getRawRoot()).invoke(Symbol.intern(null, "nornerio.integrated-client.game-perform"));
			
			((IFn)new CoreRequireLoader()).invoke();
			// Compares the namespace's own symbol with clojure.core, so clojure.core itself is
			// never recorded as a loaded lib; for this namespace the registration always runs.
			if (!Symbol.intern(null, "nornerio.integrated-client.game-perform").Equals(Symbol.intern(null, "clojure.core"))) {
				LockingTransaction.runInTransaction(new RegisterLoadedLib());
			}
		}
	}
}

/// <summary>
/// Builds the game-result timeline map from two caller-supplied values. Keywords and the concat var
/// are interned once in the static constructor and shared by all calls.
/// </summary>
public class RuleFinishTimelineFn : AFunction {
	internal static Keyword LegacyViewType;
	internal static Keyword HyperlinkTypeKey;
	internal static Keyword PerformIdKey;
	internal static Keyword CanNextGameKey;
	internal static Keyword UiIdKey;
	internal static Keyword TimelineCloserType;
	internal static Keyword GameFinishPerform;
	internal static Keyword FastNextGameType;
	internal static Keyword PerformCloserType;
	internal static Keyword DurationKey;
	internal static Keyword TriggersKey;
	internal static Keyword GameResultTimeline;
	internal static Keyword TimelineIdKey;
	internal static Keyword LegacyViewIdKey;
	internal static Keyword GameResultUi;
	internal static Keyword ActiveKey;
	internal static Keyword StartOffsetKey;
	internal static Keyword HyperlinksKey;
	internal static Keyword OnNextGameKey;
	internal static Keyword SortIndexKey;
	internal static Keyword GameGiveUpKey;
	internal static Keyword OnSkipKey;
	internal static Keyword DdzGameResultView;
	internal static Var ConcatVar;
	static RuleFinishTimelineFn() {
		LegacyViewType = Keyword.intern("hyperlink.type", "legacy-view");
		HyperlinkTypeKey = Keyword.intern("hyperlink", "type");
		PerformIdKey = Keyword.intern(null, "perform-id");
		CanNextGameKey = Keyword.intern(null, "can-next-game?");
		UiIdKey = Keyword.intern(null, "ui-id");
		TimelineCloserType = Keyword.intern("hyperlink.type", "timeline-closer");
		GameFinishPerform = Keyword.intern("perform-id", "game-finish");
		FastNextGameType = Keyword.intern("hyperlink.type", "fast-next-game");
		PerformCloserType = Keyword.intern("hyperlink.type", "perform-closer");
		DurationKey = Keyword.intern(null, "duration");
		TriggersKey = Keyword.intern(null, "triggers");
		GameResultTimeline = Keyword.intern("timeline-id", "game-result");
		TimelineIdKey = Keyword.intern(null, "timeline-id");
		LegacyViewIdKey = Keyword.intern(null, "legacy-view-id");
		GameResultUi = Keyword.intern("ui-id", "game-result");
		ActiveKey = Keyword.intern(null, "active");
		StartOffsetKey = Keyword.intern(null, "start-offset");
		HyperlinksKey = Keyword.intern(null, "hyperlinks");
		OnNextGameKey = Keyword.intern(null, "on-next-game");
		SortIndexKey = Keyword.intern(null, "sort-index");
		GameGiveUpKey = Keyword.intern(null, "game-give-up?");
		OnSkipKey = Keyword.intern(null, "on-skip");
		DdzGameResultView = Keyword.intern("legacy-view-id", "ddz-game-result");
		ConcatVar = RT.var("clojure.core", "concat");
	}
		public RuleFinishTimelineFn() : base() {
		}
		
        /// <summary>
        /// Returns a timeline with id game-result, sort-index 1000 and two triggers. The first
        /// trigger shows the result view as active and carries both arguments unchanged. The second
        /// trigger starts at an offset equal to the duration and re-sends the same view with active
        /// false.
        /// </summary>
        public APersistentMap invokeTyped(Object game_give_up_question, Object show_next_game) {
            	// One value serves both as the timeline's duration and as the second trigger's
            	// start-offset, so the deactivation trigger is scheduled at the end of the
            	// duration.
            	long duration = 3000L;
            	// One-element vector holding the result view with active set to false. It is
            	// reused both as the tail of closeLinks and as the hyperlinks of the second
            	// trigger.
            	IPersistentVector hiddenResultLinks = RT.vector(RT.mapUniqueKeys(HyperlinkTypeKey, LegacyViewType, LegacyViewIdKey, DdzGameResultView, UiIdKey, GameResultUi, ActiveKey, Magic.Constants.False));
            	// Lazy sequence of three links in order: close the game-finish perform, close the
            	// game-result timeline, then deactivate the result view. It is used as on-skip and
            	// also as the tail of on-next-game.
            	Object closeLinks = ((IFn)ConcatVar.getRawRoot()).invoke(RT.vector(RT.mapUniqueKeys(HyperlinkTypeKey, PerformCloserType, PerformIdKey, GameFinishPerform), RT.mapUniqueKeys(HyperlinkTypeKey, TimelineCloserType, TimelineIdKey, GameResultTimeline)), hiddenResultLinks);
            	// on-next-game puts a fast-next-game link before the three closing links. Skipping
            	// therefore closes the result view the same way, just without starting the next
            	// game.
            	return (APersistentMap)RT.mapUniqueKeys(TimelineIdKey, GameResultTimeline, SortIndexKey, 1000L, DurationKey, duration, TriggersKey, RT.vector(RT.mapUniqueKeys(HyperlinksKey, RT.vector(RT.mapUniqueKeys(HyperlinkTypeKey, LegacyViewType, LegacyViewIdKey, DdzGameResultView, UiIdKey, GameResultUi, ActiveKey, Magic.Constants.True, GameGiveUpKey, game_give_up_question, CanNextGameKey, show_next_game, OnSkipKey, closeLinks, OnNextGameKey, ((IFn)ConcatVar.getRawRoot()).invoke(RT.vector(RT.mapUniqueKeys(HyperlinkTypeKey, FastNextGameType)), closeLinks)))), RT.mapUniqueKeys(StartOffsetKey, duration, HyperlinksKey, hiddenResultLinks)));
        }

        public override bool HasArity(int n) {
            return n == 2;
        }
        /// <summary>
        /// The untyped two-argument entry point that the Clojure var dispatches to.
        /// </summary>
        public override Object invoke(Object game_give_up_question, Object show_next_game) {
            return invokeTyped(game_give_up_question, show_next_game);
        }
}

namespace nornerio.integrated_client {
public static class game_perform_expr_0 {
		public static void eval() {
			// RT.var creates the var in the namespace if it does not exist yet, so this relies on
			// expr_22 having run first.
			Var m = RT.var("nornerio.integrated-client.game-perform", "rule-finish-timeline");
			m.bindRoot(new RuleFinishTimelineFn());
			// The arglists and source-location metadata give tooling the Clojure-level parameter
			// names game-give-up? and show-next-game?.
			m.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create((IList)new object[] { RT.vector(Symbol.intern(null, "game-give-up?"), Symbol.intern(null, "show-next-game?")) }), Keyword.intern(null, "source-span"), RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 5, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 36, Keyword.intern(null, "end-column"), 57), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 5, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/game_perform.clj"));
		}
	}

public static class game_perform_expr_1 {
		public static void eval() {
			Var m = RT.var("nornerio.integrated-client.game-perform", "game-big-win-timeline");
			// A fixed big-win timeline with sort-index 1500, between the result timeline's 1000
			// and the balance timeline's 2000. Its one trigger shows the legacy view
			// ddz-game-big-win, whose on-finish closes both the timeline and its ui. It also fires
			// a show-legacy-view event for the legacy view game-big-win.
			m.bindRoot(RT.mapUniqueKeys(Keyword.intern(null, "timeline-id"), Keyword.intern("timeline-id", "game-big-win"), Keyword.intern(null, "sort-index"), Int64.Parse("1500"), Keyword.intern(null, "triggers"), RT.vector(RT.mapUniqueKeys(Keyword.intern(null, "hyperlinks"), RT.vector(RT.mapUniqueKeys(Keyword.intern("hyperlink", "type"), Keyword.intern("hyperlink.type", "legacy-view"), Keyword.intern(null, "legacy-view-id"), Keyword.intern("legacy-view-id", "ddz-game-big-win"), Keyword.intern(null, "ui-id"), Keyword.intern("ui-id", "game-big-win"), Keyword.intern(null, "on-finish"), RT.vector(RT.mapUniqueKeys(Keyword.intern("hyperlink", "type"), Keyword.intern("hyperlink.type", "timeline-closer"), Keyword.intern(null, "timeline-id"), Keyword.intern("timeline-id", "game-big-win")), RT.mapUniqueKeys(Keyword.intern("hyperlink", "type"), Keyword.intern("hyperlink.type", "ui-closer"), Keyword.intern(null, "ui-id"), Keyword.intern("ui-id", "game-big-win")))), RT.mapUniqueKeys(Keyword.intern("hyperlink", "type"), Keyword.intern("hyperlink.type", "events"), Keyword.intern(null, "events"), RT.vector(RT.mapUniqueKeys(Keyword.intern(null, "event-id"), Keyword.intern("event-id", "show-legacy-view"), Keyword.intern(null, "legacy-view-id"), Keyword.intern("legacy-view-id", "game-big-win")))))))));
			m.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "source-span"), RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 38, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 50, Keyword.intern(null, "end-column"), 103), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 38, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/game_perform.clj"));
		}
	}

/// <summary>
/// Binds balance-timeline to a map that is built once, at load time.
/// </summary>
public static class game_perform_expr_2 {
		public static void eval() {
			Var m = RT.var("nornerio.integrated-client.game-perform", "balance-timeline");
			// Closes both the game-balance timeline and its ui. This vector is the tail of every
			// exit path of the balance view.
			IPersistentVector closeBalance = RT.vector(RT.mapUniqueKeys(Keyword.intern("hyperlink", "type"), Keyword.intern("hyperlink.type", "timeline-closer"), Keyword.intern(null, "timeline-id"), Keyword.intern("timeline-id", "game-balance")), RT.mapUniqueKeys(Keyword.intern("hyperlink", "type"), Keyword.intern("hyperlink.type", "ui-closer"), Keyword.intern(null, "ui-id"), Keyword.intern("ui-id", "game-balance")));
			IPersistentVector closePerform = RT.vector(RT.mapUniqueKeys(Keyword.intern("hyperlink", "type"), Keyword.intern("hyperlink.type", "perform-closer"), Keyword.intern(null, "perform-id"), Keyword.intern("perform-id", "game-finish")));
			IPersistentVector fastNextGame = RT.vector(RT.mapUniqueKeys(Keyword.intern("hyperlink", "type"), Keyword.intern("hyperlink.type", "fast-next-game")));
			IPersistentVector exitGame = RT.vector(RT.mapUniqueKeys(Keyword.intern("hyperlink", "type"), Keyword.intern("hyperlink.type", "exit-game")));
			// on-next-game and on-exit-game run their action first, then close the game-finish
			// perform and the balance timeline. on-finish only closes the balance timeline and ui
			// and leaves the perform open.
			m.bindRoot(RT.mapUniqueKeys(Keyword.intern(null, "timeline-id"), Keyword.intern("timeline-id", "game-balance"), Keyword.intern(null, "sort-index"), 2000L, Keyword.intern(null, "triggers"), RT.vector(RT.mapUniqueKeys(Keyword.intern(null, "hyperlinks"), RT.vector(
				RT.mapUniqueKeys(Keyword.intern("hyperlink", "type"), Keyword.intern("hyperlink.type", "legacy-view"), Keyword.intern(null, "legacy-view-id"), Keyword.intern("legacy-view-id", "game-balance"), Keyword.intern(null, "ui-id"), Keyword.intern("ui-id", "game-balance"), Keyword.intern(null, "on-next-game"), ((IFn)RT.var("clojure.core", "concat").getRawRoot()).invoke(fastNextGame, closePerform, closeBalance), Keyword.intern(null, "on-exit-game"), ((IFn)RT.var("clojure.core", "concat").getRawRoot()).invoke(exitGame, closePerform, closeBalance), Keyword.intern(null, "on-finish"), closeBalance),
				RT.mapUniqueKeys(Keyword.intern("hyperlink", "type"), Keyword.intern("hyperlink.type", "events"), Keyword.intern(null, "events"), RT.vector(RT.mapUniqueKeys(Keyword.intern(null, "event-id"), Keyword.intern("event-id", "show-legacy-view"), Keyword.intern(null, "legacy-view-id"), Keyword.intern("legacy-view-id", "game-balance")))))))));
			m.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "source-span"), RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 52, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 71, Keyword.intern(null, "end-column"), 103), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 52, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/game_perform.clj"));
		}
	}

public static class game_perform_expr_3 {
		public static void eval() {
			Var m = RT.var("nornerio.integrated-client.game-perform", "game-big-win-threshold");
			// The threshold is stored as a long. BigWinPredicate compares each player's score
			// entry against it with a greater-or-equal test.
			m.bindRoot(Int64.Parse("12"));
			m.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "source-span"), RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 73, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 73, Keyword.intern(null, "end-column"), 32), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 73, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/game_perform.clj"));
		}
	}
}

/// <summary>
/// Predicate for one player entry. It reads element 1 of an indexed pair and tests it against
/// game-big-win-threshold.
/// </summary>
public class BigWinPredicate : AFunction, Magic.Function<bool, Object> {
	internal static Var NthVar;
	internal static Var ThresholdVar;
	static BigWinPredicate() {
		NthVar = RT.var("clojure.core", "nth");
		ThresholdVar = RT.var("nornerio.integrated-client.game-perform", "game-big-win-threshold");
	}
		public BigWinPredicate() : base() {
		}

        /// <summary>
        /// With a threshold of 12, the entry [p 15] gives true, [p 12] gives true and [p 11] gives
        /// false.
        /// </summary>
        public bool invokeTyped(Object player_score) { 
                Object vec = player_score;
                Object left = ((IFn)NthVar.getRawRoot()).invoke(vec, 0L, null);
                // nth is given a default of null, so a one-element entry yields null here instead
                // of an index error.
                Object right = ((IFn)NthVar.getRawRoot()).invoke(vec, 1L, null);
                // The threshold var is read on every call, so rebinding its root changes the
                // result without rebuilding the predicate.
                return Numbers.gte(right, ThresholdVar.getRawRoot());
		}

        /// <summary>
        /// Boxes the bool result as Clojure true or false, so some in GameBigWinFn can test it for
        /// truthiness.
        /// </summary>
        public override Object invoke(Object player_score){
                return invokeTyped(player_score) ? (Object)Magic.Constants.True : (Object)Magic.Constants.False;
        }

        public override bool HasArity(int n) {
            return n == 1;
        }
}

/// <summary>
/// Implements game-big-win?: the result is true when at least one entry in the collection of player
/// scores reaches the threshold.
/// </summary>
public class GameBigWinFn : AFunction {
	internal static Keyword StartLineKey;
	internal static Keyword SourceSpanKey;
	internal static Keyword EndColumnKey;
	internal static Keyword ColumnKey;
	internal static Keyword LineKey;
	internal static Keyword EndLineKey;
	internal static Keyword StartColumnKey;
	internal static Var NthVar;
	internal static Var ThresholdVar;
	internal static Var SomeVar;
	internal static Var IsBooleanVar;
	static GameBigWinFn() {
		StartLineKey = Keyword.intern(null, "start-line");
		SourceSpanKey = Keyword.intern(null, "source-span");
		EndColumnKey = Keyword.intern(null, "end-column");
		ColumnKey = Keyword.intern(null, "column");
		LineKey = Keyword.intern(null, "line");
		EndLineKey = Keyword.intern(null, "end-line");
		StartColumnKey = Keyword.intern(null, "start-column");
		NthVar = RT.var("clojure.core", "nth");
		ThresholdVar = RT.var("nornerio.integrated-client.game-perform", "game-big-win-threshold");
		SomeVar = RT.var("clojure.core", "some");
		IsBooleanVar = RT.var("clojure.core", "boolean?");
	}
		public GameBigWinFn() : base() {
		}

        public override Object invoke(Object game_player_scores){
                // some returns the first truthy predicate result, which is true, or nil when none
                // matches or the collection is empty. boolean? then turns that into true or false,
                // because nil is not a boolean. A fresh predicate carrying source metadata is
                // created on each call.
                return ((IFn)IsBooleanVar.getRawRoot()).invoke(((IFn)SomeVar.getRawRoot()).invoke(((IObj)new BigWinPredicate()).withMeta(RT.mapUniqueKeys(LineKey, 78, ColumnKey, 15, SourceSpanKey, RT.mapUniqueKeys(StartLineKey, 78, StartColumnKey, 15, EndLineKey, 78, EndColumnKey, 64))), game_player_scores));
        }

        public override bool HasArity(int n) {
            return n == 1;
        }
}

namespace nornerio.integrated_client {
public static class game_perform_expr_4 {
		public static void eval() {
			Var m = RT.var("nornerio.integrated-client.game-perform", "game-big-win?");
			// Binds game-big-win? to the function and attaches its arglists and source-location
			// metadata.
			m.bindRoot(new GameBigWinFn());
			m.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create((IList)new object[] { RT.vector(Symbol.intern(null, "game-player-scores")) }), Keyword.intern(null, "source-span"), RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 75, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 79, Keyword.intern(null, "end-column"), 20), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 75, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/game_perform.clj"));
		}
	}
}

/// <summary>
/// Produces the game-finish perform hyperlink and chooses which of the three timelines it contains
/// from the flags in the options.
/// </summary>
public class GamePerformTimelinesFn : AFunction {
	internal static Keyword HyperlinkTypeKey;
	internal static Keyword PerformIdKey;
	internal static Keyword GameBigWinKey;
	internal static Keyword GameFinishPerform;
	internal static Keyword GameSelfWinKey;
	internal static Keyword PerformType;
	internal static Keyword HyperlinkKey;
	internal static Keyword GameGiveUpKey;
	internal static Keyword TimelinesKey;
	internal static Var BalanceTimelineVar;
	internal static Var GameBigWinTimelineVar;
	internal static Var RuleFinishTimelineVar;
	internal static Var NotVar;
	internal static Var SeqVar;
	internal static Var IsSeqVar;
	internal static Var ConjVar;
	static GamePerformTimelinesFn() {
		HyperlinkTypeKey = Keyword.intern("hyperlink", "type");
		PerformIdKey = Keyword.intern(null, "perform-id");
		GameBigWinKey = Keyword.intern(null, "game-big-win?");
		GameFinishPerform = Keyword.intern("perform-id", "game-finish");
		GameSelfWinKey = Keyword.intern(null, "game-self-win?");
		PerformType = Keyword.intern("hyperlink.type", "perform");
		HyperlinkKey = Keyword.intern(null, "hyperlink");
		GameGiveUpKey = Keyword.intern(null, "game-give-up?");
		TimelinesKey = Keyword.intern(null, "timelines");
		BalanceTimelineVar = RT.var("nornerio.integrated-client.game-perform", "balance-timeline");
		GameBigWinTimelineVar = RT.var("nornerio.integrated-client.game-perform", "game-big-win-timeline");
		RuleFinishTimelineVar = RT.var("nornerio.integrated-client.game-perform", "rule-finish-timeline");
		NotVar = RT.var("clojure.core", "not");
		SeqVar = RT.var("clojure.core", "seq");
		IsSeqVar = RT.var("clojure.core", "seq?");
		ConjVar = RT.var("clojure.core", "conj");
	}
		public GamePerformTimelinesFn() : base() {
		}

        /// <summary>
        /// Always includes the result timeline. The big-win and balance timelines are appended in
        /// that order when their conditions hold, because conj on a vector adds to the end.
        /// </summary>
        public APersistentMap invokeTyped(Object options, Object context) {
                Object isSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(options);
                // A seq of options, such as keyword arguments, is read as alternating keys and
                // values into a hash map. Anything else is used as the map directly, and a null
                // options value makes every lookup below return null.
                Object optionMap = (isSeq is bool ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)options)) : options;
                Object gameGiveUp = RT.get(optionMap, GameGiveUpKey);
                Object gameSelfWin = RT.get(optionMap, GameSelfWinKey);
                Object gameBigWin = RT.get(optionMap, GameBigWinKey);
                // A flag counts as set when it is boolean true or any non-null, non-boolean value,
                // matching Clojure truthiness.
                bool giveUp = gameGiveUp is bool ? (bool)gameGiveUp : gameGiveUp != null;
                bool selfWin = gameSelfWin is bool ? (bool)gameSelfWin : gameSelfWin != null;
                Object showNextGame;
                // On give-up, the give-up value itself is passed on as show-next-game. Otherwise
                // the next game is offered only when the player did not win.
                if (giveUp) {
                    showNextGame = gameGiveUp;
                } else {
                    showNextGame = !selfWin ? (Object)Magic.Constants.True : (Object)Magic.Constants.False;
                }
                Object showBigWin;
                // Give-up suppresses the big-win timeline. A self win forces it on, and otherwise
                // the game-big-win? flag decides.
                if (giveUp) {
                    showBigWin = Magic.Constants.False;
                } else {
                    showBigWin = selfWin ? gameSelfWin : gameBigWin;
                }
                // The balance timeline appears whenever the game was not given up.
                bool showBalance = !giveUp;
                // The rule-finish-timeline var holds a function, so each call builds a fresh
                // result timeline with the current flags.
                IPersistentVector timelines = RT.vector(((IFn)RuleFinishTimelineVar.getRawRoot()).invoke(gameGiveUp, showNextGame));
                Object withBigWin = (showBigWin is bool ? (bool)showBigWin : showBigWin != null) ? ((IFn)ConjVar.getRawRoot()).invoke(timelines, GameBigWinTimelineVar.getRawRoot()) : timelines;
                // Example: the options {:game-self-win? true} give the result, big-win and balance
                // timelines with show-next-game false. The options {:game-give-up? true} give only
                // the result timeline.
                Object allTimelines = showBalance ? ((IFn)ConjVar.getRawRoot()).invoke(withBigWin, BalanceTimelineVar.getRawRoot()) : withBigWin;
                // The timelines are wrapped as a perform hyperlink with perform-id game-finish.
                // This is the same perform id that the result timeline's closing links refer to.
                return (APersistentMap)RT.mapUniqueKeys(HyperlinkKey, RT.mapUniqueKeys(HyperlinkTypeKey, PerformType, PerformIdKey, GameFinishPerform, TimelinesKey, allTimelines));
        }

        public override Object invoke(Object options, Object context) {
            return invokeTyped(options, context);
        }

        public override bool HasArity(int n) {
            return n == 2;
        }
}
