/*
 * Turns one seat position into a {:win-order … :round-role …} map for WinOrder. The win order
 * comes from calling OrderFn with the position, which is a key lookup when OrderFn is the map
 * pos-order builds. The role depends on whether the position equals boss.
 */
using clojure.lang;
using Magic;

public class PositionRoleMapper : AFunction {
	internal static Keyword WinOrderKey;

	internal static Keyword RoundRoleKey;

	internal static Var EqualVar;

	internal object OrderFn;

	internal object boss;

	internal Keyword RoleWhenWin;

	internal Keyword RoleWhenLose;

	static PositionRoleMapper() {
		WinOrderKey = Keyword.intern((string)null, (string)"win-order");
		RoundRoleKey = Keyword.intern((string)null, (string)"round-role");
		EqualVar = RT.var((string)"clojure.core", (string)"=");
	}

	public override APersistentMap invokeTyped(object pos) {
		object[] array = new object[4];
		array[0] = WinOrderKey;
		array[1] = ((IFn)OrderFn).invoke(pos);
		array[2] = RoundRoleKey;
		object isBoss = ((IFn)EqualVar.getRawRoot()).invoke(boss, pos);
		// RoleWhenWin goes to the boss seat and RoleWhenLose to every other seat.
		array[3] = ((isBoss is bool) ? ((bool)isBoss) : (isBoss != null)) ? RoleWhenWin : RoleWhenLose;
		return (APersistentMap)RT.mapUniqueKeys(array);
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

	public PositionRoleMapper() {
	}
}
