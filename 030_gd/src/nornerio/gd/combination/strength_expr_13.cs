/// <summary>
/// Computes the strength of a one-same-card combination (single, pair or triple), and
/// strength_expr_13.eval registers it as that dispatch value's method on cards-strength.
/// invokeTyped reads the :num of the first card only. It takes the point from num-&gt;point unless
/// that num equals the level number. It returns a map of the caller's type, the non-bomb level from
/// levels, and that point.
/// </summary>
public class OneSameCardStrength : clojure.lang.AFunction {
    static clojure.lang.Keyword NumKey;
    static clojure.lang.Keyword NonBombKey;
    static clojure.lang.Keyword TypeKey;
    static clojure.lang.Keyword LevelKey;
    static clojure.lang.Keyword PointKey;
    static clojure.lang.Var EqualFn;
    static clojure.lang.Var NumToPointFn;
    static clojure.lang.Var LevelCardPointFn;
    static clojure.lang.Var LevelsVar;
    static clojure.lang.Var FirstFn;

    static OneSameCardStrength() {
        NumKey = clojure.lang.Keyword.intern((string) null, "num");
        NonBombKey = clojure.lang.Keyword.intern((string) null, "non-bomb");
        TypeKey = clojure.lang.Keyword.intern((string) null, "type");
        LevelKey = clojure.lang.Keyword.intern((string) null, "level");
        PointKey = clojure.lang.Keyword.intern((string) null, "point");
        EqualFn = clojure.lang.RT.var("clojure.core", "=");
        NumToPointFn = clojure.lang.RT.var("nornerio.gd.combination.strength", "num->point");
        LevelCardPointFn = clojure.lang.RT.var("nornerio.gd.combination.strength", "level-card-point");
        LevelsVar = clojure.lang.RT.var("nornerio.gd.combination.strength", "levels");
        FirstFn = clojure.lang.RT.var("clojure.core", "first");
    }

    public OneSameCardStrength() {
    }

    public clojure.lang.APersistentMap invokeTyped(object combiType, object asCards, object levelNum) {
        object num = ((clojure.lang.IFn) NumKey).invoke(((clojure.lang.IFn) FirstFn.getRawRoot()).invoke(asCards));
        object isLevelCard = ((clojure.lang.IFn) EqualFn.getRawRoot()).invoke(num, levelNum);
        // A non-boolean result counts as true unless it is null, following Clojure truthiness. For
        // a level card, the root value of level-card-point is taken as it is, without being
        // called; any other num is passed through num->point.
        object point = !(isLevelCard is bool ? (bool) isLevelCard : isLevelCard != null) ? ((clojure.lang.IFn) NumToPointFn.getRawRoot()).invoke(num) : LevelCardPointFn.getRawRoot();

        // :type keeps the caller's combiType (single, pair or triple), not one-same-card. :level
        // is whatever the levels root holds under :non-bomb.
        return (clojure.lang.APersistentMap) clojure.lang.RT.mapUniqueKeys(new object[] { TypeKey, combiType, LevelKey, ((clojure.lang.IFn) NonBombKey).invoke(LevelsVar.getRawRoot()), PointKey, point });
    }

    public override object invoke(object combiType, object asCards, object levelNum) {
        return this.invokeTyped(combiType, asCards, levelNum);
    }

    public override bool HasArity(int arity) {
        if (arity != 3) {
            return false;
        }

        return true;
    }
}

namespace nornerio.gd.combination {
    /// <summary>
    /// Must run after strength_expr_12.eval, because it casts the cards-strength root to MultiFn
    /// and would fail on any other root.
    /// </summary>
    public static class strength_expr_13 {
        public static void eval() {
            ((clojure.lang.MultiFn) clojure.lang.RT.var("nornerio.gd.combination.strength", "cards-strength").getRawRoot()).addMethod((object) clojure.lang.Keyword.intern((string) null, "one-same-card"), (clojure.lang.IFn) new OneSameCardStrength());
        }
    }
}
