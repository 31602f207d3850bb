/*
 * Registers a new PreOutUpdater as the open-hyperlink multimethod's method for dispatch value
 * :hyperlink.type/pre-out-updater.
 */
using clojure.lang;

namespace nornerio.integrated_client.design.game.card {
    public static class pre_out_expr_10 {
        public static void eval() {
            ((MultiFn)RT.var("nornerio.hyperlink", "open-hyperlink").getRawRoot()).addMethod(Keyword.intern("hyperlink.type", "pre-out-updater"), (IFn)new PreOutUpdater());
        }
    }
}
