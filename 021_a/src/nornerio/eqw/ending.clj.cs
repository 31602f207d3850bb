/*
 * Computes chong-guan results for a player from the rule data in the game state's :chong-guan map.
 * player-chong-guan picks a rule set from the player's bid and boss status and runs
 * calc-chong-guan on it. It may then extend that result through append-order-nums, which stops at
 * the first rule set whose count is 0. calc-chong-guan maps each [keys rule] pair through the
 * chong-guan-info multimethod, whose :max and :ref methods are defined here, and folds the results
 * with append-chong-guan from {:count 0 :cards []}. Vars are looked up once in static
 * constructors, but their roots are read on every call, so the ending_expr classes must bind them
 * before any caller runs.
 */
using System.Collections;
using clojure.lang;

/// <summary>
/// Closure used by the :max method: each sub-rule is dispatched through chong-guan-info with the
/// same three trailing arguments.
/// </summary>
public class ChongGuanInfoFn : AFunction {
	internal static Var ChongGuanInfoVar;
	/// <summary>
	/// Set by the object initializer when MaxChongGuanFn creates the closure, and passed in this
	/// order as nums-info, all-nums-info and chong-guan.
	/// </summary>
	internal object FirstArg;
	internal object SecondArg;
	internal object ThirdArg;
	static ChongGuanInfoFn() {
		ChongGuanInfoVar = RT.var("nornerio.eqw.ending", "chong-guan-info");
	}
	public ChongGuanInfoFn() {
	}
	public override object invoke(object rule) {
		// Reading the root on each call goes through the multimethod's current method table, so
		// methods added later are seen.
		return ((IFn)ChongGuanInfoVar.getRawRoot()).invoke(rule, FirstArg, SecondArg, ThirdArg);
	}
	public override bool HasArity(int __cloj_n_args) {
		if (__cloj_n_args != 1) {
			return false;
		}
		return true;
	}
}

/// <summary>
/// The :max method of chong-guan-info: evaluates every alternative sub-rule and keeps the result
/// with the highest :count.
/// </summary>
public class MaxChongGuanFn : AFunction {
	internal static Keyword KeyStartLine;
	internal static Keyword KeySourceSpan;
	internal static Keyword KeyEndColumn;
	internal static Keyword KeyColumn;
	internal static Keyword KeyLine;
	internal static Keyword KeyCount;
	internal static Keyword KeyEndLine;
	internal static Keyword KeyStartColumn;
	internal static Var MaxKeyVar;
	internal static Var NthVar;
	internal static Var ChongGuanInfoVar;
	internal static Var ApplyVar;
	internal static Var MapVar;
	static MaxChongGuanFn() {
		KeyStartLine = Keyword.intern(null, "start-line");
		KeySourceSpan = Keyword.intern(null, "source-span");
		KeyEndColumn = Keyword.intern(null, "end-column");
		KeyColumn = Keyword.intern(null, "column");
		KeyLine = Keyword.intern(null, "line");
		KeyCount = Keyword.intern(null, "count");
		KeyEndLine = Keyword.intern(null, "end-line");
		KeyStartColumn = Keyword.intern(null, "start-column");
		MaxKeyVar = RT.var("clojure.core", "max-key");
		NthVar = RT.var("clojure.core", "nth");
		ChongGuanInfoVar = RT.var("nornerio.eqw.ending", "chong-guan-info");
		ApplyVar = RT.var("clojure.core", "apply");
		MapVar = RT.var("clojure.core", "map");
	}
	public MaxChongGuanFn() {
	}
	/// <summary>
	/// rule is a two-element sequence; only its second element, a collection of sub-rules, is used,
	/// and start is bound but never read. nth with a null default yields null for a missing element
	/// instead of throwing.
	/// </summary>
	public override object invoke(object rule, object nums_info, object all_nums_info, object chong_guan) {
		object start = ((IFn) NthVar.getRawRoot()).invoke(rule, 0L, null);
		object end = ((IFn) NthVar.getRawRoot()).invoke(rule, 1L, null);
		// Each sub-rule result is a map with :count, and apply max-key :count returns the largest.
		// On ties max-key returns the last one, so counts 1, 3, 3 give the result of the third
		// sub-rule.
		return ((IFn) ApplyVar.getRawRoot()).invoke(
			MaxKeyVar.getRawRoot(), KeyCount,
			((IFn) MapVar.getRawRoot()).invoke(
				((IObj) new ChongGuanInfoFn() {
					FirstArg = nums_info,
					SecondArg = all_nums_info,
					ThirdArg = chong_guan
				}).withMeta(RT.mapUniqueKeys(KeyLine, 253, KeyColumn, 14, KeySourceSpan,
				RT.mapUniqueKeys(KeyStartLine, 253, KeyStartColumn, 14, KeyEndLine, 253, KeyEndColumn, 83))),
				end));
	}
	public override bool HasArity(int __cloj_n_args) {
		if (__cloj_n_args != 4) {
			return false;
		}
		return true;
	}
}
namespace nornerio.eqw {
	/// <summary>
	/// Registers MaxChongGuanFn under the :max dispatch value. It must run before any rule of that
	/// kind is evaluated.
	/// </summary>
	public static class ending_expr_15 {
		public static void eval() {
			((MultiFn) RT.var("nornerio.eqw.ending", "chong-guan-info").getRawRoot()).addMethod(
			Keyword.intern(null, "max"), new MaxChongGuanFn());
		}
	}
}

