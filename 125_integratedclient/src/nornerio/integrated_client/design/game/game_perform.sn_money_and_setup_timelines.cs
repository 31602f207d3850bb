/*
 * Builds per-sn timelines for money changes and setup moves, and sets up dispatch for the
 * update-perform multimethod. sn-money-timelines keeps the money changes whose :sn equals the
 * given sn and passes each, with its position, to TimelineDispatcher. The dispatcher picks
 * tax-timeline, game-balance-timeline or money-change-timeline from :score-type, and nil results
 * are dropped. The eval methods bind vars or add multimethod methods: update-perform's eval must
 * run before its :default method is added, and move-timeline must already hold a MultiFn before
 * the :setup and :setup-next methods are added. The setup timelines and reset-countdown-timeline
 * return plain maps of duration, sort data and hyperlink triggers.
 */
using System;
using System.Collections;
using clojure.lang;
using Kw = clojure.lang.Keyword;
using Rg = clojure.lang.RT;
using Ut = clojure.lang.Util;
using PHm = clojure.lang.PersistentHashMap;
using AFn = clojure.lang.AFunction;
using IRf = clojure.lang.IRef;
using cM = clojure.lang.MultiFn;
using IFn = clojure.lang.IFn;
using IPr = clojure.lang.IPersistentMap;
using Obj = System.Object;
using Str = System.String;
using cPL = clojure.lang.PersistentList;

/// <summary>
/// Function given to map-indexed inside sn-money-timelines. It is called with a position and one
/// money change, forwards both plus the sn held in its field to one of three timeline builders, and
/// returns that builder's result.
/// </summary>
public class TimelineDispatcher : AFn {
	/// <summary>
	/// Resolves the keywords and the three builder vars once per type. RT.var interns by namespace
	/// and name, so the vars exist even before their roots are bound; the roots are only read when
	/// invoke runs.
	/// </summary>
	static TimelineDispatcher() {
		CommonTaxKey = (Kw)Rg.keyword((Str)null, "common-tax");
		GameBalanceTimelineVar = Rg.var("nornerio.integrated-client.design.game.game-perform", "game-balance-timeline");
		MoneyChangeTimelineVar = Rg.var("nornerio.integrated-client.design.game.game-perform", "money-change-timeline");
		TaxTimelineVar = Rg.var("nornerio.integrated-client.design.game.game-perform", "tax-timeline");
	}

	internal static Kw CommonTaxKey;
	/// <summary>
	/// Initialised inline, unlike CommonTaxKey, but both forms intern the keyword. They therefore
	/// give the same instances that SnMoneyTimelinesBuilder holds, and the identity checks in
	/// invoke agree across classes.
	/// </summary>
	internal static Kw ScoreTypeKey = (Kw)Rg.keyword((Str)null, "score-type");
	internal static Kw GameFinishKey = (Kw)Rg.keyword((Str)null, "game-finish");
	internal static Var GameBalanceTimelineVar;
	internal static Var MoneyChangeTimelineVar;
	internal static Var TaxTimelineVar;
	/// <summary>
	/// The sn passed to every builder. The caller sets it after construction and before the first
	/// invoke; if it is left unset, the builders receive null.
	/// </summary>
	internal Obj sn;

	public TimelineDispatcher() {}

	/// <summary>
	/// Arguments arrive in map-indexed order, index first, but are passed on as (money change, sn,
	/// index). The hash bit only decides which keyword check runs, and each branch still tests
	/// identity, which works because keywords are interned. A nil or unknown score type falls
	/// through to money-change-timeline: for example, nil hashes to 0, fails the :common-tax test
	/// and ends at the default call.
	/// </summary>
	public override Obj invoke(Obj i, Obj mc) {
		Obj scoreType = (Obj)ScoreTypeKey.invoke(mc);
		switch (Ut.hasheq(scoreType) & 1) {
		case 0:
			if (scoreType == CommonTaxKey) {
				// The root is read on every call, so a later rebinding of tax-timeline takes
				// effect without building a new dispatcher.
				return ((IFn)TaxTimelineVar.getRawRoot()).invoke(mc, sn, i);
			}
			break;
		case 1:
			if (scoreType == GameFinishKey) {
				return ((IFn)GameBalanceTimelineVar.getRawRoot()).invoke(mc, sn, i);
			}
			break;
		}
		return ((IFn)MoneyChangeTimelineVar.getRawRoot()).invoke(mc, sn, i);
	}

	/// <summary>
	/// Accepts only the two-argument shape that map-indexed uses.
	/// </summary>
	public override bool HasArity(int n) {
		if (n == 2) {
			return true;
		}
		return false;
	}
}

