/*
 * Maps an index to (Offset + index) mod Modulus, giving positions counted from Offset that wrap at
 * Modulus; for example, Offset 3, Modulus 4 and index 2 give 1.
 */
using clojure.lang;

public class ModularOffset : clojure.lang.AFunction
{
    internal static Var ModVar;

    internal static Var AddVar;

    /// <summary>
    /// Offset and Modulus must both be set before the instance is invoked, as HintMainCountsEntries
    /// does right after creating one.
    /// </summary>
    internal object Offset;

    internal object Modulus;

    static ModularOffset()
    {
        ModVar = RT.var("clojure.core", "mod");
        AddVar = RT.var("clojure.core", "+");
    }

    public ModularOffset()
    {
    }

    public override object invoke(object index)
    {
        return ((IFn) (object) ModularOffset.ModVar.getRawRoot()).invoke(((IFn) (object) ModularOffset.AddVar.getRawRoot()).invoke(this.Offset, index), this.Modulus);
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
