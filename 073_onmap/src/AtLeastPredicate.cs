/*
 * Filter predicate for CollectMatchingGroups that keeps any element at least as large as the
 * captured n.
 */
using clojure.lang;
using Magic;

public class AtLeastPredicate : AFunction, Function<bool, object>
{    
    internal object n;

    public AtLeastPredicate()
    {
    }
    public bool invokeTyped(object count)
    {
        // Numbers.lte(n, count): with n = 2, a count of 1 gives false, while 2 and 3 give true.
        return Numbers.lte(n,count);
    }
    public override object invoke(object count)
    {
        return invokeTyped(count) ? Constants.True : Constants.False;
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