/// <summary>
/// Predicate for filter. It is true when an item's :sn equals the held sn under clojure.core/=, so
/// numbers compare by Clojure equality rather than by reference. An item with no :sn matches only
/// when the held sn is nil.
/// </summary>
public class SnMatcher : AFn {
	static SnMatcher() {
		SnKey = (Kw)Rg.keyword((Str)null, "sn");
		EqualsVar = Rg.var("clojure.core", "=");
	}

	internal static Kw SnKey;
	internal static Var EqualsVar;
	internal Obj sn;

	public SnMatcher() {}

	public override Obj invoke(Obj i) {
		return ((IFn)EqualsVar.getRawRoot()).invoke(sn, (Obj)SnKey.invoke(i));
	}

	public override bool HasArity(int n) {
		if (n == 1) {
			return true;
		}
		return false;
	}
}

/// <summary>
/// Root function of sn-money-timelines. It takes a context and an sn and returns a lazy sequence of
/// timelines for that sn's money changes.
/// </summary>
public class SnMoneyTimelinesBuilder : AFn {
	static SnMoneyTimelinesBuilder() {
		StartLineKey = (Kw)Rg.keyword((Str)null, "start-line");
		SourceSpanKey = (Kw)Rg.keyword((Str)null, "source-span");
		CommonTaxKey = (Kw)Rg.keyword((Str)null, "common-tax");
		ScoreTypeKey = (Kw)Rg.keyword((Str)null, "score-type");
		EndColumnKey = (Kw)Rg.keyword((Str)null, "end-column");
		ShowingGameMoneyChangeKey = (Kw)Rg.keyword("design", "showing-game-money-change");
		ColumnKey = (Kw)Rg.keyword((Str)null, "column");
		LineKey = (Kw)Rg.keyword((Str)null, "line");
		GameFinishKey = (Kw)Rg.keyword((Str)null, "game-finish");
		EndLineKey = (Kw)Rg.keyword((Str)null, "end-line");
		StartColumnKey = (Kw)Rg.keyword((Str)null, "start-column");
		SnKey = (Kw)Rg.keyword((Str)null, "sn");
		GameBalanceTimelineVar = Rg.var("nornerio.integrated-client.design.game.game-perform", "game-balance-timeline");
		MoneyChangeTimelineVar = Rg.var("nornerio.integrated-client.design.game.game-perform", "money-change-timeline");
		SomeQVar = Rg.var("clojure.core", "some?");
		SeqVar = Rg.var("clojure.core", "seq");
		FilterVar = Rg.var("clojure.core", "filter");
		EqualsVar = Rg.var("clojure.core", "=");
		SeqPredicateVar = Rg.var("clojure.core", "seq?");
		TaxTimelineVar = Rg.var("nornerio.integrated-client.design.game.game-perform", "tax-timeline");
		MapIndexedVar = Rg.var("clojure.core", "map-indexed");
	}

	internal static Kw StartLineKey;
	internal static Kw SourceSpanKey;
	internal static Kw CommonTaxKey;
	internal static Kw ScoreTypeKey;
	internal static Kw EndColumnKey;
	internal static Kw ShowingGameMoneyChangeKey;
	internal static Kw ColumnKey;
	internal static Kw LineKey;
	internal static Kw GameFinishKey;
	internal static Kw EndLineKey;
	internal static Kw StartColumnKey;
	internal static Kw SnKey;
	internal static Var GameBalanceTimelineVar;
	internal static Var MoneyChangeTimelineVar;
	internal static Var SomeQVar;
	internal static Var SeqVar;
	internal static Var FilterVar;
	internal static Var EqualsVar;
	internal static Var SeqPredicateVar;
	internal static Var TaxTimelineVar;
	internal static Var MapIndexedVar;

	public SnMoneyTimelinesBuilder() {}

