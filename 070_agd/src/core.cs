/*
 * Computes the outcome of a card-game round and a few related predicates, each as a Clojure
 * function object whose var in nornerio.gd.core gets its root from a matching eval method. Each
 * function class caches its keywords and vars in static fields. At call time it reads each var's
 * current root with getRawRoot and invokes it, so helpers such as win-camp or finish-orders must
 * have roots before the first call. Game-result chains those helpers in a fixed order to build its
 * result map. The refuse-tribute and sub-map predicates fill small closure objects through their
 * fields and pass them to filter, mapcat or every?.
 */
using System;
using System.Collections;
using Magic;
using clojure.lang;

/// <summary>
/// A fn defined in function game-result in namespace nornerio.gd.core
/// </summary>
public class GameResultFunction : AFunction {
	/// <summary>
	/// Keywords are interned once so every call reuses the same instances; the start, end, line,
	/// column and source-span keys only build metadata for the camp-level closure.
	/// </summary>
	internal static Keyword StartLineKey;
	internal static Keyword SourceSpanKey;
	internal static Keyword PreFinishOrdersKey;
	internal static Keyword InitBaseScoreKey;
	internal static Keyword WinnerKey;
	internal static Keyword CampsLevelKey;
	internal static Keyword EndColumnKey;
	internal static Keyword WinPointKey;
	internal static Keyword PassAKey;
	internal static Keyword NextLevelNumKey;
	internal static Keyword CampsKey;
	internal static Keyword FinishOrdersKey;
	internal static Keyword ShouldIncKey;
	internal static Keyword ColumnKey;
	internal static Keyword UpgradeKey;
	internal static Keyword WinCampKey;
	internal static Keyword LineKey;
	internal static Keyword CurrentCampKey;
	internal static Keyword LevelNumKey;
	internal static Keyword EndLineKey;
	internal static Keyword DoubleDownKey;
	internal static Keyword StartColumnKey;
	internal static Keyword ActualIncKey;
	internal static Keyword ProgressKey;
	internal static Keyword LevelCardNumKey;
	internal static Keyword NextProgressKey;
	internal static Keyword NextCampKey;
	internal static Keyword NotUpgradeKey;
	internal static Keyword SubBaseScoresKey;
	internal static Keyword BaseScoreKey;
	
	/// <summary>
	/// Vars are held rather than their values: invoke reads each root at call time, so rebinding a
	/// var's root takes effect on the next call.
	/// </summary>
	internal static Var BaseScoreVar;
	internal static Var MergeVar;
	internal static Var WinPointVar;
	internal static Var ZipmapVar;
	internal static Var NotVar;
	internal static Var SortVar;
	internal static Var AssocVar;
	internal static Var SeqVar;
	internal static Var CanPassAVar;
	internal static Var GetInVar;
	internal static Var IsSeqVar;
	internal static Var IncLevelsVar;
	internal static Var SubBaseScoresVar;
	internal static Var FinishOrdersVar;
	internal static Var VecVar;
	internal static Var RepeatVar;
	internal static Var WinCampVar;
	internal static Var DoubleDownVar;
	
