/*
 * Reads the second element of a triple as :num, or nil when the triple is shorter. It returns
 * repeat called with Item as the count and {:num num} as the repeated value.
 */
using clojure.lang;

public class RepeatByCount : AFunction
{
    internal static Keyword NumKey;
    internal static Var RepeatVar, NthVar;
    internal object Item;
    static RepeatByCount()
    {
        NumKey = Keyword.intern((string)null, "num");
        RepeatVar = RT.var("clojure.core", "repeat");
        NthVar = RT.var("clojure.core", "nth");
    }
    public override object invoke(object triple)
    {
        var num = ((IFn)NthVar.getRawRoot()).invoke(triple, (object)1L, ((object)(null)));
        // Example: Item 2 and triple [x 4 y] give ({:num 4} {:num 4}).
        return ((IFn)RepeatVar.getRawRoot()).invoke(Item, RT.mapUniqueKeys(new object[] {NumKey, num}));
    }
    public override bool HasArity(int arity)
    {
        return arity == 1;
    }
}