	/// <summary>
	/// A context given as a seq is first turned into a hash map, as with keyword arguments; a map
	/// is used as it is. The seq? result is tested by Clojure truthiness, where only false and null
	/// fail. If :design/showing-game-money-change is absent, filter sees nil and the result is an
	/// empty sequence.
	/// </summary>
	public override Obj invoke(Obj context, Obj sn) {
		Obj contextIsSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(context);
		Obj contextMap = (contextIsSeq is bool ? (bool)contextIsSeq : contextIsSeq != null) ? PHm.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)context)) : context;
		Obj moneyChanges = Rg.get(contextMap, ShowingGameMoneyChangeKey);
		IFn keepFilter = (IFn)FilterVar.getRawRoot();
		Obj someQ = SomeQVar.getRawRoot();
		IFn mapIndexed = (IFn)MapIndexedVar.getRawRoot();
		// A fresh dispatcher is built on each call to carry that call's sn, so calls for different
		// sns never share the field.
		TimelineDispatcher dispatcher = new TimelineDispatcher();
		dispatcher.sn = sn;
		// Attaches source position metadata to the dispatcher; the function that carries this
		// metadata is the one handed to map-indexed.
		IObj mapPerform = ((IObj)dispatcher).withMeta((IPr)Rg.mapUniqueKeys(LineKey, (Obj)509, ColumnKey, (Obj)22, SourceSpanKey, Rg.mapUniqueKeys(StartLineKey, (Obj)509, StartColumnKey, (Obj)22, EndLineKey, (Obj)513, EndColumnKey, (Obj)58)));
		IFn snFilter = (IFn)FilterVar.getRawRoot();
		SnMatcher matcher = new SnMatcher();
		matcher.sn = sn;
		// Read from the inside out: keep the items matching sn, map each one with its index
		// through the dispatcher, then drop nil timelines with some?. Because filter and
		// map-indexed are lazy, nothing runs until the result is consumed. Indexes count positions
		// within this sn's own changes: with changes whose sns are 1, 2, 1 and sn 1, the two
		// matches get indexes 0 and 1.
		return keepFilter.invoke(someQ, mapIndexed.invoke(mapPerform, snFilter.invoke(matcher, moneyChanges)));
	}

	public override bool HasArity(int n) {
		if (n == 2) {
			return true;
		}
		return false;
	}
}

namespace nornerio.integrated_client.design.game {
	/// <summary>为指定 sn 的所有 money-change 按接收顺序生成 timeline。
	///  score-type 决定展示方式，sort-index 决定播放顺序。
	/// </summary>
	public static class game_perform_expr_39 {
		/// <summary>
		/// Binds a new builder as the var's root, then replaces the var's metadata with the
		/// arglists, the doc and the source position.
		/// </summary>
		public static void eval() {
			Var v = (Var)Rg.var("nornerio.integrated-client.design.game.game-perform", "sn-money-timelines");
			v.bindRoot(new SnMoneyTimelinesBuilder());
			v.setMeta((IPr)Rg.mapUniqueKeys((Obj)Kw.intern((Str)null, "arglists"), cPL.create((IList)new Obj[] {
				Rg.vector(
					Rg.mapUniqueKeys((Obj)Kw.intern("design", "keys"), Rg.vector(Symbol.intern((Str)null, "showing-game-money-change"))),
					Symbol.intern((Str)null, "sn"))
			}), (Obj)Kw.intern((Str)null, (Str)"doc"), "为指定 sn 的所有 money-change 按接收顺序生成 timeline。\n   score-type 决定展示方式，sort-index 决定播放顺序。", (Obj)Kw.intern((Str)null, (Str)"source-span"), Rg.mapUniqueKeys((Obj)Kw.intern((Str)null, (Str)"start-line"), (Obj)503, (Obj)Kw.intern((Str)null, (Str)"start-column"), (Obj)2, (Obj)Kw.intern((Str)null, (Str)"end-line"), (Obj)514, (Obj)Kw.intern((Str)null, (Str)"end-column"), (Obj)24), (Obj)Kw.intern((Str)null, (Str)"column"), (Obj)2, (Obj)Kw.intern((Str)null, (Str)"line"), (Obj)503, (Obj)Kw.intern((Str)null, (Str)"file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_perform.clj"));
		}
	}
}

/// <summary>
/// Dispatch function of the update-perform multimethod. It is called with context, event and
/// perform, but only the event is read.
/// </summary>
public class UpdatePerformDispatcher : AFn {
	static UpdatePerformDispatcher() {
		EventIdKey = (Kw)Rg.keyword((Str)null, "event-id");
		UpdateTypeKey = (Kw)Rg.keyword((Str)null, "update-type");
		NewGameStateKey = (Kw)Rg.keyword("game-flow", "new-game-state");
		GameOperationKey = (Kw)Rg.keyword((Str)null, "game-operation");
		NewGameDataKey = (Kw)Rg.keyword("game-flow", "new-game-data");
		SeqVar = Rg.var("clojure.core", "seq");
		SeqPredicateVar = Rg.var("clojure.core", "seq?");
	}

	internal static Kw EventIdKey;
	internal static Kw UpdateTypeKey;
	internal static Kw NewGameStateKey;
	internal static Kw GameOperationKey;
	internal static Kw NewGameDataKey;
	internal static Var SeqVar;
	internal static Var SeqPredicateVar;