	/// <summary>
	/// RT.var finds or creates each var, so this runs even before the nornerio.gd.core helpers are
	/// defined; they only need roots once invoke is called.
	/// </summary>
	static GameResultFunction() {
		StartLineKey = Keyword.intern((String) null, "start-line");
		SourceSpanKey = Keyword.intern((String) null, "source-span");
		PreFinishOrdersKey = Keyword.intern((String) null, "pre-finish-orders");
		InitBaseScoreKey = Keyword.intern((String) null, "init-base-score");
		WinnerKey = Keyword.intern((String) null, "winner");
		CampsLevelKey = Keyword.intern((String) null, "camps-level");
		EndColumnKey = Keyword.intern((String) null, "end-column");
		WinPointKey = Keyword.intern((String) null, "win-point");
		PassAKey = Keyword.intern((String) null, "pass-a?");
		NextLevelNumKey = Keyword.intern((String) null, "next-level-num");
		CampsKey = Keyword.intern((String) null, "camps");
		FinishOrdersKey = Keyword.intern((String) null, "finish-orders");
		ShouldIncKey = Keyword.intern((String) null, "should-inc");
		ColumnKey = Keyword.intern((String) null, "column");
		UpgradeKey = Keyword.intern((String) null, "upgrade");
		WinCampKey = Keyword.intern((String) null, "win-camp");
		LineKey = Keyword.intern((String) null, "line");
		CurrentCampKey = Keyword.intern((String) null, "curr-camp");
		LevelNumKey = Keyword.intern((String) null, "level-num");
		EndLineKey = Keyword.intern((String) null, "end-line");
		DoubleDownKey = Keyword.intern((String) null, "double-down?");
		StartColumnKey = Keyword.intern((String) null, "start-column");
		ActualIncKey = Keyword.intern((String) null, "actual-inc");
		ProgressKey = Keyword.intern((String) null, "progress");
		LevelCardNumKey = Keyword.intern((String) null, "level-card-num");
		NextProgressKey = Keyword.intern((String) null, "next-progress");
		NextCampKey = Keyword.intern((String) null, "next-camp");
		NotUpgradeKey = Keyword.intern((String) null, "not-upgrade?");
		SubBaseScoresKey = Keyword.intern((String) null, "sub-base-scores");
		BaseScoreKey = Keyword.intern((String) null, "base-score");
		
		BaseScoreVar = RT.var("nornerio.gd.core", "base-score");
		MergeVar = RT.var("clojure.core", "merge");
		WinPointVar = RT.var("nornerio.gd.core", "win-point");
		ZipmapVar = RT.var("clojure.core", "zipmap");
		NotVar = RT.var("clojure.core", "not");
		SortVar = RT.var("clojure.core", "sort");
		AssocVar = RT.var("clojure.core", "assoc");
		SeqVar = RT.var("clojure.core", "seq");
		CanPassAVar = RT.var("nornerio.gd.core", "can-pass-a?");
		GetInVar = RT.var("clojure.core", "get-in");
		IsSeqVar = RT.var("clojure.core", "seq?");
		IncLevelsVar = RT.var("nornerio.gd.core", "inc-levels");
		SubBaseScoresVar = RT.var("nornerio.gd.core", "sub-base-scores");
		FinishOrdersVar = RT.var("nornerio.gd.core", "finish-orders");
		VecVar = RT.var("clojure.core", "vec");
		RepeatVar = RT.var("clojure.core", "repeat");
		WinCampVar = RT.var("nornerio.gd.core", "win-camp");
		DoubleDownVar = RT.var("nornerio.gd.core", "double-down?");
	}
	
	public GameResultFunction() {}
	