namespace nornerio.eqw {
	public static class ending_expr_16 {
		public static void eval() {
		}
	}
}

/// <summary>
/// The :ref method of chong-guan-info: evaluates a rule set stored by key elsewhere in the
/// chong-guan map.
/// </summary>
public class RefRuleFn : AFunction {
	internal static Var NthVar;
	internal static Var CalcChongGuanVar;
	static RefRuleFn() {
		NthVar = RT.var("clojure.core", "nth");
		CalcChongGuanVar = RT.var("nornerio.eqw.ending", "calc-chong-guan");
	}
	public RefRuleFn() {
	}
	/// <summary>
	/// nums_info, the narrowed selection, is ignored here. The referenced rules are computed over
	/// all_nums_info, the full map, instead.
	/// </summary>
	public override object invoke(object rule, object nums_info, object all_nums_info, object chong_guan) {
		object start = ((IFn) NthVar.getRawRoot()).invoke(rule, 0L, null);
		object end = ((IFn) NthVar.getRawRoot()).invoke(rule, 1L, null);
		// end is used as a key into chong_guan. If the key is absent, rules is null, and
		// calc-chong-guan then returns its initial {:count 0 :cards []} because mapping over null
		// gives an empty sequence.
		object rules = RT.get(chong_guan, end);
		// Unlike the other calls in this document, deref honours a thread-local binding of
		// calc-chong-guan, not just its root.
		return ((IFn) CalcChongGuanVar.deref()).invoke(all_nums_info, rules, chong_guan);
	}
	public override bool HasArity(int __cloj_n_args) {
		if (__cloj_n_args != 4) {
			return false;
		}
		return true;
	}
}
namespace nornerio.eqw {
	public static class ending_expr_17 {
		public static void eval() {
			((MultiFn) RT.var("nornerio.eqw.ending", "chong-guan-info").getRawRoot()).addMethod(
			Keyword.intern(null, "ref"), new RefRuleFn());
		}
	}
}

namespace nornerio.eqw {
	public static class ending_expr_18 {
		public static void eval() {
		}
	}
}

/// <summary>
/// Per-pair step of calc-chong-guan: turns one [keys rule] pair into a chong-guan-info result.
/// </summary>
public class SelectKeysFn : AFunction {
	internal static Var NthVar;
	internal static Var SelectKeysVar;
	internal static Var ChongGuanInfoVar;
	internal object FirstArg;
	internal object SecondArg;
	static SelectKeysFn() {
		NthVar = RT.var("clojure.core", "nth");
		SelectKeysVar = RT.var("clojure.core", "select-keys");
		ChongGuanInfoVar = RT.var("nornerio.eqw.ending", "chong-guan-info");
	}
	public SelectKeysFn() {
	}
	/// <summary>
	/// start is a collection of keys; select-keys keeps only those present in all_nums_info, and
	/// that subset goes in as nums-info while the full map follows as all-nums-info. end is the
	/// rule that decides the multimethod dispatch.
	/// </summary>
	public override object invoke(object pair) {
		object start = ((IFn) NthVar.getRawRoot()).invoke(pair, 0L, null);
		object end = ((IFn) NthVar.getRawRoot()).invoke(pair, 1L, null);
		return ((IFn) ChongGuanInfoVar.getRawRoot()).invoke(end, ((IFn) SelectKeysVar.getRawRoot()).invoke(FirstArg,
		start), FirstArg, SecondArg);
	}
	public override bool HasArity(int __cloj_n_args) {
		if (__cloj_n_args != 1) {
			return false;
		}
		return true;
	}
}

