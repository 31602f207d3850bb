using clojure.lang;

/// <summary>
/// Adds nornerio.hyperlink to the loaded-libs ref so later requires of it do not load it again.
/// </summary>
public class LoadedLibsCommute : AFunction
{
    internal static readonly Var CommuteVar = RT.var("clojure.core", "commute");
    internal static readonly Var ConjVar = RT.var("clojure.core", "conj");
    internal static readonly Var DerefVar = RT.var("clojure.core", "deref");

    public override object invoke()
    {
        // Commute with conj is order-independent, so concurrent additions to the set do not
        // conflict on retry.
        return ((IFn)CommuteVar.getRawRoot()).invoke(((IFn)DerefVar.getRawRoot()).invoke(RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), Symbol.intern((string)null, "nornerio.hyperlink"));
    }

    public override bool HasArity(int i)
    {
        if (i != 0)
        return false;
        return true;
    }

}
