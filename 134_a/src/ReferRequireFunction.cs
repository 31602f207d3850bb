/*
 * Sets up the namespace's referrals when invoked with no arguments. It refers clojure.core, then
 * requires clojure.walk as walk, norsavel.big-two as bt and norsavel.game-protocols.game as game,
 * and refers datafy from norsavel.big-two.utils.
 */
using clojure.lang;

public class ReferRequireFunction : AFunction
{
    internal static Var ReferVar;
    internal static Var RequireVar;

    static ReferRequireFunction()
    {
        ReferVar = RT.var("clojure.core", "refer");
        RequireVar = RT.var("clojure.core", "require");
    }

    public override object invoke()
    {
        // An empty binding frame is pushed so the refer and require calls run in their own frame.
        // The finally block pops it even when loading throws, which keeps the thread's binding
        // stack balanced.
        Var.pushThreadBindings(PersistentArrayMap.EMPTY);
        try
        {
            ((IFn)ReferVar.getRawRoot()).invoke(Symbol.intern(null, "clojure.core"));
            return ((IFn)RequireVar.getRawRoot()).invoke(
                RT.vector(Symbol.intern(null, "clojure.walk"), Keyword.intern(null, "as"), Symbol.intern(null, "walk")),
                RT.vector(Symbol.intern(null, "norsavel.big-two"), Keyword.intern(null, "as"), Symbol.intern(null, "bt")),
                RT.vector(Symbol.intern(null, "norsavel.big-two.utils"), Keyword.intern(null, "refer"), RT.vector(Symbol.intern(null, "datafy"))),
                RT.vector(Symbol.intern(null, "norsavel.game-protocols.game"), Keyword.intern(null, "as"), Symbol.intern(null, "game")));
        }
        finally
        {
            Var.popThreadBindings();
        }
    }

    public override bool HasArity(int num)
    {
        bool result;
        if (num != 0)
        {
            result = false;
        }
        else
        {
            result = true;
        }
        return result;
    }
}
