/*
 * A zero-argument function that calls clojure.core/refer with the symbol clojure.core inside a
 * fresh thread-binding frame, then returns nil.
 */
using clojure.lang;
using Magic;
using Symbol = clojure.lang.Symbol;
using CSharp = clojure.lang.CSharp;
using Var = clojure.lang.Var;

public class ReferCoreFunction : AFunction
{
    internal static Var ReferVar;
    
    static ReferCoreFunction()
    {
        ReferVar = RT.var("clojure.core", "refer");
    }
    
    public ReferCoreFunction () {
    }
    public override object invoke ()
    {
      // An empty frame is pushed so that refer runs inside a thread-binding scope; the finally
      // block pops it even when refer throws, which keeps the thread's binding stack balanced.
      Var.pushThreadBindings(PersistentArrayMap.EMPTY);
      try
      {
        ((IFn)(ReferVar.getRawRoot()))
        .invoke(Symbol.intern(null, "clojure.core"));
        return null;
      }
      finally
      {
        Var.popThreadBindings();
      }
    }
    public override bool HasArity (int a)
    {
        if (a != 0)
            return false;
        return true;
    }
}