	public UpdatePerformDispatcher() {}

	/// <summary>
	/// An event given as a seq is turned into a map first. With :event-id :game-flow/new-game-data,
	/// the dispatch value is the event's own :update-type. With :game-flow/new-game-state it is
	/// always :game-operation. Any other id gives nil. The second hash bit only picks which of the
	/// two identity checks runs.
	/// </summary>
	public override Obj invoke(Obj i, Obj m, Obj p) {
		Obj eventIsSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(m);
		Obj eventMap = (eventIsSeq is bool ? (bool)eventIsSeq : eventIsSeq != null) ? PHm.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)m)) : m;
		Obj eventId = Rg.get(eventMap, EventIdKey);
		switch (Ut.hasheq(eventId) >> 1 & 1) {
		case 0:
			if (eventId == NewGameDataKey) {
				return UpdateTypeKey.invoke(eventMap);
			}
			break;
		case 1:
			if (eventId == NewGameStateKey) {
				return GameOperationKey;
			}
			break;
		}
		// Unless a method is registered for nil, MultiFn falls back to the method stored under
		// :default, which is the no-op that game_perform_expr_41 adds.
		return null;
	}

	public override bool HasArity(int n) {
		if (n == 3) {
			return true;
		}
		return false;
	}
}

namespace nornerio.integrated_client.design.game {
	public static class game_perform_expr_40 {
		/// <summary>
		/// Sets the doc metadata first. It then creates the multimethod only when the var is
		/// unbound or holds something other than a MultiFn, so running this again keeps the
		/// existing MultiFn and every method already added to it. hasRoot being false skips the
		/// deref.
		/// </summary>
		public static void eval() {
			Var v = (Var)Rg.var("nornerio.integrated-client.design.game.game-perform", "update-perform");
			v.setMeta((IPr)Rg.mapUniqueKeys((Obj)Kw.intern((Str)null, (Str)"doc"), "[context event perform]\n  处理的 event 有两种 :game-flow/new-game-state :game-flow/new-game-data\n  分发类型包括 :game-operation（含 setup/advance）\n  :countdown :managed :game-money-change :op-id/game-latest", (Obj)Kw.intern((Str)null, (Str)"file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_perform.clj"));
			bool hasRoot = v.hasRoot();
			if (!(hasRoot ? v.deref() is cM : hasRoot)) {
				// Looking the var up again returns the same interned var.
				v = (Var)Rg.var("nornerio.integrated-client.design.game.game-perform", "update-perform");
				// The new MultiFn uses :default as its default dispatch value and the global
				// hierarchy for isa?-based matching of dispatch values.
				v.bindRoot(new cM((Str)"update-perform", (IFn)((IObj)new UpdatePerformDispatcher()).withMeta((IPr)Rg.mapUniqueKeys((Obj)Kw.intern((Str)null, (Str)"line"), (Obj)523, (Obj)Kw.intern((Str)null, (Str)"column"), (Obj)4, (Obj)Kw.intern((Str)null, (Str)"source-span"), Rg.mapUniqueKeys((Obj)Kw.intern((Str)null, (Str)"start-line"), (Obj)523, (Obj)Kw.intern((Str)null, (Str)"start-column"), (Obj)4, (Obj)Kw.intern((Str)null, (Str)"end-line"), (Obj)527, (Obj)Kw.intern((Str)null, (Str)"end-column"), (Obj)12))), (Obj)Kw.intern((Str)null, (Str)"default"), (IRf)Rg.var("clojure.core", "global-hierarchy")));
				// The metadata is set again after binding, so both branches end with the same doc
				// and file entries.
				v.setMeta((IPr)Rg.mapUniqueKeys((Obj)Kw.intern((Str)null, (Str)"doc"), "[context event perform]\n  处理的 event 有两种 :game-flow/new-game-state :game-flow/new-game-data\n  分发类型包括 :game-operation（含 setup/advance）\n  :countdown :managed :game-money-change :op-id/game-latest", (Obj)Kw.intern((Str)null, (Str)"file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_perform.clj"));
			}
		}
	}
}

/// <summary>
/// Fallback method for update-perform. It ignores all three arguments and returns nil for every
/// event.
/// </summary>
public class DefaultUpdatePerform : AFn {
	public DefaultUpdatePerform() {}

	public override Obj invoke(Obj i, Obj m, Obj p) {
		return null;
	}

