/*
 * Checks one CardsType-like map c against a fixed card collection. The :require-cnt of c must
 * equal ExpectedCount. When Level is below 1, the type named [:tractor Level] is excluded. If both
 * tests pass, the :pred of c is called on cards. ExpectedCount, Level and cards must be set before
 * invoke.
 */
using clojure.lang;

public class TractorMatchFunction : AFunction
{
    internal static Keyword PredKey;
    
    internal static Keyword RequireCntKey;
    
    internal static Keyword TypeNameKey;
    
    internal static Keyword TractorKey;
    
    internal static Var EqualVar;
    
    internal static Var NotEqualVar;
    
    internal int ExpectedCount;
    
    internal int Level;
    
    internal object cards;

    static TractorMatchFunction()
    {
        PredKey = Keyword.intern(null, "pred");
        RequireCntKey = Keyword.intern(null, "require-cnt");
        TypeNameKey = Keyword.intern(null, "type-name");
        TractorKey = Keyword.intern(null, "tractor");
        EqualVar = RT.var("clojure.core", "=");
        NotEqualVar = RT.var("clojure.core", "not=");
    }
    
    public TractorMatchFunction()
    {
    }
    
    public override object invoke(object c)
    {
        // Keywords act as lookup functions on c. A count mismatch returns the false result of =
        // without changing it.
        object countMatches = ((IFn)EqualVar.getRawRoot()).invoke(((IFn)RequireCntKey).invoke(c), this.ExpectedCount);
        if (!RT.booleanCast(countMatches))
        {
            return countMatches;
        }
        // A Level of 1 or more skips the type-name test. With Level 0, a type-name of [:tractor 0]
        // gives false and [:tractor 1] goes on to pred. With Level 2, every count match reaches
        // pred.
        bool levelReached = Numbers.gte((long)this.Level, 1L);
        bool typeAllowed;
        if (!levelReached)
        {
            object notSameType = ((IFn)NotEqualVar.getRawRoot()).invoke(((IFn)TypeNameKey).invoke(c), RT.vector(TractorKey, this.Level));
            typeAllowed = RT.booleanCast(notSameType);
        }
        else
        {
            typeAllowed = levelReached;
        }
        // The value pred returns is passed back without being coerced, so callers see whatever
        // truthy or falsy value it produces.
        return typeAllowed ? ((IFn)((IFn)PredKey).invoke(c)).invoke(this.cards) : Magic.Constants.False;
    }
    
    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        else
        {
            return true;
        }
    }
}
