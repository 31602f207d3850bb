/*
 * Registers the spec for a combination's strength and binds four functions of
 * nornerio.gd.combination.strength: can-compare?, higher?, card-point and cards-avg-point. The
 * spec step hands clojure.spec's def-impl both the spec's form and a map spec built from the
 * required keys. The other steps each intern a var, bind its root to a function object and set its
 * arglists, doc and source position. The comparison and point logic lives in the bound classes;
 * these steps only install them.
 */
using clojure.lang;

namespace nornerio.gd.combination
{
    /// <summary>
    /// Spec for ::strength: a map holding :type, :level and :point (s/keys :req-un), each checked by
    /// its :strength/* spec.
    /// </summary>
    public static class strength_expr_3
    {
        /// <summary>
        /// def-impl stores the spec in spec's registry under ::strength, replacing any earlier
        /// entry. In the map spec, keys-pred is tried first on a value, and the pred-exprs list
        /// lets explain name the check that failed.
        /// </summary>
        public static void eval()
        {
            // reqKeys serves as both :req-un and :req-specs, because the qualified keys name the
            // specs that check each value; :req-keys holds the unqualified keys the map itself
            // must contain.
            object reqKeys = RT.vector(Keyword.intern("strength", "type"), Keyword.intern("strength", "level"), Keyword.intern("strength", "point"));
            ((IFn)RT.var("clojure.spec.alpha", "def-impl").getRawRoot()).invoke(Keyword.intern("nornerio.gd.combination.strength", "strength"),
                RT.list(Symbol.intern("clojure.spec.alpha", "keys"), Keyword.intern(null, "req-un"), reqKeys),
                ((IFn)RT.var("clojure.spec.alpha", "map-spec-impl").getRawRoot()).invoke(RT.mapUniqueKeys(
                    Keyword.intern(null, "req-un"), reqKeys,
                    Keyword.intern(null, "req-keys"), RT.vector(Keyword.intern(null, "type"), Keyword.intern(null, "level"), Keyword.intern(null, "point")),
                    Keyword.intern(null, "req-specs"), reqKeys,
                    Keyword.intern(null, "pred-exprs"), RT.vector(new MapPredicate(), new HasTypeKeyPredicate(), new HasLevelKeyPredicate(), new HasPointKeyPredicate()),
                    Keyword.intern(null, "keys-pred"), new StrengthMapCheck())));
        }
    }

    public static class strength_expr_4
    {
        public static void eval()
        {
            // Both arguments are strength maps that the ::strength spec describes.
            Var v = RT.var("nornerio.gd.combination.strength", "can-compare?");
            v.bindRoot(new TypeComparableCheck());
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), RT.list(RT.vector(Symbol.intern(null, "strength"), Symbol.intern(null, "other-strength"))),
                Keyword.intern(null, "doc"), "两个强度是否可以比较大小：不可打出的牌不能比较，同类型可以比较，炸弹可以和其他任意类型比较",
                Keyword.intern(null, "line"), 42, Keyword.intern(null, "column"), 2, Keyword.intern(null, "file"), "nornerio/gd/combination/strength.cljc"));
        }
    }

    public static class strength_expr_5
    {
        public static void eval()
        {
            Var v = RT.var("nornerio.gd.combination.strength", "higher?");
            v.bindRoot(new StrengthComparer());
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), RT.list(RT.vector(Symbol.intern(null, "strength"), Symbol.intern(null, "other-strength"))),
                Keyword.intern(null, "doc"), "第一个强度是否比第二个强度大，优先比较等级:level，等级相等再比较点数:point",
                Keyword.intern(null, "line"), 49, Keyword.intern(null, "column"), 2, Keyword.intern(null, "file"), "nornerio/gd/combination/strength.cljc"));
        }
    }

    public static class strength_expr_9
    {
        public static void eval()
        {
            Var v = RT.var("nornerio.gd.combination.strength", "card-point");
            v.bindRoot(new CardStrengthPoint());
            // Two arglists, so card-point takes either the card alone or the card and
            // level-card-num.
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), RT.list(RT.vector(Symbol.intern(null, "card")), RT.vector(Symbol.intern(null, "card"), Symbol.intern(null, "level-card-num"))),
                Keyword.intern(null, "doc"), "牌的强度点数，级牌为 level-card-point",
                Keyword.intern(null, "line"), 65, Keyword.intern(null, "column"), 2, Keyword.intern(null, "file"), "nornerio/gd/combination/strength.cljc"));
        }
    }

    public static class strength_expr_10
    {
        public static void eval()
        {
            Var v = RT.var("nornerio.gd.combination.strength", "cards-avg-point");
            v.bindRoot(new AverageCardPoint());
            // Same two arities as card-point: the cards alone, or the cards with level-card-num.
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), RT.list(RT.vector(Symbol.intern(null, "cards")), RT.vector(Symbol.intern(null, "cards"), Symbol.intern(null, "level-card-num"))),
                Keyword.intern(null, "doc"), "一组牌的平均强度点数",
                Keyword.intern(null, "line"), 72, Keyword.intern(null, "column"), 2, Keyword.intern(null, "file"), "nornerio/gd/combination/strength.cljc"));
        }
    }
}
