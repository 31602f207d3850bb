/*
 * Compares two nums through poker-utils compare. The two-argument form uses the num-map-2-best
 * root as the rank map, and the three-argument form uses the caller's map.
 */
using clojure.lang;
public class RankComparer : AFunction {
    internal static Var NumMapBestVar;
    internal static Var CompareVar;
    public override object invoke(object num1, object num2) {
        // This form calls compare directly rather than through the three-argument overload, so
        // both bodies must be kept in step.
        return ((IFn)CompareVar.getRawRoot()).invoke(num1, num2, NumMapBestVar.getRawRoot());
    }
    public override object invoke(object num1, object num2, object _rankmap_opt) {
        return ((IFn)RankComparer.CompareVar.getRawRoot()).invoke(num1, num2, _rankmap_opt);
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
    static RankComparer() {
        NumMapBestVar = RT.var("norsavel.big-two.combination.rank", "num-map-2-best");
        CompareVar = RT.var("norsavel.poker-utils.combination.rank", "compare");
    }
}
