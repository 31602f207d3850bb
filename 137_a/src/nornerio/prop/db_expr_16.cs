/*
 * Registers SeedTransact for :seed; re-registering the same dispatch value replaces the earlier
 * method.
 */
using clojure.lang;


namespace nornerio.prop
{
    
    public static class db_expr_16
    {
        public static void eval()
        {
            
            ((MultiFn) (RT.var("nornerio.prop.db", "transact")).getRawRoot()).addMethod((object) Keyword.intern((System.String) null, "seed"), (IFn) new SeedTransact());
        }
    }
}