	/// <summary>
	/// Takes an options map, or a keyword-argument seq, plus the players, and returns the round's
	/// result map; when neither pass-a? nor not-upgrade? is truthy it also merges in an :upgrade
	/// entry.
	/// </summary>
	public override Object invoke(Object options, Object players) {
		Object isSeq = ((IFn)(Object)IsSeqVar.getRawRoot()).invoke(options);
		// A seq of alternating keys and values, as keyword arguments arrive, is turned into a hash
		// map first; any other value, such as a map, is read with RT.get directly, and nil options
		// yield nil for every key.
		Object optionsMap = (isSeq is bool ? (bool) isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)((IFn)(Object)SeqVar.getRawRoot()).invoke((ISeq) options)) : options;
		Object camps = RT.get(optionsMap, CampsKey);
		Object currCamp = RT.get(optionsMap, CurrentCampKey);
		Object levelCardNum = RT.get(optionsMap, LevelCardNumKey);
		Object progress = RT.get(optionsMap, ProgressKey);
		Object notUpgrade = RT.get(optionsMap, NotUpgradeKey);
		Object initBaseScore = RT.get(optionsMap, InitBaseScoreKey);
		// finish-orders is computed once and shared by win-point, double-down?, the result map and
		// the next progress.
		Object finishOrders = ((IFn)(Object)FinishOrdersVar.getRawRoot()).invoke(players);
		// The camp-level closure captures progress and takes level-card-num as its DefaultValue;
		// it is only called on the upgrade path.
		CampLevelFunction campLevelFn = new CampLevelFunction();
		campLevelFn.progress = progress;
		campLevelFn.DefaultValue = levelCardNum;
		// withMeta returns a new object carrying source-position metadata; campLevel, not
		// campLevelFn, is the one invoked later.
		IObj campLevel = ((IObj)campLevelFn).withMeta((IPersistentMap)RT.mapUniqueKeys(LineKey, 256, ColumnKey, 28, SourceSpanKey, RT.mapUniqueKeys(StartLineKey, 256, StartColumnKey, 28, EndLineKey, 256, EndColumnKey, 91)));
		// The order matters: win-point needs winCamp and finishOrders, and can-pass-a? needs both
		// winCamp and winPoint.
		Object winCamp = ((IFn)(Object)WinCampVar.getRawRoot()).invoke(players, camps);
		Object winPoint = ((IFn)(Object)WinPointVar.getRawRoot()).invoke(winCamp, finishOrders);
		Object passA = ((IFn)(Object)CanPassAVar.getRawRoot()).invoke(currCamp, levelCardNum, winCamp, winPoint);
		IFn merge = (IFn)(Object)MergeVar.getRawRoot();
		// winner is winCamp sorted and made a vector, so its order does not depend on how win-camp
		// built it; base-score and sub-base-scores both receive init-base-score, which is nil when
		// that option is absent.
		Object result = RT.mapUniqueKeys(FinishOrdersKey, finishOrders, WinPointKey, winPoint, WinCampKey, winCamp, WinnerKey, ((IFn)(Object)VecVar.getRawRoot()).invoke(((IFn)(Object)SortVar.getRawRoot()).invoke(winCamp)), DoubleDownKey, ((IFn)(Object)DoubleDownVar.getRawRoot()).invoke(finishOrders, winCamp), BaseScoreKey, ((IFn)(Object)BaseScoreVar.getRawRoot()).invoke(players, initBaseScore), SubBaseScoresKey, ((IFn)(Object)SubBaseScoresVar.getRawRoot()).invoke(players, initBaseScore), PassAKey, passA);
		// Clojure truthiness: only nil and false are falsey, so a pass-a? or not-upgrade? of any
		// other value, even 0, blocks the upgrade. Example: passA false and notUpgrade nil give
		// shouldUpgrade true.
		bool shouldUpgrade = !(passA is bool ? (bool) passA : passA != null) && !(notUpgrade is bool ? (bool) notUpgrade : notUpgrade != null);
		Object upgrade = null;
		if (shouldUpgrade) {
			// inc-levels gets the winning camp's current level from the camp-level closure and the
			// win points.
			Object levels = ((IFn)(Object)IncLevelsVar.getRawRoot()).invoke(((IFn)(Object)campLevel).invoke(winCamp), winPoint);
			Object isLevelsSeq = ((IFn)(Object)IsSeqVar.getRawRoot()).invoke(levels);
			// As with options, a seq result is turned into a map before level-num and actual-inc
			// are read from it.
			Object levelsMap = (isLevelsSeq is bool ? (bool) isLevelsSeq : isLevelsSeq != null) ? PersistentHashMap.create((ISeq)((IFn)(Object)SeqVar.getRawRoot()).invoke((ISeq) levels)) : levels;
			Object levelNum = RT.get(levelsMap, LevelNumKey);
			Object actualInc = RT.get(levelsMap, ActualIncKey);
			// Keyword lookup on progress: nil progress, or one without :camps-level, gives nil
			// here.
			Object campsLevel = CampsLevelKey.invoke(progress);
			// With no camps-level yet, the listed camps start at level-card-num; repeat makes two
			// copies, so zipmap pairs at most the first two camps. Example: camps [c1 c2] with
			// level-card-num 2 start as {c1 2, c2 2}, then assoc sets the winCamp key to levelNum;
			// a third camp would get no entry.
			Object nextCampsLevel = ((IFn)(Object)AssocVar.getRawRoot()).invoke((campsLevel is bool ? (bool) campsLevel : campsLevel != null) ? campsLevel : ((IFn)(Object)ZipmapVar.getRawRoot()).invoke(camps, ((IFn)(Object)RepeatVar.getRawRoot()).invoke((Object)2L, levelCardNum)), winCamp, levelNum);
			// should-inc is the raw win points while actual-inc comes from inc-levels;
			// next-progress carries state into the next round, with the winning camp as curr-camp
			// and this round's finish orders as pre-finish-orders.
			upgrade = RT.mapUniqueKeys(UpgradeKey, RT.mapUniqueKeys(ShouldIncKey, winPoint, ActualIncKey, actualInc, NextLevelNumKey, levelNum, NextCampKey, winCamp, NextProgressKey, RT.mapUniqueKeys(CurrentCampKey, winCamp, CampsLevelKey, nextCampsLevel, PreFinishOrdersKey, finishOrders)));
		}
		// With upgrade nil, merge returns result unchanged, so the :upgrade key is absent rather
		// than present with nil.
		return merge.invoke(result, upgrade);
	}
	
	/// <summary>
	/// Only the two-argument call is supported.
	/// </summary>
	public override bool HasArity(int arity) {
		if (arity != 2) {
			return false;
		}
		
		return true;
	}
}

