using System;
using clojure.lang;
namespace nornerio.integrated_client.design.game.card.card_area {
public static class utils_expr_0
{
    public static void eval()
    {
            RT.var("clojure.core" , "in-ns").invoke(Symbol.intern(null , "nornerio.integrated-client.utils"));
            ((IFn)(new ReferCoreFunction())).invoke();
            // The two symbols always differ, so the registration always runs; the guard would skip
            // it only if the namespace were clojure.core itself.
            if( true && !Util.identical(Symbol.intern(null, "nornerio.integrated-client.utils"),Symbol.intern(null, "clojure.core") ))
            {
                LockingTransaction.runInTransaction(((IFn)(new RegisterLoadedLibs())));
            }
    }
}
}

public class RegisterLoadedLibs : AFunction
{
  /// <summary>
  /// These are resolved once, when the class initializes; invoke reads each root afresh on every
  /// call.
  /// </summary>
  internal static Var DerefVar = RT.var("clojure.core", "deref");
  internal static Var CommuteVar = RT.var("clojure.core", "commute");
  internal static Var ConjVar = RT.var("clojure.core", "conj");
  
  public RegisterLoadedLibs ()
  {
  }
  
  public override Object invoke()
  {
    // deref of the *loaded-libs* var yields its ref; commute then applies conj to that ref's value
    // with the namespace symbol, and returns the new value.
    return ((IFn)(CommuteVar.getRawRoot())).invoke(((IFn)(DerefVar.getRawRoot())).invoke(RT.var("clojure.core" , "*loaded-libs*")),ConjVar.getRawRoot(),Symbol.intern(null, "nornerio.integrated-client.utils"));
  }
  
  public override bool HasArity (int a)
    {
        if (a != 0)
            return false;
        return true;
    }
}
