/*
 * Builds a map from each seat position 0..playersNum-1 to 1 or 0. It fills a BossPositionMapper
 * with the boss position and the two flag values, maps it over (range playersNum), and pours the
 * resulting [pos flag] pairs into an empty map. It is bound as pos-order and called from WinOrder.
 */
using clojure.lang;
using Magic;

public class PosOrder : AFunction {
	internal static Keyword StartLineKey;

	internal static Keyword SourceSpanKey;

	internal static Keyword EndColumnKey;

	internal static Keyword ColumnKey;

	internal static Keyword LineKey;

	internal static Keyword EndLineKey;

	internal static Keyword StartColumnKey;

	internal static Var IntoVar;

	internal static Var MapVar;

	internal static Var EqualVar;

	internal static Var RangeVar;

	static PosOrder() {
		StartLineKey = Keyword.intern((string)null, (string)"start-line");
		SourceSpanKey = Keyword.intern((string)null, (string)"source-span");
		EndColumnKey = Keyword.intern((string)null, (string)"end-column");
		ColumnKey = Keyword.intern((string)null, (string)"column");
		LineKey = Keyword.intern((string)null, (string)"line");
		EndLineKey = Keyword.intern((string)null, (string)"end-line");
		StartColumnKey = Keyword.intern((string)null, (string)"start-column");
		IntoVar = RT.var((string)"clojure.core", (string)"into");
		MapVar = RT.var((string)"clojure.core", (string)"map");
		EqualVar = RT.var((string)"clojure.core", (string)"=");
		RangeVar = RT.var((string)"clojure.core", (string)"range");
	}

	public override object invoke(object boss, object bossLose, object playersNum) {
		// The two flags are always opposite. A truthy bossLose gives the boss 1 and every other
		// seat 0; a falsy one gives the boss 0 and the others 1.
		long bossLoseN = ((bossLose is bool) ? ((bool)bossLose) : (bossLose != null)) ? 1 : 0;
		long dealerLoseN = ((bossLose is bool) ? ((bool)bossLose) : (bossLose != null)) ? 0 : 1;
		IFn into = (IFn)IntoVar.getRawRoot();
		PersistentArrayMap empty = PersistentArrayMap.EMPTY;
		IFn map = (IFn)MapVar.getRawRoot();
		BossPositionMapper mapper = new BossPositionMapper();
		mapper.BossPos = boss;
		mapper.WinValue = bossLoseN;
		mapper.LoseValue = dealerLoseN;
		// Example: boss 2, bossLose true and 4 players give {0 0, 1 0, 2 1, 3 0}. withMeta
		// attaches a metadata map to the mapper and does not change what it returns.
		return into.invoke((object)empty, map.invoke((object)((IObj)mapper).withMeta((IPersistentMap)RT.mapUniqueKeys(new object[6] {
			LineKey,
			621,
			ColumnKey,
			16,
			SourceSpanKey,
			(APersistentMap)RT.mapUniqueKeys(new object[8] {
				StartLineKey,
				621,
				StartColumnKey,
				16,
				EndLineKey,
				621,
				EndColumnKey,
				84
			})
		})), ((IFn)RangeVar.getRawRoot()).invoke(playersNum)));
	}

	public override bool HasArity(int n) {
		if (n != 3) {
			return false;
		}
		return true;
	}

	public PosOrder() {
	}
}
