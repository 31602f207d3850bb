/*
 * Registers FastNextGameTxBuilder with the open-hyperlink multimethod under
 * :hyperlink.type/fast-next-game. Opening such a hyperlink then yields a transaction map that sets
 * the fast-next-game-clicked flag.
 */
using clojure.lang;

namespace nornerio.integrated_client
{
    public static class game_perform_expr_6
    {
        public static void eval()
        {
            ((MultiFn)RT.var("nornerio.hyperlink", "open-hyperlink").getRawRoot()).addMethod(Keyword.intern("hyperlink.type", "fast-next-game"), new FastNextGameTxBuilder());
        }
    }
}

public class FastNextGameTxBuilder : AFunction
{
    static FastNextGameTxBuilder()
    {
        DbAssoc = Keyword.intern("db", "assoc");
        FastNextGameClicked = Keyword.intern(null, "fast-next-game-clicked");
        DbTx = Keyword.intern(null, "db-tx");
    }

    internal static Keyword DbAssoc;
    internal static Keyword FastNextGameClicked;
    internal static Keyword DbTx;

    public APersistentMap invokeTyped(object first, object second)
    {
        // Both arguments are ignored, and every call returns {:db-tx [[:db/assoc
        // :fast-next-game-clicked true]]}. FastNextGameDispatcher later reads this flag through
        // db-kv.
        return (APersistentMap)RT.mapUniqueKeys(DbTx, (APersistentVector)RT.vector(new object[] {(APersistentVector)RT.vector(new object[] {DbAssoc, FastNextGameClicked, Magic.Constants.True})}));
    }

    public override object invoke(object first, object second)
    {
        return invokeTyped(first, second);
    }

    public override bool HasArity(int arity)
    {
        // Arities other than two are rejected, matching the single two-argument invoke override.
        if (arity != 2)
        {
            return false;
        }

        return true;
    }
}