	public override bool HasArity(int n) {
		if (n == 3) {
			return true;
		}
		return false;
	}
}

namespace nornerio.integrated_client.design.game {
	public static class game_perform_expr_41 {
		/// <summary>
		/// Registers the fallback under :default. update-perform must already hold a MultiFn or the
		/// cast fails, so game_perform_expr_40 has to run first.
		/// </summary>
		public static void eval() {
			((cM)RT.var("nornerio.integrated-client.design.game.game-perform", "update-perform").getRawRoot()).addMethod((Obj)Kw.intern((Str)null, (Str)"default"), new DefaultUpdatePerform());
		}
	}
}

/// <summary>
/// move-timeline method for the :setup dispatch value. From the environment, the step and a
/// hyperlink, it builds a timeline with duration 1500 that plays the initial deal and can also show
/// the base score, then fires the hyperlink again later.
/// </summary>
public class SetupMoveTimeline : AFn {
	static SetupMoveTimeline() {
		UseBaseScoreKey = (Kw)Rg.keyword((Str)null, "use-base-score?");
		FSubGameSummaryKey = (Kw)Rg.keyword("design", "f-sub-game-summary");
		DurationKey = (Kw)Rg.keyword((Str)null, "duration");
		StateKey = (Kw)Rg.keyword((Str)null, "state");
		TriggersKey = (Kw)Rg.keyword((Str)null, "triggers");
		InitDeckKey = (Kw)Rg.keyword("card-anim", "init-deck");
		InstantMoveKey = (Kw)Rg.keyword((Str)null, "instant-move?");
		CardAnimKey = (Kw)Rg.keyword((Str)null, "card-anim");
		HyperlinksKey = (Kw)Rg.keyword((Str)null, "hyperlinks");
		BaseScoreViewVar = Rg.var("nornerio.integrated-client.design.game.game-perform", "base-score-view");
		AssocVar = Rg.var("clojure.core", "assoc");
		SeqVar = Rg.var("clojure.core", "seq");
		SeqPredicateVar = Rg.var("clojure.core", "seq?");
	}

	internal static Kw UseBaseScoreKey;
	internal static Kw FSubGameSummaryKey;
	internal static Kw DurationKey;
	internal static Kw StateKey;
	internal static Kw TriggersKey;
	internal static Kw InitDeckKey;
	internal static Kw InstantMoveKey;
	internal static Kw CardAnimKey;
	internal static Kw HyperlinksKey;
	internal static Var BaseScoreViewVar;
	internal static Var AssocVar;
	internal static Var SeqVar;
	internal static Var SeqPredicateVar;

	public SetupMoveTimeline() {}

	/// <summary>
	/// env must carry :design/f-sub-game-summary as something callable, such as a map or a
	/// function. It is called with the step's :state to fetch a summary entry. If env lacks that
	/// key, sub is null and the call throws NullReferenceException. A nil entry reads
	/// :use-base-score? as nil, so the base score view is left out. Seq arguments are turned into
	/// maps before each lookup.
	/// </summary>
	public override APersistentMap invokeTyped(Obj env, Obj s, Obj i) {
		Obj envIsSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(env);
		Obj envMap = (envIsSeq is bool ? (bool)envIsSeq : envIsSeq != null) ? PHm.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)env)) : env;
		Obj sub = Rg.get(envMap, FSubGameSummaryKey);
		Obj sIsSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(s);
		Obj sMap = (sIsSeq is bool ? (bool)sIsSeq : sIsSeq != null) ? PHm.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)s)) : s;
		Obj state = Rg.get(sMap, StateKey);
		Obj entry = ((IFn)sub).invoke(state);
		Obj entryIsSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(entry);
		Obj entryMap = (entryIsSeq is bool ? (bool)entryIsSeq : entryIsSeq != null) ? PHm.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)entry)) : entry;
		Obj useBaseScore = Rg.get(entryMap, UseBaseScoreKey);
		// The first trigger has no offset and uses i with :card-anim set to :card-anim/init-deck
		// and :instant-move? set to true. When :use-base-score? is false or nil, the second slot
		// of its hyperlink vector holds nil rather than being left out.
		return (APersistentMap)Rg.mapUniqueKeys(
			(Obj)DurationKey, 1500L,
			(Obj)TriggersKey, Rg.vector(
				Rg.mapUniqueKeys(
					(Obj)HyperlinksKey, Rg.vector(
						((IFn)AssocVar.getRawRoot()).invoke(i, CardAnimKey, InitDeckKey, InstantMoveKey, Magic.Constants.True),
						(useBaseScore is bool ? (bool)useBaseScore : useBaseScore != null) ? ((IFn)BaseScoreViewVar.getRawRoot()).invoke(entryMap) : null)),
				// The dealt state closes the deal, as the :deal timeline does: a game whose rules deal in setup shows its hands.
				Rg.mapUniqueKeys((Obj)Kw.intern((Str)null, (Str)"start-offset"), 1000L, (Obj)HyperlinksKey, Rg.vector(i))));
	}

	/// <summary>
	/// Untyped entry point that the MultiFn calls; it returns invokeTyped's map.
	/// </summary>
	public override Obj invoke(Obj env, Obj s, Obj i) {
		return invokeTyped(env, s, i);
	}

	public override bool HasArity(int n) {
		if (n == 3) {
			return true;
		}
		return false;
	}
}