/// <summary>
/// Implementation bound to calc-chong-guan: the shared entry point used by the :ref method, the
/// append-order-nums step and player-chong-guan.
/// </summary>
public class CalcChongGuanFn : AFunction {
	internal static Keyword KeyStartLine;
	internal static Keyword KeySourceSpan;
	internal static Keyword KeyEndColumn;
	internal static Keyword KeyColumn;
	internal static Keyword KeyLine;
	internal static Keyword KeyCount;
	internal static Keyword KeyCards;
	internal static Keyword KeyEndLine;
	internal static Keyword KeyStartColumn;
	internal static Var NthVar;
	internal static Var SelectKeysVar;
	internal static Var AppendChongGuanVar;
	internal static Var ChongGuanInfoVar;
	internal static Var ReduceVar;
	internal static Var MapVar;
	static CalcChongGuanFn() {
		KeyStartLine = Keyword.intern(null, "start-line");
		KeySourceSpan = Keyword.intern(null, "source-span");
		KeyEndColumn = Keyword.intern(null, "end-column");
		KeyColumn = Keyword.intern(null, "column");
		KeyLine = Keyword.intern(null, "line");
		KeyCount = Keyword.intern(null, "count");
		KeyCards = Keyword.intern(null, "cards");
		KeyEndLine = Keyword.intern(null, "end-line");
		KeyStartColumn = Keyword.intern(null, "start-column");
		NthVar = RT.var("clojure.core", "nth");
		SelectKeysVar = RT.var("clojure.core", "select-keys");
		AppendChongGuanVar = RT.var("nornerio.eqw.ending", "append-chong-guan");
		ChongGuanInfoVar = RT.var("nornerio.eqw.ending", "chong-guan-info");
		ReduceVar = RT.var("clojure.core", "reduce");
		MapVar = RT.var("clojure.core", "map");
	}
	public CalcChongGuanFn() {
	}
	/// <summary>
	/// Folds every per-pair result into the accumulator with append-chong-guan. For empty or null
	/// rules, reduce returns the initial {:count 0 :cards []} unchanged. map is lazy, so each pair
	/// is evaluated only when reduce reaches it.
	/// </summary>
	public override object invoke(object all_nums_info, object rules, object chong_guan) {
		return ((IFn) ReduceVar.getRawRoot()).invoke(
			AppendChongGuanVar.getRawRoot(),
			RT.mapUniqueKeys(KeyCount, 0L, KeyCards, PersistentVector.EMPTY),
			((IFn) MapVar.getRawRoot()).invoke(
				((IObj) new SelectKeysFn() {
					FirstArg = all_nums_info,
					SecondArg = chong_guan
				}).withMeta(RT.mapUniqueKeys(KeyLine, 354, KeyColumn, 14, KeySourceSpan,
				RT.mapUniqueKeys(KeyStartLine, 354, KeyStartColumn, 14, KeyEndLine, 356, KeyEndColumn, 58))),
				rules));
	}
	public override bool HasArity(int __cloj_n_args) {
		if (__cloj_n_args != 3) {
			return false;
		}
		return true;
	}
}
namespace nornerio.eqw {
	/// <summary>
	/// Binds calc-chong-guan's root and its doc metadata. Callers that reach the function through
	/// the var fail until this runs.
	/// </summary>
	public static class ending_expr_19 {
		public static void eval() {
			Var __cloj_var_0 = RT.var("nornerio.eqw.ending", "calc-chong-guan");
			__cloj_var_0.bindRoot(new CalcChongGuanFn());
			__cloj_var_0.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"),
			PersistentList.create((IList) new object[] {
				RT.vector(Symbol.intern(null, "all-nums-info"), Symbol.intern(null, "rules"), Symbol.intern(null,
				"chong-guan"))
			}), Keyword.intern(null, "doc"), "根据规则 `rules` 计算 `all-nums-info` 中的冲关数和冲关牌", Keyword.intern(null, "source-span"),
			RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 350, Keyword.intern(null, "start-column"), 2, Keyword.intern(null,
			"end-line"), 357, Keyword.intern(null, "end-column"), 57), Keyword.intern(null, "column"), 2, Keyword.intern(null,
			"line"), 350, Keyword.intern(null, "file"),
			"/Users/builder/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/ending.cljc"));
		}
	}
}

