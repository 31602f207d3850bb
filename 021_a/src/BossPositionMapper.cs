/*
 * Maps one seat position to a [position flag] pair, which PosOrder pours into a map; the flag is
 * WinValue when the position equals BossPos under clojure.core/=, and LoseValue otherwise.
 */
using clojure.lang;
using Magic;

public class BossPositionMapper : AFunction {
	internal static Var EqualsVar;

	internal object BossPos;

	internal long WinValue;

	internal long LoseValue;

	static BossPositionMapper() {
		EqualsVar = RT.var((string)"clojure.core", (string)"=");
	}

	public override APersistentVector invokeTyped(object pos) {
		object[] array = new object[2];
		array[0] = pos;
		object isBoss = ((IFn)EqualsVar.getRawRoot()).invoke(BossPos, pos);
		array[1] = ((isBoss is bool) ? ((bool)isBoss) : (isBoss != null)) ? WinValue : LoseValue;
		return (APersistentVector)RT.vector(array);
	}

	public override object invoke(object pos) {
		return invokeTyped(pos);
	}

	public override bool HasArity(int n) {
		if (n != 1) {
			return false;
		}
		return true;
	}

	public BossPositionMapper() {
	}
}