namespace nornerio.integrated_client.design.game {
	public static class game_perform_expr_42 {
		/// <summary>
		/// Adds the :setup method. move-timeline must already be bound to a MultiFn when this runs,
		/// or the cast fails.
		/// </summary>
		public static void eval() {
			((cM)RT.var("nornerio.integrated-client.design.game.game-perform", "move-timeline").getRawRoot()).addMethod((Obj)Kw.intern((Str)null, (Str)"setup"), new SetupMoveTimeline());
		}
	}
}

/// <summary>
/// move-timeline method for :setup-next. It does the same summary lookup as the :setup method but
/// builds a single trigger, with the hyperlinks from clear-status-view-on-sub-game-end and
/// playing-status-hyperlink placed ahead of the deal.
/// </summary>
public class SetupNextMoveTimeline : AFn {
	static SetupNextMoveTimeline() {
		UseBaseScoreKey = (Kw)Rg.keyword((Str)null, "use-base-score?");
		FSubGameSummaryKey = (Kw)Rg.keyword("design", "f-sub-game-summary");
		DurationKey = (Kw)Rg.keyword((Str)null, "duration");
		StateKey = (Kw)Rg.keyword((Str)null, "state");
		TriggersKey = (Kw)Rg.keyword((Str)null, "triggers");
		InitDeckKey = (Kw)Rg.keyword("card-anim", "init-deck");
		InstantMoveKey = (Kw)Rg.keyword((Str)null, "instant-move?");
		CardAnimKey = (Kw)Rg.keyword((Str)null, "card-anim");
		HyperlinksKey = (Kw)Rg.keyword((Str)null, "hyperlinks");
		IntoVar = Rg.var("clojure.core", "into");
		ClearStatusViewOnSubGameEndVar = Rg.var("nornerio.integrated-client.design.game.game-perform", "clear-status-view-on-sub-game-end");
		BaseScoreViewVar = Rg.var("nornerio.integrated-client.design.game.game-perform", "base-score-view");
		PlayingStatusHyperlinkVar = Rg.var("nornerio.integrated-client.design.game.game-perform", "playing-status-hyperlink");
		AssocVar = Rg.var("clojure.core", "assoc");
		SeqVar = Rg.var("clojure.core", "seq");
		SeqPredicateVar = Rg.var("clojure.core", "seq?");
		ConjVar = Rg.var("clojure.core", "conj");
	}

	internal static Kw UseBaseScoreKey;
	internal static Kw FSubGameSummaryKey;
	internal static Kw DurationKey;
	internal static Kw StateKey;
	internal static Kw TriggersKey;
	internal static Kw InitDeckKey;
	internal static Kw InstantMoveKey;
	internal static Kw CardAnimKey;
	internal static Kw HyperlinksKey;
	internal static Var IntoVar;
	internal static Var ClearStatusViewOnSubGameEndVar;
	internal static Var BaseScoreViewVar;
	internal static Var PlayingStatusHyperlinkVar;
	internal static Var AssocVar;
	internal static Var SeqVar;
	internal static Var SeqPredicateVar;
	internal static Var ConjVar;

	public SetupNextMoveTimeline() {}

