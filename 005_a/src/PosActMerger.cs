/// <summary>
/// One-argument fn that merges {:pos pos, :act :play} with the given move. Later maps win in merge,
/// so a move that already has :pos or :act keeps its own value and only missing keys are filled in.
/// </summary>
public class PosActMerger : clojure.lang.AFunction {
    internal static clojure.lang.Keyword PosKey;
    internal static clojure.lang.Keyword ActKey;
    internal static clojure.lang.Keyword PlayKey;
    internal static clojure.lang.Var MergeVar;
    internal object pos;
    static PosActMerger()
    {
        PosKey = clojure.lang.Keyword.intern((string)null, "pos");
        ActKey = clojure.lang.Keyword.intern((string)null, "act");
        PlayKey = clojure.lang.Keyword.intern((string)null, "play");
        MergeVar = clojure.lang.RT.var("clojure.core", "merge");
    }
    public PosActMerger()
    {
    }
    public override object invoke(object move)
    {
        // A nil move yields just the two-key map, since merge skips nil maps.
        return ((clojure.lang.IFn)MergeVar.getRawRoot()).invoke((object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[] {
            PosKey, pos, ActKey, PlayKey
        }), move);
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
