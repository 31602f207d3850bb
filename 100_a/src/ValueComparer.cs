/// <summary>
/// Comparator that passes its arguments to Util.compare in swapped order, so sorting with it orders
/// values descending, e.g. 3 before 1.
/// </summary>
public class ValueComparer : clojure.lang.AFunction, Magic.Function<int, object, object>
{
public int
invokeTyped(object left, object right)
{
return clojure.lang.Util.compare(right, left);
}
public override object
invoke(object left, object right)
{
return invokeTyped(left, right);
}
public override bool
HasArity(int arity)
{
if(arity != 2)
return false;
return true;
}
}