	/// <summary>
	/// The hyperlink collection is built by conj-ing playing-status-hyperlink onto
	/// clear-status-view-on-sub-game-end, then adding the deal hyperlink and the optional base
	/// score view with into. With a vector root the order is the cleanup entries, the playing
	/// status, the deal, then the base score or nil. conj and into follow the root's collection
	/// type, so a list root would put new items at the front instead. Unlike :setup, no delayed
	/// second trigger is added.
	/// </summary>
	public override APersistentMap invokeTyped(Obj env, Obj s, Obj i) {
		Obj envIsSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(env);
		Obj envMap = (envIsSeq is bool ? (bool)envIsSeq : envIsSeq != null) ? PHm.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)env)) : env;
		Obj sub = Rg.get(envMap, FSubGameSummaryKey);
		Obj sIsSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(s);
		Obj sMap = (sIsSeq is bool ? (bool)sIsSeq : sIsSeq != null) ? PHm.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)s)) : s;
		Obj state = Rg.get(sMap, StateKey);
		Obj entry = ((IFn)sub).invoke(state);
		Obj entryIsSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(entry);
		Obj entryMap = (entryIsSeq is bool ? (bool)entryIsSeq : entryIsSeq != null) ? PHm.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)entry)) : entry;
		Obj useBaseScore = Rg.get(entryMap, UseBaseScoreKey);
		return (APersistentMap)Rg.mapUniqueKeys(
			(Obj)DurationKey, 1500L,
			(Obj)TriggersKey, Rg.vector(
				Rg.mapUniqueKeys(
					(Obj)HyperlinksKey, ((IFn)IntoVar.getRawRoot()).invoke(
						((IFn)ConjVar.getRawRoot()).invoke(ClearStatusViewOnSubGameEndVar.getRawRoot(), PlayingStatusHyperlinkVar.getRawRoot()),
						Rg.vector(
							((IFn)AssocVar.getRawRoot()).invoke(i, CardAnimKey, InitDeckKey, InstantMoveKey, Magic.Constants.True),
							(useBaseScore is bool ? (bool)useBaseScore : useBaseScore != null) ? ((IFn)BaseScoreViewVar.getRawRoot()).invoke(entryMap) : null)))));
	}

	/// <summary>
	/// Untyped entry point that the MultiFn calls; it returns invokeTyped's map.
	/// </summary>
	public override Obj invoke(Obj env, Obj s, Obj i) {
		return invokeTyped(env, s, i);
	}

	public override bool HasArity(int n) {
		if (n == 3) {
			return true;
		}
		return false;
	}
}

namespace nornerio.integrated_client.design.game {
	public static class game_perform_expr_43 {
		/// <summary>
		/// Adds the :setup-next method, under the same requirement that move-timeline already holds
		/// a MultiFn.
		/// </summary>
		public static void eval() {
			((cM)RT.var("nornerio.integrated-client.design.game.game-perform", "move-timeline").getRawRoot()).addMethod((Obj)Kw.intern((Str)null, (Str)"setup-next"), new SetupNextMoveTimeline());
		}
	}
}

/// <summary>
/// Root function of reset-countdown-timeline. For an sn it returns a timeline that takes no time,
/// clears the stored countdown and makes the countdown view inactive.
/// </summary>
public class ResetCountdownTimeline : AFn {
	static ResetCountdownTimeline() {
		BridgeViewIdKey = (Kw)Rg.keyword((Str)null, "bridge-view-id");
		BridgeViewTypeKey = (Kw)Rg.keyword("hyperlink.type", "bridge-view");
		HyperlinkTypeKey = (Kw)Rg.keyword("hyperlink", "type");
		DbTypeKey = (Kw)Rg.keyword("hyperlink.type", "db");
		DurationKey = (Kw)Rg.keyword((Str)null, "duration");
		TriggersKey = (Kw)Rg.keyword((Str)null, "triggers");
		CountdownResetKey = (Kw)Rg.keyword((Str)null, "countdown-reset");
		AssocInKey = (Kw)Rg.keyword("db", "assoc-in");
		TimelineIdKey = (Kw)Rg.keyword((Str)null, "timeline-id");
		CountdownKey = (Kw)Rg.keyword((Str)null, "countdown");
		ActiveKey = (Kw)Rg.keyword((Str)null, "active");
		HyperlinksKey = (Kw)Rg.keyword((Str)null, "hyperlinks");
		DbTxKey = (Kw)Rg.keyword((Str)null, "db-tx");
		SortIndexKey = (Kw)Rg.keyword((Str)null, "sort-index");
		CountdownViewKey = (Kw)Rg.keyword((Str)"bridge-view-id", (Str)"countdown-view");
		GameViewKey = (Kw)Rg.keyword((Str)null, "game-view");
		SnSortCoefVar = Rg.var("nornerio.integrated-client.design.game.game-perform", "sn-sort-coef");
		MinusVar = Rg.var("clojure.core", "-");
		TimelineIdVar = Rg.var("nornerio.integrated-client.design.game.game-perform", "timeline-id");
		MultiplyVar = Rg.var("clojure.core", "*");
	}

