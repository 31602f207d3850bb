/*
 * Registers DeclareRepayTributeAdvance under :declare-repay-tribute on the advance MultiFn, which
 * gd_expr_56.eval must create first.
 */
namespace nornerio {
    using clojure.lang;
    
    
    public static class gd_expr_66 {
        
        public static void Register() {
            ((MultiFn)RT.var("nornerio.gd", "advance").getRawRoot()).addMethod(Keyword.intern(null, "declare-repay-tribute"), new DeclareRepayTributeAdvance());
        }
    }
}
