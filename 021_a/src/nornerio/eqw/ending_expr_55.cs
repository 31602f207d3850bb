/*
 * Registers :declare-score on the ending-advance multimethod with a function that forwards state
 * and move unchanged to nornerio.eqw.core/declare-score-advance. It dereferences that var on every
 * call, so the current definition is always used.
 */
using clojure.lang;

using xP = Magic.Constants;

public class DeclareScoreAdvance : AFunction
{
    #region Keyword/Symbol/Var declarations
 internal static Var DeclareScoreAdvanceVar;

        #endregion

    #region Constructors

    static DeclareScoreAdvance()
    {
        DeclareScoreAdvanceVar = RT.var("nornerio.eqw.core", "declare-score-advance");
    }

    public DeclareScoreAdvance()
    {
    }

    #endregion

    public override object invoke(object state, object move)
    {
        return ((IFn)DeclareScoreAdvanceVar.getRawRoot()).invoke(state, move);
    }

    /// <summary>
    /// Reports support for exactly two arguments, the (state move) pair that invoke takes.
    /// </summary>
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
    public static class ending_expr_55
    {
        public static void eval()
        {
            ((MultiFn)RT.var("nornerio.eqw.ending", "ending-advance").getRawRoot()).addMethod(Keyword.intern(null, "declare-score"), new DeclareScoreAdvance());
        }
    }
}
