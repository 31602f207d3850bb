/*
 * Returns the :running-replay entry of the callable store held under :db-kv in the system. The
 * event message is accepted only to fit the two-argument shape and is never read.
 */
using clojure.lang;

public class RunningReplayLookup : AFunction
{
    internal static Keyword DbKvKey = Keyword.intern((string)null, "db-kv");
    internal static Keyword RunningReplayKey = Keyword.intern((string)null, "running-replay");

    public override object invoke(object system, object event_message)
    {
        object dbKv = RT.get(system, (object)DbKvKey);
        return ((IFn)dbKv).invoke((object)RunningReplayKey);
    }

    public override bool HasArity(int arity)
    {
        return arity == 2;
    }
}
