/*
 * Registers PropTransact for :prop on transact, whose root must already be a MultiFn or the cast
 * fails.
 */
using clojure.lang;


namespace nornerio.prop
{
    
    public static class db_expr_14
    {
        public static void eval()
        {
            
            ((MultiFn) (RT.var("nornerio.prop.db", "transact")).getRawRoot()).addMethod((object) Keyword.intern((System.String) null, "prop"), (IFn) new PropTransact());
        }
    }
}
