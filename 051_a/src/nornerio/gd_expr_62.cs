/*
 * Registers PayTributeAdvance under :pay-tribute on the advance MultiFn, which gd_expr_56.eval
 * must create first.
 */
namespace nornerio {
    using clojure.lang;
    
    
    public static class gd_expr_62 {
        
        public static void Register() {
            ((MultiFn)RT.var("nornerio.gd", "advance").getRawRoot()).addMethod(Keyword.intern(null, "pay-tribute"), new PayTributeAdvance());
        }
    }
}
