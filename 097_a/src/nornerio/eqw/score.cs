/*
 * Builds the callable pieces of a scoring namespace. These are an updater that fills
 * [:independence :records] on a score, a multimethod that dispatches per-rule point calculations
 * on the rule's :type, and a raise-multiplier step that scales non-boss totals and gives the boss
 * the negated sum. It also defines small closures for camp points, round multipliers, player
 * summaries and total multipliers. The factory and the ApplyRaiseMuls step build closure objects
 * and set their instance fields before invoking them, so each field must be assigned before invoke
 * runs. The static Define methods install these objects as Var roots and attach arglists and doc
 * metadata.
 */
using System;
using clojure.lang;
using Magic;

/// <summary>
/// Two-argument function (score, game-summary) that returns the score with merged independence
/// records, or the score unchanged when there are none.
/// </summary>
public class IndependenceRecordsUpdater : AFunction {

	internal static Keyword StartLineKey;

	internal static Keyword SourceSpanKey;

	internal static Keyword IndependenceKey;

	internal static Keyword EndColumnKey;

	internal static Keyword ColumnKey;

	internal static Keyword RecordsKey;

	internal static Keyword LineKey;

	internal static Keyword EndLineKey;

	internal static Keyword StartColumnKey;

	internal static Var IntoVar;

	internal static  Var ScoreIndependenceVar;

	internal static  Var IsSomeVar;

	internal static  Var SeqVar;

	internal static  Var GetInVar;

	internal static  Var VecVar;

	internal static  Var AssocInVar;

	internal static  Var MapcatVar;

	/// <summary>
	/// Rule collection captured by the factory. It is read only when the game summary has no
	/// [:independence :records] value.
	/// </summary>
	internal object FallbackValue;

	/// <summary>
	/// Vars are resolved once here, but invoke reads getRawRoot on every call, so a later rebinding
	/// of any of these roots is picked up.
	/// </summary>
	static IndependenceRecordsUpdater() {
		StartLineKey = Keyword.intern(null, "start-line");
		SourceSpanKey = Keyword.intern(null, "source-span");
		IndependenceKey = Keyword.intern(null, "independence");
		EndColumnKey = Keyword.intern(null, "end-column");
		ColumnKey = Keyword.intern(null, "column");
		RecordsKey = Keyword.intern(null, "records");
		LineKey = Keyword.intern(null, "line");
		EndLineKey = Keyword.intern(null, "end-line");
		StartColumnKey = Keyword.intern(null, "start-column");
		IntoVar = RT.var("clojure.core", "into");
		ScoreIndependenceVar = RT.var("nornerio.eqw.score", "score-independence");
		IsSomeVar = RT.var("clojure.core", "some?");
		SeqVar = RT.var("clojure.core", "seq");
		GetInVar = RT.var("clojure.core", "get-in");
		VecVar = RT.var("clojure.core", "vec");
		AssocInVar = RT.var("clojure.core", "assoc-in");
		MapcatVar = RT.var("clojure.core", "mapcat");
	}

	public override Object invoke(Object score, Object gameSummary) {
		// Takes the element at index 0 of the records vector, because records are stored as a
		// one-element vector that wraps the whole record list (see the assoc-in below).
		Object precomputed = ((IFn)GetInVar.getRawRoot()).invoke(gameSummary, RT.vector(IndependenceKey, RecordsKey, 0L));
		Object hasRecordsValue = ((IFn)IsSomeVar.getRawRoot()).invoke(((IFn)GetInVar.getRawRoot()).invoke(gameSummary, RT.vector(IndependenceKey, RecordsKey)));
		// some? yields a boolean, so this is true whenever the records key holds anything non-nil,
		// even an empty vector or false.
		bool hasRecords = hasRecordsValue is bool ? (bool)hasRecordsValue : hasRecordsValue != null;
		// With precomputed records present the rules become nil, and mapcat over nil yields an
		// empty sequence, so nothing is recomputed.
		Object rules = hasRecords ? null : this.FallbackValue;
		IFn vecFn = (IFn)VecVar.getRawRoot();
		IFn mapcatFn = (IFn)MapcatVar.getRawRoot();
		// The rule closure receives the game summary as context before mapcat calls it once per
		// rule; vec turns the concatenated output into a vector.
		ScoreIndependenceRule scoreRule = new ScoreIndependenceRule();
		scoreRule.Context = gameSummary;
		Object computed = vecFn.invoke(mapcatFn.invoke(((IObj)scoreRule).withMeta(RT.mapUniqueKeys(LineKey, 229, ColumnKey, 36, SourceSpanKey, RT.mapUniqueKeys(StartLineKey, 229, StartColumnKey, 36, EndLineKey, 229, EndColumnKey, 85))), rules));
		// vec of a nil precomputed value gives [], so merged holds just the computed records in
		// the fallback case. Example: records [[r1 r2]] with no rules gives merged [r1 r2].
		Object merged = ((IFn)IntoVar.getRawRoot()).invoke(((IFn)VecVar.getRawRoot()).invoke(precomputed), computed);
		// Writes [merged] rather than merged to keep the wrapping that the index-0 read above
		// expects. When merged is empty the score is returned untouched instead of getting an
		// empty entry.
		return ((IFn)SeqVar.getRawRoot()).invoke(merged) != null ? ((IFn)AssocInVar.getRawRoot()).invoke(score, RT.vector(IndependenceKey, RecordsKey), RT.vector(merged)) : score;
	}

