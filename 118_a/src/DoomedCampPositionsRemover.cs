/// <summary>
/// A closure over a boss position, a player count and a camp keyword that removes every position of
/// that camp from a can-raise collection, by applying disj to the camp-positions result.
/// </summary>
public class DoomedCampPositionsRemover : clojure.lang.AFunction
{
    internal static readonly clojure.lang.Var DisjVar = clojure.lang.RT.var("clojure.core", "disj");

    internal static readonly clojure.lang.Var ApplyVar = clojure.lang.RT.var("clojure.core", "apply");

    internal static readonly clojure.lang.Var CampPositionsVar = clojure.lang.RT.var("nornerio.eqw.core", "camp-positions");

    /// <summary>
    /// All three fields must be assigned before invoke, which passes them unchanged to
    /// camp-positions.
    /// </summary>
    internal object boss;

    internal object PlayersNum;

    internal clojure.lang.Keyword Side;

    public DoomedCampPositionsRemover()
    {
    }

    public override object invoke(object canRaise)
    {
        return ((clojure.lang.IFn)ApplyVar.getRawRoot()).invoke(DisjVar.getRawRoot(), canRaise, ((clojure.lang.IFn)CampPositionsVar.getRawRoot()).invoke(boss, PlayersNum, Side));
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
            return false;
        else
            return true;
    }
}
