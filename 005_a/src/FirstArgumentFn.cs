/// <summary>
/// Two-argument fn that returns its first argument and ignores the second, so as a reducing fn it
/// keeps the initial value.
/// </summary>
public class FirstArgumentFn : clojure.lang.AFunction {
    public FirstArgumentFn()
    {
    }
    public override object invoke(object first, object second)
    {
        return first;
    }
    public override bool HasArity(int arity)
    {
        if (arity != 2)
        {
            return false;
        }
        return true;
    }
}
