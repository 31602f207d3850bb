/*
 * Serves as the dispatch function of the act-available-moves multimethod: from (state pos act &
 * options) it returns act unchanged, so the action value picks which registered method runs.
 */
using Magic;
using clojure.lang;


public class ActAvailableMovesDefaultFn : RestFn
{
    static Var NthVar;

    static ActAvailableMovesDefaultFn()
    {
        NthVar = RT.var("clojure.core", "nth");
    }

    public ActAvailableMovesDefaultFn()
    {
    }

    public object invokeTyped(object state, object pos, object act, ISeq options)
    {
        // nth is called with a nil default, so an options seq with fewer than two items yields nil
        // rather than throwing; both results are discarded.
        _ = ((IFn)NthVar.getRawRoot()).invoke(options, 0L, null);
        _ = ((IFn)NthVar.getRawRoot()).invoke(options, 1L, null);
        return act;
    }

    public override object doInvoke(object state, object pos, object act, object options)
    {
        return invokeTyped(state, pos, act, (ISeq)options);
    }

    public override bool HasArity(int i)
    {
        if (i < 3)
        {
            return false;
        }
        return true;
    }

    public override int getRequiredArity()
    {
        return 3;
    }
}
