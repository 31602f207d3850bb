/*
 * Registers UserTransact for :user on transact; the MultiFn must exist before this runs.
 */
using clojure.lang;


namespace nornerio.prop
{
    
    public static class db_expr_15
    {
        public static void eval()
        {
            
            ((MultiFn) (RT.var("nornerio.prop.db", "transact")).getRawRoot()).addMethod((object) Keyword.intern((System.String) null, "user"), (IFn) new UserTransact());
        }
    }
}
