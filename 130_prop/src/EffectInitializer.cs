/*
 * Runs the namespace's top-level expressions in a fixed order: the namespace setup first, then the
 * sixteen impl expressions numbered 0 to 15.
 */
using RT = clojure.lang.RT;
public static class EffectInitializer {
    public static void Initialize(){
        // Must come first: it switches *ns*, loads nornerio.prop.utils and records the namespace
        // as loaded before any var here is defined.
        global::nornerio.prop.effect_expr_0.eval();
        // Creates the transform multimethod. Expression 4 creates aggregate-store.
        global::nornerio.prop.effect.impl_expr_0.eval();
        global::nornerio.prop.effect.impl_expr_1.eval();
        global::nornerio.prop.effect.impl_expr_2.eval();
        global::nornerio.prop.effect.impl_expr_3.eval();
        global::nornerio.prop.effect.impl_expr_4.eval();
        global::nornerio.prop.effect.impl_expr_5.eval();
        global::nornerio.prop.effect.impl_expr_6.eval();
        global::nornerio.prop.effect.impl_expr_7.eval();
        global::nornerio.prop.effect.impl_expr_8.eval();
        global::nornerio.prop.effect.impl_expr_9.eval();
        global::nornerio.prop.effect.impl_expr_10.eval();
        global::nornerio.prop.effect.impl_expr_11.eval();
        global::nornerio.prop.effect.impl_expr_12.eval();
        global::nornerio.prop.effect.impl_expr_13.eval();
        global::nornerio.prop.effect.impl_expr_14.eval();
        global::nornerio.prop.effect.impl_expr_15.eval();
    }
}