namespace nornerio.gd {
	
	/// <summary>
	/// Publishes game-result; calling eval again replaces the var root with a fresh instance and
	/// resets the var's metadata.
	/// </summary>
	public static class core_expr_34 {
		
		/// <summary>
		/// Binds the root of nornerio.gd.core/game-result to a new function instance and sets the
		/// var metadata: arglists, doc and source span. This must run before any code dereferences
		/// the var.
		/// </summary>
		public static void eval() {
			// RT.var creates the var if missing; the arglists recorded here show the options as a
			// destructured map followed by players, and the doc string is stored as given.
			Object x = RT.var("nornerio.gd.core", "game-result");
			((Var)x).bindRoot((Object)(new GameResultFunction()));
			((Var)x).setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(Keyword.intern((String) null, "arglists"), PersistentList.create((System.Collections.IList)(object)new Object[]{(APersistentVector)RT.vector((Object)(APersistentMap)RT.mapUniqueKeys(Keyword.intern((String) null, "keys"), (APersistentVector)RT.vector((Object)Symbol.intern((String) null, "camps"), (Object)Symbol.intern((String) null, "curr-camp"), (Object)Symbol.intern((String) null, "level-card-num"), (Object)Symbol.intern((String) null, "progress"), (Object)Symbol.intern((String) null, "not-upgrade?"), (Object)Symbol.intern((String) null, "init-base-score"))), (Object)Symbol.intern((String) null, "players"))}), Keyword.intern((String) null, "doc"), "计算牌局结果，返回值里包括应该升的等级，以及因为A封顶而实际能升的等级\n  如果指定不要升级，则不用计算升级:upgrade的结果", Keyword.intern((String) null, "source-span"), (APersistentMap)RT.mapUniqueKeys(Keyword.intern((String) null, "start-line"), (Object)251, Keyword.intern((String) null, "start-column"), (Object)2, Keyword.intern((String) null, "end-line"), (Object)278, Keyword.intern((String) null, "end-column"), (Object)89), Keyword.intern((String) null, "column"), (Object)2, Keyword.intern((String) null, "line"), (Object)251, Keyword.intern((String) null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/core.cljc"));
		}
	}
}

/// <summary>
/// A fn defined in function refuse-tribute? in namespace nornerio.gd.core
/// </summary>
public class RedJokerCheck : AFunction {
	internal static Keyword NumKey;
	internal static Keyword RKey;
	internal static Var EqualsVar;
	
	static RedJokerCheck() {
		NumKey = Keyword.intern((String) null, "num");
		RKey = Keyword.intern((String) null, "r");
		EqualsVar = RT.var("clojure.core", "=");
	}
	
	public RedJokerCheck() {}
	
	/// <summary>
	/// Compares the card's :num with the keyword :r; a card lacking :num yields nil, which is not
	/// equal, so the result is false.
	/// </summary>
	public override Object invoke(Object card) {
		return ((IFn)(Object)EqualsVar.getRawRoot()).invoke(RKey, NumKey.invoke(card));
	}
	
	public override bool HasArity(int arity) {
		if (arity != 1) {
			return false;
		}
		
		return true;
	}
}

/// <summary>
/// A fn defined in function refuse-tribute? in namespace nornerio.gd.core
/// </summary>
public class PlayerCardsSelector : AFunction {
	internal static Keyword CardsKey;
	internal static Var NthVar;
	
	/// <summary>
	/// Set by the creator before use; it is the collection that nth indexes.
	/// </summary>
	internal Object players;
	
	static PlayerCardsSelector() {
		CardsKey = Keyword.intern((String) null, "cards");
		NthVar = RT.var("clojure.core", "nth");
	}
	
	public PlayerCardsSelector() {}
	
	/// <summary>
	/// Maps a position to that player's :cards; nth without a default throws for an index past the
	/// end of an indexed collection, and a player lacking :cards gives nil, which mapcat treats as
	/// no cards.
	/// </summary>
	public override Object invoke(Object index) {
		return CardsKey.invoke((Object)((IFn)(Object)NthVar.getRawRoot()).invoke(players, index));
	}
	