	/// <summary>
	/// Only the two-argument form is reported; any other count returns false.
	/// </summary>
	public override bool HasArity(int i) {
		if (i != 2) {
			return false;
		}

		return true;
	}

}

/// <summary>
/// One-argument factory that closes over a rule collection and returns an
/// IndependenceRecordsUpdater carrying it.
/// </summary>
public class IndependenceFunctionFactory : AFunction, Magic.Function<IObj, Object> {

	internal static Keyword StartLineKey;

	internal static Keyword SourceSpanKey;

	internal static Keyword IndependenceKey;

	internal static Keyword EndColumnKey;

	internal static Keyword ColumnKey;

	internal static Keyword RecordsKey;

	internal static Keyword LineKey;

	internal static Keyword EndLineKey;

	internal static Keyword StartColumnKey;

	internal static Var IntoVar;

	internal static  Var ScoreIndependenceVar;

	internal static  Var IsSomeVar;

	internal static  Var SeqVar;

	internal static  Var GetInVar;

	internal static  Var VecVar;

	internal static  Var AssocInVar;

	internal static  Var MapcatVar;

	static IndependenceFunctionFactory() {
		StartLineKey = Keyword.intern(null, "start-line");
		SourceSpanKey = Keyword.intern(null, "source-span");
		IndependenceKey = Keyword.intern(null, "independence");
		EndColumnKey = Keyword.intern(null, "end-column");
		ColumnKey = Keyword.intern(null, "column");
		RecordsKey = Keyword.intern(null, "records");
		LineKey = Keyword.intern(null, "line");
		EndLineKey = Keyword.intern(null, "end-line");
		StartColumnKey = Keyword.intern(null, "start-column");
		IntoVar = RT.var("clojure.core", "into");
		ScoreIndependenceVar = RT.var("nornerio.eqw.score", "score-independence");
		IsSomeVar = RT.var("clojure.core", "some?");
		SeqVar = RT.var("clojure.core", "seq");
		GetInVar = RT.var("clojure.core", "get-in");
		VecVar = RT.var("clojure.core", "vec");
		AssocInVar = RT.var("clojure.core", "assoc-in");
		MapcatVar = RT.var("clojure.core", "mapcat");
	}

	/// <summary>
	/// A new updater is created per call, so updaters made from different rule sets never share
	/// their FallbackValue.
	/// </summary>
	public IObj invokeTyped(Object independentRules) {
		IndependenceRecordsUpdater updater = new IndependenceRecordsUpdater();
		updater.FallbackValue = independentRules;
		return ((IObj)updater).withMeta(RT.mapUniqueKeys(LineKey
		                                           , 224, ColumnKey, 4, SourceSpanKey, RT.mapUniqueKeys(StartLineKey, 224, StartColumnKey, 4, EndLineKey
		                                                                              , 234, EndColumnKey, 24)));
	}

	/// <summary>
	/// The untyped entry point delegates so that both call paths return the same metadata-carrying
	/// updater.
	/// </summary>
	public override Object invoke(Object independentRules) {
		return this.invokeTyped(independentRules);
	}

	public override bool HasArity(int i) {
		if (i != 1) {
			return false;
		}

		return true;
	}

}

namespace nornerio.eqw {
	public static class score_expr_24 {

