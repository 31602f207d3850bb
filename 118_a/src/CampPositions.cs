/*
 * Returns the seat indices for one side of a match: the boss side is just the boss, and the
 * challenger side is every index below the player count except the boss, in ascending order.
 */
using clojure.lang;

public class CampPositions : AFunction {

    internal static Keyword BossKeyword;
    internal static Var RemoveVar;
    internal static Var EqualsVar;
    internal static Var RangeVar;
    internal static Var VecVar;

    static CampPositions() {
        BossKeyword = Keyword.intern((string) null, "boss");
        RemoveVar = RT.var("clojure.core", "remove");
        EqualsVar = RT.var("clojure.core", "=");
        RangeVar = RT.var("clojure.core", "range");
        VecVar = RT.var("clojure.core", "vec");
    }
    public CampPositions() {}
    /// <summary>
    /// The positions of one camp: [boss] for :boss, the other positions in order for the challengers.
    /// </summary>
    public override object invoke(object boss, object playersNum, object camp) {
        // Util.equiv uses Clojure equality, so only the :boss keyword picks this branch; any other
        // camp value yields the challengers.
        if (Util.equiv(camp, BossKeyword)) {
            return RT.vector(boss);
        }
        EqualsBoss isBoss = new EqualsBoss();
        isBoss.boss = boss;
        // Example: boss 2 and playersNum 4 give (range 4) = 0 1 2 3, remove drops 2, and vec
        // returns [0 1 3].
        return ((IFn)VecVar.getRawRoot()).invoke(((IFn)RemoveVar.getRawRoot()).invoke(isBoss, ((IFn)RangeVar.getRawRoot()).invoke(playersNum)));
    }
    class EqualsBoss : AFunction {
        internal object boss;
        public override object invoke(object pos) {
            return ((IFn)EqualsVar.getRawRoot()).invoke(pos, boss);
        }
    }

    public override bool HasArity(int c) {
        switch (c) {
            case 3: return true;
        }
        return false;
    }

}