	public override bool HasArity(int arity) {
		if (arity != 1) {
			return false;
		}
		
		return true;
	}
}

/// <summary>
/// A fn defined in function refuse-tribute? in namespace nornerio.gd.core
/// </summary>
public class RefuseTributePredicate : AFunction, Function<bool, Object, Object> {
	internal static Keyword NumKey;
	internal static Keyword RKey;
	internal static Keyword CardsKey;
	internal static Var NthVar;
	internal static Var FilterVar;
	internal static Var CountVar;
	internal static Var EqualsVar;
	internal static Var MapcatVar;
	
	static RefuseTributePredicate() {
		NumKey = Keyword.intern((String) null, "num");
		RKey = Keyword.intern((String) null, "r");
		CardsKey = Keyword.intern((String) null, "cards");
		NthVar = RT.var("clojure.core", "nth");
		FilterVar = RT.var("clojure.core", "filter");
		CountVar = RT.var("clojure.core", "count");
		EqualsVar = RT.var("clojure.core", "=");
		MapcatVar = RT.var("clojure.core", "mapcat");
	}
	
	public RefuseTributePredicate() {}
	
	/// <summary>
	/// Collects the cards of every player at the positions in payersPoss, keeps those whose :num is
	/// :r, and succeeds only when exactly two remain. Example: positions [0 2] where each player
	/// holds one such card give count 2 and true; three such cards give false, and an empty
	/// payersPoss gives 0 and false.
	/// </summary>
	public bool invokeTyped(Object players, Object payersPoss) {
		long redJokerCount = 2L;
		IFn filter = (IFn)(Object)FilterVar.getRawRoot();
		IFn mapcat = (IFn)(Object)MapcatVar.getRawRoot();
		// A new selector is made per call because it captures this call's players; filter and
		// mapcat are lazy, and RT.count forces the whole sequence.
		return redJokerCount == RT.count(filter.invoke((object)new RedJokerCheck(), mapcat.invoke((object)new PlayerCardsSelector() { players = players }, payersPoss)));
	}

    /// <summary>
    /// Boxes the typed result into Clojure's true and false constants for callers on the generic
    /// IFn path.
    /// </summary>
    public override Object invoke(Object players, Object payersPoss) {
        return invokeTyped(players, payersPoss) ? (Object) Constants.True : (Object) Constants.False;
    }

	public override bool HasArity(int arity) {
		if (arity != 2) {
			return false;
		}
		
		return true;
	}
}

namespace nornerio.gd {
	
	/// <summary>
	/// Publishes refuse-tribute? with a fresh predicate instance and arglists players and
	/// payers-poss.
	/// </summary>
	public static class core_expr_35 {
		
		public static void eval() {
			Object x = RT.var("nornerio.gd.core", "refuse-tribute?");
			((Var)x).bindRoot((Object)(new RefuseTributePredicate()));
			((Var)x).setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(Keyword.intern((String) null, "arglists"), PersistentList.create((System.Collections.IList)(object)new Object[]{(APersistentVector)RT.vector((Object)Symbol.intern((String) null, "players"), (Object)Symbol.intern((String) null, "payers-poss"))}), Keyword.intern((String) null, "doc"), "是否可以抗贡，要进贡的人抓到两张大王可以抗贡", Keyword.intern((String) null, "source-span"), (APersistentMap)RT.mapUniqueKeys(Keyword.intern((String) null, "start-line"), (Object)280, Keyword.intern((String) null, "start-column"), (Object)2, Keyword.intern((String) null, "end-line"), (Object)286, Keyword.intern((String) null, "end-column"), (Object)15), Keyword.intern((String) null, "column"), (Object)2, Keyword.intern((String) null, "line"), (Object)280, Keyword.intern((String) null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/core.cljc"));
		}
	}
}

/// <summary>
/// A fn defined in function turn-finish? in namespace nornerio.gd.core
/// </summary>
public partial class TurnFinishPredicate : AFunction, Function<bool, Object> {
	internal static Keyword DealKey;
	internal static Keyword HintCardsCountKey;
	internal static Keyword DeclareLevelKey;
	internal static Keyword OnTurnKey;
	internal static Keyword ShowHandCardsKey;
	internal static Keyword RefuseTributeKey;
	internal static Keyword HintFinishOrderKey;
	internal static Keyword DeclareRepayTributeKey;
	internal static Keyword ActKey;
	internal static Keyword NextActsKey;
	internal static Keyword PlayersKey;
	
