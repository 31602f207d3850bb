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

    public override bool HasArity(int c) {
        switch (c) {
            case 3: return true;
        }
        return false;
    }

}
