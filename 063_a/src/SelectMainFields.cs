/*
 * Reduces a player's info map to its :pos, :main-count and :main-pair-count entries with
 * select-keys; HintMainCountsEntries uses it as the mapping step for each remaining player.
 */
using clojure.lang;

public class SelectMainFields : clojure.lang.AFunction
{
    internal static Keyword MainPairCountKey;

    internal static Keyword PosKey;

    internal static Keyword MainCountKey;

    internal static Var SelectKeysVar;

    static SelectMainFields()
    {
        MainPairCountKey = Keyword.intern((string) null, "main-pair-count");
        PosKey = Keyword.intern((string) null, "pos");
        MainCountKey = Keyword.intern((string) null, "main-count");
        SelectKeysVar = RT.var("clojure.core", "select-keys");
    }

    public SelectMainFields()
    {
    }

    public override object invoke(object info)
    {
        // select-keys leaves out keys that info lacks rather than adding them with nil values, so
        // an entry can have fewer than three keys. The key vector is rebuilt on every call.
        return ((IFn) (object) SelectMainFields.SelectKeysVar.getRawRoot()).invoke(info, (object) (APersistentVector) RT.vector(new object[3]
        {
            (object) SelectMainFields.PosKey,
            (object) SelectMainFields.MainCountKey,
            (object) SelectMainFields.MainPairCountKey
        }));
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }

        return true;
    }
}