	internal static Var PlayTurnWinVar;
	internal static Var ValsVar;
	internal static Var FFirstVar;
	internal static Var NotVar;
	internal static Var LastVar;
	internal static Var SeqVar;
	internal static Var IsSeqVar;
	
	static TurnFinishPredicate() {
		DealKey = Keyword.intern((String) null, "deal");
		HintCardsCountKey = Keyword.intern((String) null, "hint-cards-count");
		DeclareLevelKey = Keyword.intern((String) null, "declare-level");
		OnTurnKey = Keyword.intern((String) null, "on-turn");
		ShowHandCardsKey = Keyword.intern((String) null, "show-hand-cards");
		RefuseTributeKey = Keyword.intern((String) null, "refuse-tribute");
		HintFinishOrderKey = Keyword.intern((String) null, "hint-finish-order");
		DeclareRepayTributeKey = Keyword.intern((String) null, "declare-repay-tribute");
		ActKey = Keyword.intern((String) null, "act");
		NextActsKey = Keyword.intern((String) null, "next-acts");
		PlayersKey = Keyword.intern((String) null, "players");
		PlayTurnWinVar = RT.var("nornerio.gd.core", "play-turn-win?");
		ValsVar = RT.var("clojure.core", "vals");
		FFirstVar = RT.var("clojure.core", "ffirst");
		NotVar = RT.var("clojure.core", "not");
		LastVar = RT.var("clojure.core", "last");
		SeqVar = RT.var("clojure.core", "seq");
		IsSeqVar = RT.var("clojure.core", "seq?");
	}
	
	public TurnFinishPredicate() {}
	
	/// <summary>
	/// Wraps the bool from invokeTyped as a Clojure boolean constant; state is the single map
	/// argument, whose keys per the var's arglists are players, on-turn and next-acts.
	/// </summary>
	public override Object invoke(Object state) {
		return invokeTyped(state) ? (Object) Constants.True : (Object) Constants.False;
	}
	
	/// <summary>
	/// Only the one-argument call is supported.
	/// </summary>
	public override bool HasArity(int arity) {
		if (arity != 1) {
			return false;
		}
		
		return true;
	}
}

namespace nornerio.gd {
	
	/// <summary>
	/// Publishes turn-finish? the same way core_expr_34 publishes game-result; it must run before
	/// the var is dereferenced.
	/// </summary>
	public static class core_expr_36 {
		
		public static void eval() {
			Object x = RT.var("nornerio.gd.core", "turn-finish?");
			((Var)x).bindRoot((Object)(new TurnFinishPredicate()));
			((Var)x).setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(Keyword.intern((String) null, "arglists"), PersistentList.create((System.Collections.IList)(object)new Object[]{(APersistentVector)RT.vector((Object)(APersistentMap)RT.mapUniqueKeys(Keyword.intern((String) null, "keys"), (APersistentVector)RT.vector((Object)Symbol.intern((String) null, "players"), (Object)Symbol.intern((String) null, "on-turn"), (Object)Symbol.intern((String) null, "next-acts"))))}), Keyword.intern((String) null, "doc"), "是否一圈结束", Keyword.intern((String) null, "source-span"), (APersistentMap)RT.mapUniqueKeys(Keyword.intern((String) null, "start-line"), (Object)288, Keyword.intern((String) null, "start-column"), (Object)2, Keyword.intern((String) null, "end-line"), (Object)296, Keyword.intern((String) null, "end-column"), (Object)94), Keyword.intern((String) null, "column"), (Object)2, Keyword.intern((String) null, "line"), (Object)288, Keyword.intern((String) null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/core.cljc"));
		}
	}
}

/// <summary>
/// A fn defined in function sub-map? in namespace nornerio.gd.core
/// </summary>
public class SubMapEntryMatcher : AFunction {
	internal static Var ContainsVar;
	internal static Var EqualsVar;
	
	/// <summary>
	/// Both maps are set by SubMapPredicate before the matcher goes to every?; Map1 supplies the
	/// keys and Map2 is the map tested against.
	/// </summary>
	internal Object Map2;
	internal Object Map1;
	
	static SubMapEntryMatcher() {
		ContainsVar = RT.var("clojure.core", "contains?");
		EqualsVar = RT.var("clojure.core", "=");
	}
	