	internal static Kw BridgeViewIdKey;
	internal static Kw BridgeViewTypeKey;
	internal static Kw HyperlinkTypeKey;
	internal static Kw DbTypeKey;
	internal static Kw DurationKey;
	internal static Kw TriggersKey;
	internal static Kw CountdownResetKey;
	internal static Kw AssocInKey;
	internal static Kw TimelineIdKey;
	internal static Kw CountdownKey;
	internal static Kw ActiveKey;
	internal static Kw HyperlinksKey;
	internal static Kw DbTxKey;
	internal static Kw SortIndexKey;
	internal static Kw CountdownViewKey;
	internal static Kw GameViewKey;
	internal static Var SnSortCoefVar;
	internal static Var MinusVar;
	internal static Var TimelineIdVar;
	internal static Var MultiplyVar;

	public ResetCountdownTimeline() {}

	/// <summary>
	/// sort-index is sn times sn-sort-coef minus one, so in ascending order it sorts ahead of any
	/// timeline whose sort-index is exactly that product; for example, with a coefficient of 10 and
	/// sn 3 it is 29. The id comes from timeline-id with :countdown-reset as its second argument. A
	/// single trigger holds two hyperlinks in this order: a db transaction that assoc-ins nil at
	/// [:game-view :countdown], then a bridge-view hyperlink that sets
	/// :bridge-view-id/countdown-view to inactive.
	/// </summary>
	public override APersistentMap invokeTyped(Obj sn) {
		return (APersistentMap)Rg.mapUniqueKeys(
			(Obj)TimelineIdKey, ((IFn)TimelineIdVar.getRawRoot()).invoke(sn, (Obj)CountdownResetKey),
			(Obj)SortIndexKey, ((IFn)MinusVar.getRawRoot()).invoke(((IFn)MultiplyVar.getRawRoot()).invoke(sn, SnSortCoefVar.getRawRoot()), 1L),
			(Obj)DurationKey, 0L,
			(Obj)TriggersKey, Rg.vector(
				Rg.mapUniqueKeys(
					(Obj)HyperlinksKey, Rg.vector(
						Rg.mapUniqueKeys(
							(Obj)HyperlinkTypeKey, (Obj)DbTypeKey,
							(Obj)DbTxKey, Rg.vector(
								Rg.vector((Obj)AssocInKey, Rg.vector((Obj)GameViewKey, (Obj)CountdownKey), null))),
						Rg.mapUniqueKeys((Obj)HyperlinkTypeKey, (Obj)BridgeViewTypeKey, (Obj)BridgeViewIdKey, (Obj)CountdownViewKey, (Obj)ActiveKey, Magic.Constants.False)))));
	}

	/// <summary>
	/// Untyped entry point; it returns the same map as invokeTyped.
	/// </summary>
	public override Obj invoke(Obj sn) {
		return invokeTyped(sn);
	}

	/// <summary>
	/// Accepts only the single sn argument.
	/// </summary>
	public override bool HasArity(int n) {
		if (n == 1) {
			return true;
		}
		return false;
	}
}

namespace nornerio.integrated_client.design.game {
	/// <summary>本 sn 的 game-operation 开始前，清除上一步残留的倒计时视图。
	///  同 sn 若紧随其后有 countdown 事件，op 播完后由 countdown-timeline 恢复显示。
	/// </summary>
	public static class game_perform_expr_44 {
		/// <summary>
		/// Binds a new ResetCountdownTimeline as the var's root, then replaces the var's metadata
		/// with the arglists [sn], the doc and the source position.
		/// </summary>
		public static void eval() {
			Var v = (Var)Rg.var("nornerio.integrated-client.design.game.game-perform", "reset-countdown-timeline");
			v.bindRoot(new ResetCountdownTimeline());
			v.setMeta((IPr)Rg.mapUniqueKeys((Obj)Kw.intern((Str)null, (Str)"arglists"), cPL.create((IList)new Obj[] {
				Rg.vector(Symbol.intern((Str)null, (Str)"sn"))
			}), (Obj)Kw.intern((Str)null, (Str)"doc"), "本 sn 的 game-operation 开始前，清除上一步残留的倒计时视图。\n   同 sn 若紧随其后有 countdown 事件，op 播完后由 countdown-timeline 恢复显示。", (Obj)Kw.intern((Str)null, (Str)"source-span"), Rg.mapUniqueKeys((Obj)Kw.intern((Str)null, (Str)"start-line"), (Obj)552, (Obj)Kw.intern((Str)null, (Str)"start-column"), (Obj)2, (Obj)Kw.intern((Str)null, (Str)"end-line"), (Obj)563, (Obj)Kw.intern((Str)null, (Str)"end-column"), (Obj)60), (Obj)Kw.intern((Str)null, (Str)"column"), (Obj)2, (Obj)Kw.intern((Str)null, (Str)"line"), (Obj)552, (Obj)Kw.intern((Str)null, (Str)"file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_perform.clj"));
		}
	}
}