		/// <summary>
		/// Binds the factory as the root of mk-score-independence, so callers resolving that Var
		/// get a fresh factory instance after each run.
		/// </summary>
		public static  void DefineIndependenceScore() {
			Var independenceVar = RT.var("nornerio.eqw.score", "mk-score-independence");
			independenceVar.bindRoot(new IndependenceFunctionFactory());
			// setMeta replaces the Var's metadata wholesale with arglists, doc, source-span,
			// column, line and file entries.
			independenceVar.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists")
			                           , clojure.lang.PersistentList.create(new object[] {
			                           	RT.vector(Symbol.intern(null, "independent-rules"))
			                           }), Keyword.intern(null, "doc")
			                           , "Makes a function to calculate independence points and update the score.\n   当 game-summary 含 [:independence :records] 时（逐步预计算模式），只使用预计算记录；\n   否则从规则全量计算。"
			                           , Keyword.intern(null, "source-span")
			                           , RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 219
			                                              , Keyword.intern(null, "start-column")
			                                              , 2, Keyword.intern(null
			                                                                  , "end-line"), 234, Keyword.intern(null, "end-column")
			                                              , 25), Keyword.intern(null, "column"), 2
			                           , Keyword.intern(null, "line"), 219, Keyword.intern(null
			                                                                               , "file")
			                           ,
			                           "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/score.cljc"));
		}

	}

	public static class score_expr_25 {

		public static  void Placeholder() {
			
		}

	}

}

/// <summary>
/// Dispatch function for the single-rule-points multimethod. It returns the rule's :type value and
/// ignores the second argument.
/// </summary>
public class RuleTypeSelector : AFunction {

	internal static Keyword TypeKey;

	static RuleTypeSelector() {
		TypeKey = Keyword.intern(null, "type");
	}

	public override Object invoke(Object rule, Object context) {
		return TypeKey.invoke(rule);
	}

	public override bool HasArity(int i) {
		if (i != 2) {
			return false;
		}

		return true;
	}

}

namespace nornerio.eqw {

	public static class score_expr_26 {

		/// <summary>
		/// Follows defmulti semantics: metadata is set first, and a new MultiFn is bound only when
		/// the Var has no root or its root is not already a MultiFn.
		/// </summary>
		public static  void DefineSingleRulePoints() {
			Var declaredVar = RT.var("nornerio.eqw.score", "single-rule-points");
			declaredVar.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "doc")
			                               , "Calculate points of every players from a single rule,\n   the rule contain `:type` and `:opts` field"
			                               , Keyword.intern(null, "file")
			                               ,
			                               "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/score.cljc"));
			Var existingVar = declaredVar;
			bool hasRoot = existingVar.hasRoot();
			Var definedVar;
			// When hasRoot is false the inner expression is false and a MultiFn is created. When
			// the root already derefs to a MultiFn the branch is skipped, so methods registered on
			// it survive a rerun.
			if (!(hasRoot ? ((IDeref)existingVar).deref() is MultiFn : hasRoot)) {
				definedVar = RT.var("nornerio.eqw.score", "single-rule-points");
				// The MultiFn dispatches via RuleTypeSelector, falls back to methods registered
				// under :default, and resolves isa? relations through the global-hierarchy Var.
				definedVar.bindRoot(new MultiFn("single-rule-points", (IFn)((IObj)new RuleTypeSelector()).withMeta(
				                         RT.mapUniqueKeys(Keyword.intern(null, "line"), 273
				                                          , Keyword.intern(null, "column"), 4
				                                          , Keyword.intern(null, "source-span")
				                                          , RT.mapUniqueKeys(Keyword.intern(null
				                                                                            , "start-line")
				                                                             , 273, Keyword.intern(null, "start-column")
				                                                             , 4, Keyword.intern(null, "end-line"), 274
				                                                             , Keyword.intern(null, "end-column")
				                                                             , 18)))
				                         , Keyword.intern(null, "default")
				                         , (IRef)RT.var("clojure.core", "global-hierarchy")));
				// Metadata is set again after binding so the freshly created Var carries the doc
				// and file entries too.
				definedVar.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "doc")
				                             , "Calculate points of every players from a single rule,\n   the rule contain `:type` and `:opts` field"
				                             , Keyword.intern(null, "file")
				                             ,
				                             "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/score.cljc"));
			} else {
				definedVar = null;
			}
		}

	}

}