	public SubMapEntryMatcher() {}
	
	public override Object invoke(Object key) {
		// contains? is checked first so a key whose value is nil in Map1 matches only when Map2
		// really has that key: {:a nil} against {} gives false although both lookups return nil.
		Object contains = ((IFn)(Object)ContainsVar.getRawRoot()).invoke(Map2, key);
		// When the key is absent, the contains? result itself, which is falsey, is returned
		// instead of a comparison.
		return (contains is bool ? (bool) contains : contains != null) ? ((IFn)(Object)EqualsVar.getRawRoot()).invoke(RT.get(Map1, key), RT.get(Map2, key)) : contains;
	}
	
	public override bool HasArity(int arity) {
		if (arity != 1) {
			return false;
		}
		
		return true;
	}
}

/// <summary>
/// A fn defined in function sub-map? in namespace nornerio.gd.core
/// </summary>
public class SubMapPredicate : AFunction, Function<bool, Object, Object> {
	internal static Var ContainsVar;
	internal static Var EveryVar;
	internal static Var EqualsVar;
	internal static Var KeysVar;
	
	static SubMapPredicate() {
		ContainsVar = RT.var("clojure.core", "contains?");
		EveryVar = RT.var("clojure.core", "every?");
		EqualsVar = RT.var("clojure.core", "=");
		KeysVar = RT.var("clojure.core", "keys");
	}
	
	public SubMapPredicate() {}
	
	/// <summary>
	/// True when every key of map1 is in map2 with an equal value. Example: {:a 1} against {:a 1 :b
	/// 2} is true, {:a 2} against it is false; keys of an empty or nil map1 is nil and every? over
	/// nil is true, so an empty map is a sub-map of any map.
	/// </summary>
	public bool invokeTyped(Object map1, Object map2) {
		Object every = ((IFn)(Object)EveryVar.getRawRoot()).invoke(new SubMapEntryMatcher() { Map2 = map2, Map1 = map1 }, ((IFn)(Object)KeysVar.getRawRoot()).invoke(map1));
		// The truthiness test turns both nil and false into false.
		return every is bool ? (bool) every : every != null;
	}

    public override Object invoke(Object map1, Object map2) {
        return invokeTyped(map1, map2) ? (Object) Constants.True : (Object) Constants.False;
    }

	public override bool HasArity(int arity) {
		if (arity != 2) {
			return false;
		}
		
		return true;
	}
}

namespace nornerio.gd {
	
	/// <summary>
	/// Publishes sub-map? with arglists map1 and map2.
	/// </summary>
	public static class core_expr_37 {
		
		public static void eval() {
			Object x = RT.var("nornerio.gd.core", "sub-map?");
			((Var)x).bindRoot((Object)(new SubMapPredicate()));
			((Var)x).setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(Keyword.intern((String) null, "arglists"), PersistentList.create((System.Collections.IList)(object)new Object[]{(APersistentVector)RT.vector((Object)Symbol.intern((String) null, "map1"), (Object)Symbol.intern((String) null, "map2"))}), Keyword.intern((String) null, "doc"), "判断第一个参数map是不是第二个参数map的子集", Keyword.intern((String) null, "source-span"), (APersistentMap)RT.mapUniqueKeys(Keyword.intern((String) null, "start-line"), (Object)298, Keyword.intern((String) null, "start-column"), (Object)2, Keyword.intern((String) null, "end-line"), (Object)303, Keyword.intern((String) null, "end-column"), (Object)24), Keyword.intern((String) null, "column"), (Object)2, Keyword.intern((String) null, "line"), (Object)298, Keyword.intern((String) null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/core.cljc"));
		}
	}
}

/// <summary>
/// A fn defined in function cards-cnt->possible-combi-types in namespace nornerio.gd.core
/// </summary>
public class PossibleCombiTypesFunction : AFunction {
	/// <summary>
	/// Each keyword names one combination type; invoke groups them by card count.
	/// </summary>
	internal static Keyword FullHouseKey;
	internal static Keyword SingleKey;
	internal static Keyword PairKey;
	internal static Keyword KingBombKey;
	internal static Keyword StraightFlushKey;
	internal static Keyword StraightKey;
	internal static Keyword ConnectedTriplesKey;
	internal static Keyword TripleKey;
	internal static Keyword ConnectedPairsKey;
	internal static Keyword PassKey;
	internal static Keyword BombKey;
	