namespace nornerio.eqw {
	public static class ending_expr_20 {
		public static void eval() {
		}
	}
}

/// <summary>
/// Reducing step of append-order-nums: computes one rule set and either appends its result or ends
/// the whole reduction.
/// </summary>
public class AppendChongGuanReduceFn : AFunction {
	internal static Keyword KeyCount;
	internal static Var AppendChongGuanVar;
	internal static Var CalcChongGuanVar;
	internal static Var SeqVar;
	internal static Var EqualsVar;
	internal static Var IsSeqVar;
	internal static Var ReducedVar;
	/// <summary>
	/// FirstArg is the nums info and SecondArg the chong-guan map; both are fixed for every step of
	/// one reduction.
	/// </summary>
	internal object FirstArg;
	internal object SecondArg;
	static AppendChongGuanReduceFn() {
		KeyCount = Keyword.intern(null, "count");
		AppendChongGuanVar = RT.var("nornerio.eqw.ending", "append-chong-guan");
		CalcChongGuanVar = RT.var("nornerio.eqw.ending", "calc-chong-guan");
		SeqVar = RT.var("clojure.core", "seq");
		EqualsVar = RT.var("clojure.core", "=");
		IsSeqVar = RT.var("clojure.core", "seq?");
		ReducedVar = RT.var("clojure.core", "reduced");
	}
	public AppendChongGuanReduceFn() {
	}
	public override object invoke(object acc, object rules) {
		// rules is one element of rules-seq and is itself a full rule collection for
		// calc-chong-guan.
		object map__invoke_result = ((IFn) CalcChongGuanVar.getRawRoot()).invoke(FirstArg, rules, SecondArg);
		object is_seq = ((IFn) IsSeqVar.getRawRoot()).invoke(map__invoke_result);
		// A result that is a seq is treated as alternating keys and values and rebuilt as a hash
		// map. Any other value, normally already a map, is used as is.
		object map_or_not__invoke_result = RT.booleanCast(is_seq) ? PersistentHashMap.create((ISeq) ((IFn) SeqVar.getRawRoot()).invoke(
		map__invoke_result)) : map__invoke_result;
		object count = RT.get(map_or_not__invoke_result, KeyCount);
		// Only a count equal to 0 ends the fold. A missing :count gives null, which is not equal
		// to 0, so such a result is appended.
		object __test = ((IFn) EqualsVar.getRawRoot()).invoke(0L, count);
		if (RT.booleanCast(__test)) {
			// reduced stops reduce at once and returns acc without this result. For counts 2, 0, 5
			// only the first result is appended, and the third rule set is never computed.
			return ((IFn) ReducedVar.getRawRoot()).invoke(acc);
		}
		return ((IFn) AppendChongGuanVar.getRawRoot()).invoke(acc, map_or_not__invoke_result);
	}
	public override bool HasArity(int __cloj_n_args) {
		if (__cloj_n_args != 2) {
			return false;
		}
		return true;
	}
}