/// <summary>
/// keep-indexed callback. It returns the index for a player whose :boss? is truthy and nil
/// otherwise, so keep-indexed drops non-boss positions.
/// </summary>
public class BossFilter : AFunction {

	internal static Keyword BossKey;

	static BossFilter() {
		BossKey = Keyword.intern(null, "boss?");
	}

	public override Object invoke(Object index, Object player) {
		Object isBoss = BossKey.invoke(player);
		return (isBoss is bool ? (bool)isBoss : isBoss != null) ? index : null;
	}

	public override bool HasArity(int i) {
		if (i != 2) {
			return false;
		}

		return true;
	}

}

/// <summary>
/// mapv callback over (position, total) pairs that scales one non-boss total by its raise
/// multiplier.
/// </summary>
public class RaiseMultiplierReducer : AFunction {

	internal static Keyword ResultKey;

	internal static  Var EqualsVar;

	internal static  Var MultiplyVar;

	/// <summary>
	/// Index of the boss player, or nil when no player has a truthy :boss?.
	/// </summary>
	internal object BossId;

	/// <summary>
	/// Map keyed by [boss position] vectors whose values may hold a :result multiplier.
	/// </summary>
	internal object RaiseMuls;

	static RaiseMultiplierReducer() {
		ResultKey = Keyword.intern(null, "result");
		EqualsVar = RT.var("clojure.core", "=");
		MultiplyVar = RT.var("clojure.core", "*");
	}

	public override Object invoke(Object pos, Object total) {
		// Clojure = is used, so a long index from range matches a long boss index by value.
		Object isBoss = ((IFn)EqualsVar.getRawRoot()).invoke(pos, this.BossId);
		// The boss slot becomes nil so it can be removed before summing. Other totals are
		// multiplied by :result of the [boss pos] entry, defaulting to 1 when the entry or its
		// :result is missing. Example: boss 0, raiseMuls {[0 2] {:result 4}} and total -5 at pos 2
		// gives -20.
		return (isBoss is bool ? (bool)isBoss : isBoss != null) ? null : ((IFn)MultiplyVar.getRawRoot()).invoke(total
		                                                                         , ResultKey.invoke(RT
		                                                                                     .get(this.RaiseMuls
		                                                                                          , RT.vector(this.BossId, pos))
		                                                                                     , 1L));
	}

	public override bool HasArity(int i) {
		if (i != 2) {
			return false;
		}

		return true;
	}

}

/// <summary>
/// Three-argument step (totals, players, raiseMuls) that applies raise multipliers and keeps the
/// boss's total as the negated sum of everyone else's.
/// </summary>
public class ApplyRaiseMuls : AFunction {

	internal static Keyword BossKey;

	internal static Keyword StartLineKey;

	internal static Keyword SourceSpanKey;

	internal static Keyword EndColumnKey;

	internal static Keyword ColumnKey;

	internal static Keyword LineKey;

	internal static Keyword ResultKey;

	internal static Keyword EndLineKey;

	internal static Keyword StartColumnKey;

	internal static  Var FirstVar;

	internal static  Var MapvVar;

	internal static  Var MinusVar;

	internal static  Var ApplyVar;

	internal static  Var NotVar;

	internal static  Var RemoveVar;

	internal static  Var AssocVar;

	internal static  Var IsNilVar;

	internal static  Var CountVar;

	internal static  Var PlusVar;

	internal static  Var EqualsVar;

	internal static  Var RangeVar;

	internal static  Var KeepIndexedVar;

	internal static  Var MultiplyVar;

	static ApplyRaiseMuls() {
		BossKey = Keyword.intern(null, "boss?");
		StartLineKey = Keyword.intern(null, "start-line");
		SourceSpanKey = Keyword.intern(null, "source-span");
		EndColumnKey = Keyword.intern(null, "end-column");
		ColumnKey = Keyword.intern(null, "column");
		LineKey = Keyword.intern(null, "line");
		ResultKey = Keyword.intern(null, "result");
		EndLineKey = Keyword.intern(null, "end-line");
		StartColumnKey = Keyword.intern(null, "start-column");
		FirstVar = RT.var("clojure.core", "first");
		MapvVar = RT.var("clojure.core", "mapv");
		MinusVar = RT.var("clojure.core", "-");
		ApplyVar = RT.var("clojure.core", "apply");
		NotVar = RT.var("clojure.core", "not");
		RemoveVar = RT.var("clojure.core", "remove");
		AssocVar = RT.var("clojure.core", "assoc");
		IsNilVar = RT.var("clojure.core", "nil?");
		CountVar = RT.var("clojure.core", "count");
		PlusVar = RT.var("clojure.core", "+");
		EqualsVar = RT.var("clojure.core", "=");
		RangeVar = RT.var("clojure.core", "range");
		KeepIndexedVar = RT.var("clojure.core", "keep-indexed");
		MultiplyVar = RT.var("clojure.core", "*");
	}