	internal static Var SetVar;
	internal static Var IntersectionVar;
	
	static PossibleCombiTypesFunction() {
		FullHouseKey = Keyword.intern((String) null, "full-house");
		SingleKey = Keyword.intern((String) null, "single");
		PairKey = Keyword.intern((String) null, "pair");
		KingBombKey = Keyword.intern((String) null, "king-bomb");
		StraightFlushKey = Keyword.intern((String) null, "straight-flush");
		StraightKey = Keyword.intern((String) null, "straight");
		ConnectedTriplesKey = Keyword.intern((String) null, "connected-triples");
		TripleKey = Keyword.intern((String) null, "triple");
		ConnectedPairsKey = Keyword.intern((String) null, "connected-pairs");
		PassKey = Keyword.intern((String) null, "pass");
		BombKey = Keyword.intern((String) null, "bomb");
		SetVar = RT.var("clojure.core", "set");
		IntersectionVar = RT.var("clojure.set", "intersection");
	}
	
	public PossibleCombiTypesFunction() {}
	
	/// <summary>
	/// Takes a card count and the legal combination types, and keeps the legal types a hand of
	/// that many cards can form: 0 pass, 1 single, 2 pair, 3 triple, 4 bomb or king-bomb, 5
	/// full-house, straight, straight-flush or bomb, 6 connected-pairs, connected-triples or bomb,
	/// 7 and 8 bomb; any other count forms none.
	/// </summary>
	public override Object invoke(Object cardsCnt, Object legalCombiTypes) {
		// A non-numeric count becomes -1, which matches no case and falls to the empty set, so the
		// result is empty.
		long n = Util.IsNumeric(cardsCnt) ? Util.ConvertToLong(cardsCnt) : -1L;
		Object possible;
		switch (n) {
			case 0L: possible = RT.set(PassKey); break;
			case 1L: possible = RT.set(SingleKey); break;
			case 2L: possible = RT.set(PairKey); break;
			case 3L: possible = RT.set(TripleKey); break;
			case 4L: possible = RT.set(BombKey, KingBombKey); break;
			case 5L: possible = RT.set(FullHouseKey, StraightKey, StraightFlushKey, BombKey); break;
			case 6L: possible = RT.set(ConnectedPairsKey, ConnectedTriplesKey, BombKey); break;
			case 7L: case 8L: possible = RT.set(BombKey); break;
			default: possible = PersistentHashSet.EMPTY; break;
		}
		// set turns the legal types into a set, so the intersection keeps only types that are both
		// legal and possible. Example: legal [:single :pair :bomb] with count 4 gives #{:bomb};
		// nil legal types give an empty set and so an empty result.
		return ((IFn)(Object)IntersectionVar.getRawRoot()).invoke(((IFn)(Object)SetVar.getRawRoot()).invoke(legalCombiTypes), possible);
	}
	
	/// <summary>
	/// Only the two-argument call is supported.
	/// </summary>
	public override bool HasArity(int arity) {
		if (arity != 2) {
			return false;
		}
		
		return true;
	}
}

namespace nornerio.gd {
	
	/// <summary>
	/// Publishes cards-cnt-&gt;possible-combi-types; it must run before the var is dereferenced.
	/// </summary>
	public static class core_expr_38 {
		
		public static void eval() {
			Object x = RT.var("nornerio.gd.core", "cards-cnt->possible-combi-types");
			((Var)x).bindRoot((Object)(new PossibleCombiTypesFunction()));
			((Var)x).setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(Keyword.intern((String) null, "arglists"), PersistentList.create((System.Collections.IList)(object)new Object[]{(APersistentVector)RT.vector((Object)Symbol.intern((String) null, "cards-cnt"), (Object)Symbol.intern((String) null, "legal-combi-types"))}), Keyword.intern((String) null, "doc"), "根据一组牌的长度，判断可能的合法牌型", Keyword.intern((String) null, "source-span"), (APersistentMap)RT.mapUniqueKeys(Keyword.intern((String) null, "start-line"), (Object)305, Keyword.intern((String) null, "start-column"), (Object)2, Keyword.intern((String) null, "end-line"), (Object)319, Keyword.intern((String) null, "end-column"), (Object)48), Keyword.intern((String) null, "column"), (Object)2, Keyword.intern((String) null, "line"), (Object)305, Keyword.intern((String) null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/core.cljc"));
		}
	}
}