/// <summary>
/// Bound to append-order-nums: appends the results of an ordered list of rule sets until one yields
/// a count of 0.
/// </summary>
public class AppendOrderNumsFn : AFunction {
	internal static Keyword KeyStartLine;
	internal static Keyword KeySourceSpan;
	internal static Keyword KeyEndColumn;
	internal static Keyword KeyColumn;
	internal static Keyword KeyLine;
	internal static Keyword KeyCount;
	internal static Keyword KeyEndLine;
	internal static Keyword KeyStartColumn;
	internal static Var AppendChongGuanVar;
	internal static Var ReduceVar;
	internal static Var CalcChongGuanVar;
	internal static Var SeqVar;
	internal static Var EqualsVar;
	internal static Var IsSeqVar;
	internal static Var ReducedVar;
	static AppendOrderNumsFn() {
		KeyStartLine = Keyword.intern(null, "start-line");
		KeySourceSpan = Keyword.intern(null, "source-span");
		KeyEndColumn = Keyword.intern(null, "end-column");
		KeyColumn = Keyword.intern(null, "column");
		KeyLine = Keyword.intern(null, "line");
		KeyCount = Keyword.intern(null, "count");
		KeyEndLine = Keyword.intern(null, "end-line");
		KeyStartColumn = Keyword.intern(null, "start-column");
		AppendChongGuanVar = RT.var("nornerio.eqw.ending", "append-chong-guan");
		ReduceVar = RT.var("clojure.core", "reduce");
		CalcChongGuanVar = RT.var("nornerio.eqw.ending", "calc-chong-guan");
		SeqVar = RT.var("clojure.core", "seq");
		EqualsVar = RT.var("clojure.core", "=");
		IsSeqVar = RT.var("clojure.core", "seq?");
		ReducedVar = RT.var("clojure.core", "reduced");
	}
	public AppendOrderNumsFn() {
	}
	/// <summary>
	/// The fold starts from the existing chong_guan_result; an empty rules_seq returns it
	/// unchanged.
	/// </summary>
	public override object invoke(object chong_guan_result, object nums_info, object rules_seq, object chong_guan) {
		return ((IFn) ReduceVar.getRawRoot()).invoke(
			((IObj) new AppendChongGuanReduceFn() {
				FirstArg = nums_info,
				SecondArg = chong_guan
			}).withMeta(RT.mapUniqueKeys(KeyLine, 370, KeyColumn, 12, KeySourceSpan,
			RT.mapUniqueKeys(KeyStartLine, 370, KeyStartColumn, 12, KeyEndLine, 375, KeyEndColumn, 61))),
			chong_guan_result,
			rules_seq);
	}
	public override bool HasArity(int __cloj_n_args) {
		if (__cloj_n_args != 4) {
			return false;
		}
		return true;
	}
}
namespace nornerio.eqw {
	public static class ending_expr_21 {
		public static void eval() {
			Var __cloj_var_0 = RT.var("nornerio.eqw.ending", "append-order-nums");
			__cloj_var_0.bindRoot(new AppendOrderNumsFn());
			__cloj_var_0.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"),
			PersistentList.create((IList) new object[] {
				RT.vector(Symbol.intern(null, "chong-guan-result"), Symbol.intern(null, "nums-info"), Symbol.intern(null,
				"rules-seq"), Symbol.intern(null, "chong-guan"))
			}), Keyword.intern(null, "doc"), "按顺序追加冲关信息，直到遇到一个冲关数为0的点数为止", Keyword.intern(null, "source-span"),
			RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 367, Keyword.intern(null, "start-column"), 2, Keyword.intern(null,
			"end-line"), 377, Keyword.intern(null, "end-column"), 22), Keyword.intern(null, "column"), 2, Keyword.intern(null,
			"line"), 367, Keyword.intern(null, "file"),
			"/Users/builder/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/ending.cljc"));
		}
	}
}

namespace nornerio.eqw {
	public static class ending_expr_22 {
		public static void eval() {
		}
	}
}