	public override Object invoke(Object totals, Object players, Object raiseMuls) {
		Object test = raiseMuls;
		Object result;
		// A nil or false raiseMuls skips all work and returns totals as given.
		if (raiseMuls is bool ? (bool)test : test != null) {
			// range over this count supplies the positions paired with totals; mapv stops at the
			// shorter of the two sequences.
			int playerCount = RT.count(players);
			// first of the kept indices is the first boss position in player order; extra boss
			// flags after it are ignored.
			Object bossIndex = ((IFn)FirstVar.getRawRoot()).invoke(((IFn)KeepIndexedVar.getRawRoot()).invoke(((IObj)new BossFilter()).withMeta(RT.mapUniqueKeys(LineKey
			                                                                                                       , 284, ColumnKey, 42, SourceSpanKey, RT.mapUniqueKeys(StartLineKey, 284, StartColumnKey
			                                                                                                                                           , 42, EndLineKey
			                                                                                                                                           , 284, EndColumnKey, 71)))
			                                           , players));
			// Gives a vector with nil in the boss slot and scaled totals elsewhere.
			Object multiplied = ((IFn)MapvVar.getRawRoot()).invoke(((IObj)new RaiseMultiplierReducer { BossId = bossIndex, RaiseMuls = raiseMuls }).withMeta(RT.mapUniqueKeys(LineKey
			                                                                                                  , 285, ColumnKey, 25, SourceSpanKey, RT.mapUniqueKeys(StartLineKey, 285, StartColumnKey
			                                                                                                                                      , 25, EndLineKey
			                                                                                                                                      , 288, EndColumnKey, 83)))
			                                    , ((IFn)RangeVar.getRawRoot()).invoke(playerCount), totals);
			// Removing the nil boss slot leaves only numbers for +, and one-argument - negates.
			// Example: [nil 3 -20 2] sums to -15, so the boss gets 15. With no other entries, (+)
			// gives 0.
			Object bossTotal = ((IFn)MinusVar.getRawRoot()).invoke(((IFn)ApplyVar.getRawRoot()).invoke(PlusVar.getRawRoot()
			                                                           , ((IFn)RemoveVar.getRawRoot()).invoke(IsNilVar.getRawRoot(), multiplied)));
			// Puts the boss total back into the nil slot at the boss index, giving [15 3 -20 2] in
			// the example.
			result = ((IFn)AssocVar.getRawRoot()).invoke(multiplied, bossIndex, bossTotal);
		} else {
			result = totals;
		}
		return result;
	}

	public override bool HasArity(int i) {
		if (i != 3) {
			return false;
		}

		return true;
	}

}

namespace nornerio.eqw {

	public static class score_expr_27 {

		/// <summary>
		/// Installs ApplyRaiseMuls as the root of the private Var apply-raise-muls.
		/// </summary>
		public static  void DefineApplyRaiseMuls() {
			Var applyVar = RT.var("nornerio.eqw.score", "apply-raise-muls");
			applyVar.bindRoot(new ApplyRaiseMuls());
			// The private flag hides the Var from other namespaces' unqualified resolution; the
			// doc says raise-muls maps [boss pos] to maps holding :muls and :result.
			applyVar.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "private"), Constants.True
			                           , Keyword.intern(null, "arglists")
			                           , clojure.lang.PersistentList.create(new object[] {
			                           	RT.vector(Symbol.intern(null, "totals")
			                           	          , Symbol.intern(null, "players")
			                           	          , Symbol.intern(null, "raise-muls"))
			                           }), Keyword.intern(null, "doc")
			                           ,
			                           "应用加注倍数到各玩家的结算总数。\n   raise-muls 结构为 {[boss pos] {:muls [...] :result N}}，\n   取 :result 作为倍数，无 :result 时默认 1。"
			                           , Keyword.intern(null, "source-span"), RT.mapUniqueKeys(Keyword.intern(null
			                                                                                   , "start-line")
			                                                                   , 276, Keyword.intern(null, "start-column")
			                                                                   , 2, Keyword.intern(null
			                                                                                       , "end-line"), 291, Keyword.intern(null, "end-column")
			                                                                   , 44), Keyword.intern(null, "column"), 2
			                           , Keyword.intern(null, "line"), 276, Keyword.intern(null, "file")
			                           ,
			                           "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/score.cljc"));
		}

	}

	public static class score_expr_28 {

		public static  void Placeholder() {
			
		}

	}

}

