using clojure.lang;

/// <summary>
/// Function object that resolves clojure.core refer and require once, when the type is first used;
/// it accepts only zero arguments.
/// </summary>
public class ReferRequireFunction : AFunction
{
    internal static Var ReferVar;
    internal static Var RequireVar;

    static ReferRequireFunction()
    {
        ReferVar = RT.var("clojure.core", "refer");
        RequireVar = RT.var("clojure.core", "require");
    }

    public override bool HasArity(int num)
    {
        bool result;
        if (num != 0)
        {
            result = false;
        }
        else
        {
            result = true;
        }
        return result;
    }
}
