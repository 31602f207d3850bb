/*
 * Bound as win-order, it returns one map per seat 0..players-num-1, in order, holding the seat's
 * :win-order flag and its :round-role. It reads :boss and :players-num from the first argument and
 * asks pos-order for the flag map. It then picks the boss's role and the opposite role from
 * bossLose and maps a PositionRoleMapper over the seat range. The result is the lazy sequence
 * clojure.core/map produces.
 */
using clojure.lang;
using Magic;

public class WinOrder : AFunction {
	internal static Keyword StartLineKey;

	internal static Keyword SourceSpanKey;

	internal static Keyword WinnerKey;

	internal static Keyword BossKey;

	internal static Keyword LoserKey;

	internal static Keyword WinOrderKey;

	internal static Keyword EndColumnKey;

	internal static Keyword ColumnKey;

	internal static Keyword RoundRoleKey;

	internal static Keyword LineKey;

	internal static Keyword EndLineKey;

	internal static Keyword StartColumnKey;

	internal static Keyword PlayersNumKey;

	internal static Var SeqVar;

	internal static Var MapVar;

	internal static Var EqualVar;

	internal static Var SeqPredVar;

	internal static Var RangeVar;

	internal static Var PosOrderVar;

	static WinOrder() {
		StartLineKey = Keyword.intern((string)null, (string)"start-line");
		SourceSpanKey = Keyword.intern((string)null, (string)"source-span");
		WinnerKey = Keyword.intern((string)null, (string)"winner");
		BossKey = Keyword.intern((string)null, (string)"boss");
		LoserKey = Keyword.intern((string)null, (string)"loser");
		WinOrderKey = Keyword.intern((string)null, (string)"win-order");
		EndColumnKey = Keyword.intern((string)null, (string)"end-column");
		ColumnKey = Keyword.intern((string)null, (string)"column");
		RoundRoleKey = Keyword.intern((string)null, (string)"round-role");
		LineKey = Keyword.intern((string)null, (string)"line");
		EndLineKey = Keyword.intern((string)null, (string)"end-line");
		StartColumnKey = Keyword.intern((string)null, (string)"start-column");
		PlayersNumKey = Keyword.intern((string)null, (string)"players-num");
		SeqVar = RT.var((string)"clojure.core", (string)"seq");
		MapVar = RT.var((string)"clojure.core", (string)"map");
		EqualVar = RT.var((string)"clojure.core", (string)"=");
		SeqPredVar = RT.var((string)"clojure.core", (string)"seq?");
		RangeVar = RT.var((string)"clojure.core", (string)"range");
		PosOrderVar = RT.var((string)"nornerio.eqw.ending", (string)"pos-order");
	}

	public override object invoke(object info, object bossLose) {
		object infoIsSeq = ((IFn)SeqPredVar.getRawRoot()).invoke(info);
		object infoMap = ((infoIsSeq is bool) ? ((bool)infoIsSeq) : (infoIsSeq != null)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((object)(ISeq)info)) : info;
		object boss = RT.get(infoMap, BossKey);
		object playersNum = RT.get(infoMap, PlayersNumKey);
		// A truthy bossLose makes the boss :loser and everyone else :winner; a falsy one makes the
		// boss :winner and the rest :loser.
		Keyword bossRole = ((bossLose is bool) ? ((bool)bossLose) : (bossLose != null)) ? LoserKey : WinnerKey;
		Keyword otherRole = ((bossLose is bool) ? ((bool)bossLose) : (bossLose != null)) ? WinnerKey : LoserKey;
		// pos-order is looked up through its var at call time, so ending_expr_35 must have bound
		// it before win-order runs. The returned order is a map, which the mapper calls as a
		// lookup function.
		object order = ((IFn)PosOrderVar.getRawRoot()).invoke(boss, bossLose, playersNum);
		IFn map = (IFn)MapVar.getRawRoot();
		PositionRoleMapper mapper = new PositionRoleMapper();
		mapper.OrderFn = order;
		mapper.boss = boss;
		mapper.RoleWhenWin = bossRole;
		mapper.RoleWhenLose = otherRole;
		// Example: boss 0, bossLose false and 3 players give ({:win-order 0 :round-role :winner}
		// {:win-order 1 :round-role :loser} {:win-order 1 :round-role :loser}). Because the seq is
		// lazy, the mapper runs only when the seq is consumed.
		return map.invoke((object)((IObj)mapper).withMeta((IPersistentMap)RT.mapUniqueKeys(new object[6] {
			LineKey,
			665,
			ColumnKey,
			11,
			SourceSpanKey,
			(APersistentMap)RT.mapUniqueKeys(new object[8] {
				StartLineKey,
				665,
				StartColumnKey,
				11,
				EndLineKey,
				666,
				EndColumnKey,
				73
			})
		})), ((IFn)RangeVar.getRawRoot()).invoke(playersNum));
	}

	public override bool HasArity(int n) {
		if (n != 2) {
			return false;
		}
		return true;
	}

	public WinOrder() {
	}
}
