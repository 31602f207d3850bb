/*
 * Sets up the nornerio.integrated-client.design.game.card namespace at startup. The namespace is
 * entered, its libraries are loaded and it is recorded as loaded, and then further registration
 * steps run in a fixed order.
 */
using System;
using System.Linq.Expressions;
using clojure.lang;
using Array = clojure.lang.RT;
using Range = clojure.lang.Numbers;
using Delegate = System.Delegate;
using Magic;

public static class StartupInitializer {
  public static void Initialize() {
    // Runs before the other steps; it enters the namespace and loads its requirements.
    nornerio.integrated_client.design_expr_2.eval();
    nornerio.integrated_client.design.game.card_expr_2.eval();
    nornerio.integrated_client.design.game.card_expr_3.RegisterGameToRender();
    nornerio.integrated_client.design.game.card_expr_4.RegisterWrapGameState();
    nornerio.integrated_client.design.game.card_expr_5.Register();
    nornerio.integrated_client.design.game.card_expr_6.Apply();
  }
}
public class NamespaceLoader : AFunction {
static readonly Var ReferVar = RT.var("clojure.core", "refer");
static readonly Var RequireVar = RT.var("clojure.core", "require");
public NamespaceLoader() {}
public override Object invoke() {
// The pushed frame is popped in finally, so the binding stack stays balanced even when require
// throws.
Var.pushThreadBindings(PersistentArrayMap.EMPTY);
try  {
((IFn) ReferVar.getRawRoot()).invoke(Symbol.intern(null, "clojure.core"));
// Loads four libraries under the aliases hl, card-area, u and card-ui, and refers fnk and fw from
// zalnotia.fun-map.
return ((IFn) RequireVar.getRawRoot()).invoke(RT.vector(Symbol.intern(null, "nornerio.hyperlink"), Keyword.intern(null, "as"), Symbol.intern(null, "hl")), RT.vector(Symbol.intern(null, "nornerio.integrated-client.design.game.card.card-area"), Keyword.intern(null, "as"), Symbol.intern(null, "card-area")), RT.vector(Symbol.intern(null, "nornerio.integrated-client.design.game.card.card-area.utils"), Keyword.intern(null, "as"), Symbol.intern(null, "u")), RT.vector(Symbol.intern(null, "nornerio.integrated-client.design.game.card.card-ui"), Keyword.intern(null, "as"), Symbol.intern(null, "card-ui")), RT.vector(Symbol.intern(null, "zalnotia.fun-map"), Keyword.intern(null, "refer"), RT.vector(Symbol.intern(null, "fnk"), Symbol.intern(null, "fw"))));
}
finally {Var.popThreadBindings();}
}
public override bool HasArity(int arity) { if ( arity != 0 ) return false;
return true;
}
}
public class LoadedLibsRegistrar : AFunction {
static readonly Var DerefVar = RT.var("clojure.core", "deref");
static readonly Var CommuteVar = RT.var("clojure.core", "commute");
static readonly Var ConjVar = RT.var("clojure.core", "conj");
public LoadedLibsRegistrar() {}
public override Object invoke() {
// commute works only inside a transaction, which is why design_expr_2 runs this through
// LockingTransaction.runInTransaction; it conjs the namespace symbol into the *loaded-libs* ref.
return ((IFn) CommuteVar.getRawRoot()).invoke(((IFn) DerefVar.getRawRoot()).invoke(RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), Symbol.intern(null, "nornerio.integrated-client.design.game.card"));
}
public override bool HasArity(int arity) { if ( arity != 0 ) return false;
return true;
}
}
