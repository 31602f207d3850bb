/*
 * Registers :declare-end on ending-advance with a function that returns the state without its
 * :next-act key and ignores the move. A map without :next-act comes back unchanged from dissoc.
 */
using clojure.lang;

using xP = Magic.Constants;

public class DeclareEndAdvance : AFunction
{
    #region Keyword/Symbol/Var declarations
 internal static Keyword NextActKey;
internal static Var DissocVar;

        #endregion

    #region Constructors

    static DeclareEndAdvance()
    {
        NextActKey = RT.keyword(null, "next-act");
        DissocVar = RT.var("clojure.core", "dissoc");
    }

    public DeclareEndAdvance()
    {
    }

    #endregion

    public override object invoke(object state, object _move)
    {
        // With :next-act removed, an ending-possible-moves dispatch on this state reads nil.
        return ((IFn)DissocVar.getRawRoot()).invoke(state, NextActKey);
    }

    public override bool HasArity(int n)
    {
        switch (n)
        {
            case 2:
                return true;
        }

        return false;
    }
}

namespace nornerio.eqw
{
    public static class ending_expr_56
    {
        public static void eval()
        {
            ((MultiFn)RT.var("nornerio.eqw.ending", "ending-advance").getRawRoot()).addMethod(Keyword.intern(null, "declare-end"), new DeclareEndAdvance());
        }
    }
}