/// <summary>
/// Maps an entry to a [camp 0] pair, reading :camp from the entry's second element. Example: [:a
/// {:camp :red}] gives [:red 0].
/// </summary>
public class CampInitialPoint : AFunction {

	internal static Keyword CampKey;

	internal static  Var SecondVar;

	internal static  Var VectorVar;

	static CampInitialPoint() {
		CampKey = Keyword.intern(null, "camp");
		SecondVar = RT.var("clojure.core", "second");
		VectorVar = RT.var("clojure.core", "vector");
	}

	public override Object invoke(Object entry) {
		return ((IFn)VectorVar.getRawRoot()).invoke(CampKey.invoke(((IFn)SecondVar.getRawRoot()).invoke(entry)), 0L);
	}

	public override bool HasArity(int i) {
		if (i != 1) {
			return false;
		}

		return true;
	}

}

/// <summary>
/// Reducing function that adds an entry's :point to the accumulator under the entry's :camp.
/// </summary>
public class CampPointAccumulator : AFunction {

	internal static Keyword CampKey;

	internal static Keyword PointKey;

	internal static  Var UpdateVar;

	internal static  Var SeqVar;

	internal static  Var PlusVar;

	internal static  Var IsSeqVar;

	static CampPointAccumulator() {
		CampKey = Keyword.intern(null, "camp");
		PointKey = Keyword.intern(null, "point");
		UpdateVar = RT.var("clojure.core", "update");
		SeqVar = RT.var("clojure.core", "seq");
		PlusVar = RT.var("clojure.core", "+");
		IsSeqVar = RT.var("clojure.core", "seq?");
	}

	/// <summary>
	/// Pairs with CampEntryMapper output, which carries :camp and :point keys.
	/// </summary>
	public override Object invoke(Object acc, Object campEntry) {
		Object entry = campEntry;
		Object isSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(entry);
		// A seq entry is treated as alternating keys and values and turned into a hash map, as
		// keyword-argument destructuring does; any other value is looked up directly.
		Object entryMap = (isSeq is bool ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)entry)) : entry;
		Object camp = RT.get(entryMap, CampKey);
		Object point = RT.get(entryMap, PointKey);
		// update applies + to the current value, so acc should already map the camp to a number,
		// as the [camp 0] pairs from CampInitialPoint provide. Example: {:red 0} plus {:camp :red
		// :point 5} gives {:red 5}.
		return ((IFn)UpdateVar.getRawRoot()).invoke(acc, camp, PlusVar.getRawRoot()
		                              , point);
	}

	public override bool HasArity(int i) {
		if (i != 2) {
			return false;
		}

		return true;
	}

}

/// <summary>
/// Turns a [type camp-info] entry into a {:type :camp :point} map whose point comes from
/// camp-points.
/// </summary>
public class CampEntryMapper : AFunction {

	internal static Keyword CampKey;

	internal static Keyword TypeKey;

	internal static Keyword PointKey;

	internal static  Var NthVar;

	internal static  Var SeqVar;

	internal static  Var IsSeqVar;

	internal static  Var CampPointsVar;

	/// <summary>
	/// Player collection passed through unchanged to camp-points.
	/// </summary>
	internal object Players;

	static CampEntryMapper() {
		CampKey = Keyword.intern(null, "camp");
		TypeKey = Keyword.intern(null, "type");
		PointKey = Keyword.intern(null, "point");
		NthVar = RT.var("clojure.core", "nth");
		SeqVar = RT.var("clojure.core", "seq");
		IsSeqVar = RT.var("clojure.core", "seq?");
		CampPointsVar = RT.var("nornerio.eqw.score", "camp-points");
	}

