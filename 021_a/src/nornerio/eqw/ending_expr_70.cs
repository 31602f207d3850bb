/*
 * Registers :declare-score on ending-possible-moves with a function that passes state and position
 * to nornerio.eqw.core/declare-score-possible-moves and returns its result. The var is read on
 * each call.
 */
using clojure.lang;

using xP = Magic.Constants;

public class DeclareScorePossibleMoves : AFunction
{
    #region Keyword/Symbol/Var declarations
 internal static Var DeclareScorePossibleMovesVar;

        #endregion

    #region Constructors

    static DeclareScorePossibleMoves()
    {
        DeclareScorePossibleMovesVar = RT.var("nornerio.eqw.core", "declare-score-possible-moves");
    }

    public DeclareScorePossibleMoves()
    {
    }

    #endregion

    public override object invoke(object state, object pos)
    {
        // Unlike the :declare-early-end, :declare-bottom, :declare-dig and :declare-chong-guan
        // methods, this one passes the position argument on instead of ignoring it.
        return ((IFn)DeclareScorePossibleMovesVar.getRawRoot()).invoke(state, pos);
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
    public static class ending_expr_70
    {
        public static void eval()
        {
            ((MultiFn)RT.var("nornerio.eqw.ending", "ending-possible-moves").getRawRoot()).addMethod(Keyword.intern(null, "declare-score"), new DeclareScorePossibleMoves());
        }
    }
}
