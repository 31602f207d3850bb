/*
 * Turns one combination into a play move for a fixed position by merging a map of pos and a play
 * act under the combination. The pos field must be assigned before the function is invoked.
 */
using System;
using clojure.lang;

public class MergePlayActFn : AFunction
{
    internal static Keyword PosKeyword;
    internal static Keyword ActKeyword;
    internal static Keyword PlayKeyword;
    internal static Var MergeVar;

    internal Object pos;
    static MergePlayActFn()
    {
        PosKeyword = Keyword.intern((String)null, "pos");
        ActKeyword = Keyword.intern((String)null, "act");
        PlayKeyword = Keyword.intern((String)null, "play");
        MergeVar = RT.var("clojure.core", "merge");
    }

    public MergePlayActFn()
    {
    }

    public override Object invoke(Object combi)
    {
        var merge = (IFn)MergeVar.getRawRoot();
        object playAct = RT.mapUniqueKeys(PosKeyword, this.pos, ActKeyword, PlayKeyword);
        // The combination is merged last, so any pos or act keys it carries override these.
        return merge.invoke(playAct, combi);
    }

    public override bool HasArity(int arity)
    {
        switch (arity)
        {
            case 1:
                return true;
            default:
                return false;
        }
    }
}
