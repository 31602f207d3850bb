/*
 * Adds an open-hyperlink multimethod implementation for :hyperlink.type/exit-game. It is built the
 * same way as the fast-next-game one but writes the exit-game-clicked flag instead.
 */
using clojure.lang;

namespace nornerio.integrated_client
{
    public static class game_perform_expr_7
    {
        public static void eval()
        {
            ((MultiFn)RT.var("nornerio.hyperlink", "open-hyperlink").getRawRoot()).addMethod(Keyword.intern("hyperlink.type", "exit-game"), new ExitGameTxBuilder());
        }
    }
}

public class ExitGameTxBuilder : AFunction
{
    static ExitGameTxBuilder()
    {
        ExitGameClicked = Keyword.intern(null, "exit-game-clicked");
        DbAssoc = Keyword.intern("db", "assoc");
        DbTx = Keyword.intern(null, "db-tx");
    }

    internal static Keyword ExitGameClicked;
    internal static Keyword DbAssoc;
    internal static Keyword DbTx;

    public APersistentMap invokeTyped(object first, object second)
    {
        // The arguments are ignored, and every call returns {:db-tx [[:db/assoc :exit-game-clicked
        // true]]}. ExitGameDispatcher reads that key back via db-kv.
        return (APersistentMap)RT.mapUniqueKeys(DbTx, (APersistentVector)RT.vector(new object[] {(APersistentVector)RT.vector(new object[] {DbAssoc, ExitGameClicked, Magic.Constants.True})}));
    }

    public override object invoke(object first, object second)
    {
        return invokeTyped(first, second);
    }

    public override bool HasArity(int arity)
    {
        // Only two-argument calls are reported as supported.
        if (arity != 2)
        {
            return false;
        }

        return true;
    }
}
