/*
 * Closure for NAnyMMapPlus that applies plus to the captured major and each minor it is mapped
 * over, with major always as the first argument.
 */
using clojure.lang;

public class AddMajor : clojure.lang.AFunction
{
    internal static Var PlusVar;
    
    /// <summary>
    /// Stays null unless the creator assigns it before invoke.
    /// </summary>
    internal object major;

    static AddMajor()
    {
        PlusVar = RT.var("norsavel.poker-utils.combination.onmap", "plus");
    }
    public AddMajor()
    {
    }
    public override object invoke(object minor)
    {
        return ((IFn)PlusVar.getRawRoot()).invoke(major,minor);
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
