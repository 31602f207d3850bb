/*
 * Compares two suits through poker-utils compare. The two-argument form defaults the rank map to
 * suit-map-dchs, and the three-argument form uses the caller's map.
 */
using clojure.lang;
public class SuitComparer : AFunction {
    internal static Var SuitMapVar;
    internal static Var CompareVar;
    public override object invoke(object suit1, object suit2) {
        // The suit-map-dchs root is read on each call, so giving it a new root changes later
        // two-argument comparisons.
        return ((IFn)CompareVar.getRawRoot()).invoke(suit1, suit2, SuitMapVar.getRawRoot());
    }
    public override object invoke(object suit1, object suit2, object _rankmap_opt) {
        return ((IFn)SuitComparer.CompareVar.getRawRoot()).invoke(suit1, suit2, _rankmap_opt);
    }
    public override bool HasArity(int arity) {
        switch (arity) {
        case 2:
            return true;
        case 3:
            return true;
        default:
            return false;
        }
    }
    static SuitComparer() {
        SuitMapVar = RT.var("norsavel.big-two.combination.rank", "suit-map-dchs");
        CompareVar = RT.var("norsavel.poker-utils.combination.rank", "compare");
    }
}
