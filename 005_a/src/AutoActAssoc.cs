/// <summary>
/// Clojure fn of one move map that returns the move with :label set to :auto, :pos set to the
/// captured pos field and :act set to :play. Because assoc replaces existing keys, any :label, :pos
/// or :act already in the move is overwritten.
/// </summary>
public class AutoActAssoc : clojure.lang.AFunction {
    internal static clojure.lang.Keyword PosKey;
    internal static clojure.lang.Keyword ActKey;
    internal static clojure.lang.Keyword LabelKey;
    internal static clojure.lang.Keyword PlayKey;
    internal static clojure.lang.Keyword AutoKey;
    internal static clojure.lang.Var AssocVar;
    /// <summary>
    /// Seat position written into every move; the creator sets it before invoke, and left unset the
    /// move gets :pos nil.
    /// </summary>
    internal object pos;
    static AutoActAssoc()
    {
        PosKey = clojure.lang.Keyword.intern((string)null, "pos");
        ActKey = clojure.lang.Keyword.intern((string)null, "act");
        LabelKey = clojure.lang.Keyword.intern((string)null, "label");
        PlayKey = clojure.lang.Keyword.intern((string)null, "play");
        AutoKey = clojure.lang.Keyword.intern((string)null, "auto");
        AssocVar = clojure.lang.RT.var("clojure.core", "assoc");
    }
    public AutoActAssoc()
    {
    }
    public override object invoke(object move)
    {
        return ((clojure.lang.IFn)AssocVar.getRawRoot()).invoke(move, (object)LabelKey, (object)AutoKey, (object)PosKey, pos, (object)ActKey, (object)PlayKey);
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