/// <summary>
/// Bound to player-chong-guan: computes one player's result from the game state, the player map and
/// the player's cards.
/// </summary>
public class PlayerChongGuanFn : AFunction {
	internal static Keyword KeyBidPoint;
	internal static Keyword KeyIsBoss;
	internal static Keyword KeyNum;
	internal static Keyword KeyBossGiveUp;
	internal static Keyword KeyGiveUp;
	internal static Keyword KeyNoBid;
	internal static Keyword KeyCount;
	internal static Keyword KeyOrder;
	internal static Keyword KeyChongGuan;
	internal static Keyword KeyWithKings;
	internal static Keyword KeyWithoutKings;
	internal static Keyword KeyKings;
	internal static Var SetVar;
	internal static Var BonusNumsInfoVar;
	internal static Var NotVar;
	internal static Var GreaterVar;
	internal static Var CalcChongGuanVar;
	internal static Var SeqVar;
	internal static Var MapVar;
	internal static Var AppendOrderNumsVar;
	internal static Var IsSeqVar;
	static PlayerChongGuanFn() {
		KeyBidPoint = Keyword.intern(null, "bid-point");
		KeyIsBoss = Keyword.intern(null, "boss?");
		KeyNum = Keyword.intern(null, "num");
		KeyBossGiveUp = Keyword.intern(null, "boss-give-up?");
		KeyGiveUp = Keyword.intern(null, "give-up");
		KeyNoBid = Keyword.intern(null, "no-bid");
		KeyCount = Keyword.intern(null, "count");
		KeyOrder = Keyword.intern(null, "order");
		KeyChongGuan = Keyword.intern(null, "chong-guan");
		KeyWithKings = Keyword.intern(null, "with-kings");
		KeyWithoutKings = Keyword.intern(null, "without-kings");
		KeyKings = Keyword.intern(null, "kings");
		SetVar = RT.var("clojure.core", "set");
		BonusNumsInfoVar = RT.var("nornerio.eqw.ending", "bonus-nums-info");
		NotVar = RT.var("clojure.core", "not");
		GreaterVar = RT.var("clojure.core", ">");
		CalcChongGuanVar = RT.var("nornerio.eqw.ending", "calc-chong-guan");
		SeqVar = RT.var("clojure.core", "seq");
		MapVar = RT.var("clojure.core", "map");
		AppendOrderNumsVar = RT.var("nornerio.eqw.ending", "append-order-nums");
		IsSeqVar = RT.var("clojure.core", "seq?");
	}
	public PlayerChongGuanFn() {
	}
	/// <summary>
	/// state, player and the chong-guan map may each arrive as a seq of alternating keys and
	/// values; each is turned into a map before keys are read.
	/// </summary>
	public override object invoke(object state, object player, object cards) {
		object state_is_seq = ((IFn) IsSeqVar.getRawRoot()).invoke(state);
		object state_map = RT.booleanCast(state_is_seq) ? PersistentHashMap.create((ISeq) ((IFn) SeqVar.getRawRoot()).invoke(
		state)) : state;
		object boss_give_up_QMARK_ = RT.get(state_map, KeyBossGiveUp);
		object chong_guan = RT.get(state_map, KeyChongGuan);
		object player_is_seq = ((IFn) IsSeqVar.getRawRoot()).invoke(player);
		object player_map = RT.booleanCast(player_is_seq) ? PersistentHashMap.create((ISeq) ((IFn) SeqVar.getRawRoot()).invoke(
		player)) : player;
		object bid_point = RT.get(player_map, KeyBidPoint);
		object boss_QMARK_ = RT.get(player_map, KeyIsBoss);
		object rules_is_seq = ((IFn) IsSeqVar.getRawRoot()).invoke(chong_guan);
		object rules_map = RT.booleanCast(rules_is_seq) ? PersistentHashMap.create((ISeq) ((IFn) SeqVar.getRawRoot()).invoke(
		chong_guan)) : chong_guan;
		object no_bid = RT.get(rules_map, KeyNoBid);
		object give_up = RT.get(rules_map, KeyGiveUp);
		object with_kings = RT.get(rules_map, KeyWithKings);
		object without_kings = RT.get(rules_map, KeyWithoutKings);
		object order = RT.get(rules_map, KeyOrder);
		object kings = RT.get(rules_map, KeyKings);
		// Only distinct :num values of the cards are passed as a set, so duplicate numbers
		// collapse, and the full cards are passed alongside.
		object chong_guan_nums = ((IFn) BonusNumsInfoVar.getRawRoot()).invoke(
		state_map, ((IFn) SetVar.getRawRoot()).invoke(((IFn) MapVar.getRawRoot()).invoke(
		KeyNum, cards)), cards);
		// kc0 is the count for the :kings rule set. It is computed on every call, even when the
		// branch below chooses no-bid or give-up and never reads it.
		object kc0 = ((IFn) KeyCount).invoke(((IFn) CalcChongGuanVar.getRawRoot()).invoke(chong_guan_nums, kings, chong_guan));
		object bool_expr__51;
		// Rule selection: no bid uses no-bid; a boss whose state has boss-give-up? set uses
		// give-up; otherwise with-kings when kc0 is above 0, else without-kings.
		if (!RT.booleanCast(bid_point)) {
			bool_expr__51 = no_bid;
		} else {
			// Acts as (and boss? boss-give-up?): when boss? is falsy that falsy value itself is
			// kept.
			object boss_gave_up = RT.booleanCast(boss_QMARK_) ? boss_give_up_QMARK_ : boss_QMARK_;
			if (!RT.booleanCast(boss_gave_up)) {
				object has_kings = ((IFn) GreaterVar.getRawRoot()).invoke(kc0, 0L);
				bool_expr__51 = RT.booleanCast(has_kings) ? with_kings : without_kings;
			} else {
				bool_expr__51 = give_up;
			}
		}
		object rule_kings = bool_expr__51;
		// kc1 is the full {:count :cards} result of the chosen rule set, not just its count.
		object kc1 = ((IFn) CalcChongGuanVar.getRawRoot()).invoke(
      chong_guan_nums, rule_kings, chong_guan);
		object and__test;
		// True only when a bid exists and the player is not a boss whose state shows
		// boss-give-up?. These are exactly the cases where with-kings or without-kings was chosen.
		if (!RT.booleanCast(bid_point)) {
			and__test = bid_point;
		} else {
			bool not_boss = !RT.booleanCast(boss_QMARK_);
			bool use_order = not_boss ? not_boss : !RT.booleanCast(boss_give_up_QMARK_);
			and__test = use_order ? (object) Magic.Constants.True : (object) Magic.Constants.False;
		}
		// In those cases the :order rule sets are appended after kc1. Otherwise kc1 is returned as
		// it is.
		return RT.booleanCast(and__test) ? ((IFn) AppendOrderNumsVar.getRawRoot()).invoke(kc1, chong_guan_nums, order, chong_guan) : kc1;
	}
	public override bool HasArity(int __cloj_n_args) {
		if (__cloj_n_args != 3) {
			return false;
		}
		return true;
	}
}
namespace nornerio.eqw {
	public static class ending_expr_23 {
		public static void eval() {
			// Binds player-chong-guan's root and metadata. The arglists record the keys
			// destructured from state and player.
			Var __cloj_var_0 = RT.var("nornerio.eqw.ending", "player-chong-guan");
			__cloj_var_0.bindRoot(new PlayerChongGuanFn());
			__cloj_var_0.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"),
			PersistentList.create((IList) new object[] {
				RT.vector(RT.mapUniqueKeys(Keyword.intern(null, "keys"),
				RT.vector(Symbol.intern(null, "boss-give-up?"), Symbol.intern(null, "chong-guan")), Keyword.intern(null,
				"as"), Symbol.intern(null, "state")), RT.mapUniqueKeys(Keyword.intern(null, "keys"), RT.vector(Symbol.intern(null,
				"bid-point"), Symbol.intern(null, "boss?"))), Symbol.intern(null, "cards"))
			}), Keyword.intern(null, "doc"),
			"计算一个玩家的冲关数据，先计算王的冲关数，根据结果应用不同的冲关规则\n   * 有王冲关时，使用 `with-kings` 规则\n   * 无王冲关时，使用 `without-kings` 规则",
			Keyword.intern(null, "source-span"), RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 401, Keyword.intern(null,
			"start-column"), 2, Keyword.intern(null, "end-line"), 418, Keyword.intern(null, "end-column"), 56), Keyword.intern(null,
			"column"), 2, Keyword.intern(null, "line"), 401, Keyword.intern(null, "file"),
			"/Users/builder/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/ending.cljc"));
		}
	}
}

