/*
 * Binds om so that -nums-equal can be mapped over single nums in CollectMatchingGroups. Each call
 * returns (-nums-equal om num), which mapcat then treats as a collection.
 */
using clojure.lang;

public class NumsEqualsPredicate : clojure.lang.AFunction
{
    internal static Var NumsEqualVar;
    
    /// <summary>
    /// Set by the creator before the predicate is mapped. Otherwise null is passed.
    /// </summary>
    internal object om;

    static NumsEqualsPredicate()
    {
        NumsEqualVar = RT.var("norsavel.poker-utils.combination.onmap", "-nums-equal");
    }
    public NumsEqualsPredicate()
    {
    }
    public override object invoke(object num)
    {
        return ((IFn)NumsEqualVar.getRawRoot()).invoke(om,num);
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