	public APersistentMap invokeTyped(Object campEntry) {
		Object entry = campEntry;
		// nth is given a nil default, so an entry shorter than two elements yields nil for the
		// missing parts instead of throwing.
		Object type = ((IFn)NthVar.getRawRoot()).invoke(entry, 0L, null);
		Object campInfo = ((IFn)NthVar.getRawRoot()).invoke(entry, 1L, null);
		Object isSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(campInfo);
		// The same seq-to-map handling as CampPointAccumulator lets camp-info arrive as key/value
		// pairs.
		Object campMap = (isSeq is bool ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)campInfo)) : campInfo;
		Object camp = RT.get(campMap, CampKey);
		Object whole = entry;
		// camp-points receives the whole entry, not just camp-info, together with the captured
		// players.
		return (APersistentMap)RT.mapUniqueKeys(TypeKey, type, CampKey, camp, PointKey, ((IFn)CampPointsVar.getRawRoot()).invoke(whole
		                                                                   , this.Players));
	}

	public override Object invoke(Object campEntry) {
		return this.invokeTyped(campEntry);
	}

	public override bool HasArity(int i) {
		if (i != 1) {
			return false;
		}

		return true;
	}

}

/// <summary>
/// Maps an entry to a [key multiplier] pair, where key is the entry's first element and the
/// multiplier comes from round-multiplier.
/// </summary>
public class RoundedMultiplierPair : AFunction {

	internal static  Var NthVar;

	internal static  Var RoundMultiplierVar;

	/// <summary>
	/// Subject and Options are captured values forwarded as the second and third arguments of
	/// round-multiplier.
	/// </summary>
	internal object Subject;

	internal object Options;

	static RoundedMultiplierPair() {
		NthVar = RT.var("clojure.core", "nth");
		RoundMultiplierVar = RT.var("nornerio.eqw.score", "round-multiplier");
	}

	public APersistentVector invokeTyped(Object roundEntry) {
		Object entry = roundEntry;
		Object key = ((IFn)NthVar.getRawRoot()).invoke(entry, 0L, null);
		Object whole = entry;
		// round-multiplier gets the whole entry, so it can read more than the key.
		return (APersistentVector)RT.vector(key, ((IFn)RoundMultiplierVar.getRawRoot()).invoke(whole, this.Subject, this.Options));
	}

	public override Object invoke(Object roundEntry) {
		return this.invokeTyped(roundEntry);
	}

	public override bool HasArity(int i) {
		if (i != 1) {
			return false;
		}

		return true;
	}

}

/// <summary>
/// Merges a captured base summary with the player's :boss? flag.
/// </summary>
public class PlayerSummaryMerger : AFunction {
	internal static Keyword BossKey;
	internal static  Var SelectKeysVar;
	internal static  Var MergeVar;

	/// <summary>
	/// Shared base map; the player's :boss? entry overrides any :boss? already in it.
	/// </summary>
	internal object BaseSummary;

	static PlayerSummaryMerger() {
		BossKey = Keyword.intern(null, "boss?");
		SelectKeysVar = RT.var("clojure.core", "select-keys");
		MergeVar = RT.var("clojure.core", "merge");
	}
	/// <summary>
	/// select-keys leaves out an absent key, so a player without :boss? keeps the base map's value
	/// instead of overwriting it with nil.
	/// </summary>
	public override Object invoke(Object player) {
		return
			((IFn)MergeVar.getRawRoot())
				.invoke(this.BaseSummary, ((IFn)SelectKeysVar.getRawRoot()).invoke(player, RT.vector(BossKey)));
	}

	public override bool HasArity(int i) {
		if (i != 1) {
			return false;
		}

		return true;
	}

}

/// <summary>
/// One-argument adapter that calls total-multiplier with a captured multiplier and the given
/// detail.
/// </summary>
public class TotalMultiplierCaller : AFunction {

	internal static  Var TotalMultiplierVar;

	/// <summary>
	/// Plain int field, so it holds 0 when the creator does not set it.
	/// </summary>
	internal int Multiplier;

	static TotalMultiplierCaller() {
		TotalMultiplierVar = RT.var("nornerio.eqw.score", "total-multiplier");
	}

	/// <summary>
	/// The int is boxed when passed, and total-multiplier is resolved per call through the Var
	/// root.
	/// </summary>
	public override Object invoke(Object detail) {
		return ((IFn)TotalMultiplierVar.getRawRoot()).invoke(this.Multiplier, detail);
	}

	public override bool HasArity(int i) {
		if (i != 1) {
			return false;
		}

		return true;
	}

}