namespace nornerio.eqw {
	public static class ending_expr_24 {
		public static void eval() {
		}
	}
}

/// <summary>
/// Predicate-mapper for LastMatchFinder; pos is set by the object initializer before use.
/// </summary>
public class PositionMatchFn : AFunction {
	internal static Var NthVar;
	internal static Var EqualsVar;
	internal object pos;
	static PositionMatchFn() {
		NthVar = RT.var("clojure.core", "nth");
		EqualsVar = RT.var("clojure.core", "=");
	}
	public PositionMatchFn() {
	}
	/// <summary>
	/// entry is an [index value] pair. The value is returned when pos equals the index, otherwise
	/// null.
	/// </summary>
	public override object invoke(object entry) {
		object index = ((IFn) NthVar.getRawRoot()).invoke(entry, 0L, null);
		object v = ((IFn) NthVar.getRawRoot()).invoke(entry, 1L, null);
		object matches = ((IFn) EqualsVar.getRawRoot()).invoke(pos, index);
		return RT.booleanCast(matches) ? v : null;
	}
	public override bool HasArity(int __cloj_n_args) {
		if (__cloj_n_args != 1) {
			return false;
		}
		return true;
	}
}

/// <summary>
/// Filter for LastMatchFinder that drops [index value] entries whose value is null.
/// </summary>
public class IsNotNilFn : AFunction, Magic.Function<bool, object> {
	internal static Var SecondVar;
	internal static Var IsSomeVar;
	static IsNotNilFn() {
		SecondVar = RT.var("clojure.core", "second");
		IsSomeVar = RT.var("clojure.core", "some?");
	}
	public IsNotNilFn() {
	}
	/// <summary>
	/// Only null fails: an entry whose value is false still passes, because some? tests for
	/// non-null.
	/// </summary>
	public bool invokeTyped(object var_value) {
		object is_some = ((IFn) IsSomeVar.getRawRoot()).invoke(((IFn) SecondVar.getRawRoot()).invoke(var_value));
		return RT.booleanCast(is_some);
	}
	/// <summary>
	/// Boxed form of invokeTyped for callers that use the untyped IFn interface.
	/// </summary>
	public override object invoke(object var_value) {
		return invokeTyped(var_value)
		? (object) Magic.Constants.True
		: (object) Magic.Constants.False;
	}
	public override bool HasArity(int __cloj_n_args) {
		if (__cloj_n_args != 1) {
			return false;
		}
		return true;
	}
}

