/*
 * A zero-argument Clojure function that refers clojure.core and then requires three namespaces
 * under aliases. Both Vars are looked up once in the static constructor, and invoke runs inside
 * its own binding frame.
 */
using clojure.lang;
using Magic;

public class NamespaceLoader
  : clojure.lang.AFunction
{
    
    internal static Var ReferVar;
    
    internal static Var RequireVar;

  static NamespaceLoader()
  {
    ReferVar = RT.var("clojure.core", "refer");
    RequireVar = RT.var("clojure.core", "require");
  }

    public NamespaceLoader(){}

    public override object invoke()
    {
        // The frame is popped in the finally block even if refer or require throws, so the binding
        // stack stays balanced.
        Var.pushThreadBindings(PersistentArrayMap.EMPTY);
        try
        {
            ((IFn) ReferVar.getRawRoot()).invoke(Symbol.intern(null, "clojure.core"));
            // Each vector is a [namespace :as alias] libspec, and require's result is returned
            // from invoke.
            return ((IFn) RequireVar.getRawRoot()).invoke(
                RT.vector(Symbol.intern(null, "nornerio.hyperlink"),
                    Keyword.intern(null, "as"),
                    Symbol.intern(null, "hl")), RT.vector(
                    Symbol.intern(null, "nornerio.integrated-client.design.game.card.card-logic"),
                    Keyword.intern(null, "as"), Symbol.intern(null, "card-logic")),
                        RT.vector(Symbol.intern(null, "nornerio.integrated-client.design.game.game-perform.play-fx"),
                        Keyword.intern(null, "as"), Symbol.intern(null, "card-effect")));
        }
        finally
        {
            Var.popThreadBindings();
        }
    }

    /// <summary>
    /// Reports only arity zero, matching the single invoke overload.
    /// </summary>
    public override bool HasArity(int arity){
        if(arity != 0)
            return false;
        return true;
    }
}