/// <summary>
/// Finds the value at a given index in a sequence of [index value] pairs, preferring the last such
/// entry.
/// </summary>
public class LastMatchFinder : AFunction {
	internal static Keyword KeyStartLine;
	internal static Keyword KeySourceSpan;
	internal static Keyword KeyEndColumn;
	internal static Keyword KeyColumn;
	internal static Keyword KeyLine;
	internal static Keyword KeyEndLine;
	internal static Keyword KeyStartColumn;
	internal static Var NthVar;
	internal static Var SecondVar;
	internal static Var IsSomeVar;
	internal static Var SomeVar;
	internal static Var ReverseVar;
	internal static Var FilterVar;
	internal static Var EqualsVar;
	static LastMatchFinder() {
		KeyStartLine = Keyword.intern(null, "start-line");
		KeySourceSpan = Keyword.intern(null, "source-span");
		KeyEndColumn = Keyword.intern(null, "end-column");
		KeyColumn = Keyword.intern(null, "column");
		KeyLine = Keyword.intern(null, "line");
		KeyEndLine = Keyword.intern(null, "end-line");
		KeyStartColumn = Keyword.intern(null, "start-column");
		NthVar = RT.var("clojure.core", "nth");
		SecondVar = RT.var("clojure.core", "second");
		IsSomeVar = RT.var("clojure.core", "some?");
		SomeVar = RT.var("clojure.core", "some");
		ReverseVar = RT.var("clojure.core", "reverse");
		FilterVar = RT.var("clojure.core", "filter");
		EqualsVar = RT.var("clojure.core", "=");
	}
	public LastMatchFinder() {
	}
	/// <summary>
	/// The cards are reversed, entries with null values are dropped, and some returns the first
	/// value whose index equals pos. For [[0 :a] [1 :b] [1 nil] [1 :c]] and pos 1 the walk meets [1
	/// :c] first and returns :c. A matching entry whose value is false is passed over like a
	/// non-match, and no match gives null.
	/// </summary>
	public override object invoke(object cards, object pos) {
		return ((IFn) SomeVar.getRawRoot()).invoke(((IObj) new PositionMatchFn() {
			pos = pos
		}).withMeta(RT.mapUniqueKeys(KeyLine, 505, KeyColumn, 15, KeySourceSpan,
		RT.mapUniqueKeys(KeyStartLine, 505, KeyStartColumn, 15, KeyEndLine, 505, KeyEndColumn, 67))), ((IFn)
		FilterVar.getRawRoot()).invoke(new IsNotNilFn(), ((IFn) ReverseVar.getRawRoot()).invoke(cards)));
	}
	public override bool HasArity(int __cloj_n_args) {
		if (__cloj_n_args != 2) {
			return false;
		}
		return true;
	}
}
