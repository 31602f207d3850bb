/*
 * Makes the http protocol namespace current, refers clojure.core into it and requires the protocol
 * namespace as p. It then records the namespace in *loaded-libs* inside a transaction. Bootstrap
 * runs this first, before the http vars are bound.
 */
using System;
using System.Dynamic;
using clojure.lang;
namespace nornerio {
  public static class integrated_client_expr_5{
    public static void Evaluate(){
      ((IFn)(RT.var("clojure.core", "in-ns").getRawRoot())).invoke(Symbol.intern(null, "nornerio.data-sync.effect.protocol.http"));
      (new NamespaceLoader()).invoke();
      // The fixed namespace symbol differs from clojure.core, so the lib is always recorded.
      if(!Symbol.intern(null, "nornerio.data-sync.effect.protocol.http").Equals(Symbol.intern(null, "clojure.core"))){
        LockingTransaction.runInTransaction(new RegisterLoadedLib());
      }
    }
  }
}
public class NamespaceLoader : AFunction {
  internal static Var referVar;
  internal static Var requireVar;
  static NamespaceLoader(){
    referVar = RT.var("clojure.core", "refer");
    requireVar = RT.var("clojure.core", "require");
  }
  public override Object invoke(){
    // The frame is popped in finally even if require throws, which keeps the binding stack
    // balanced.
    Var.pushThreadBindings(PersistentArrayMap.EMPTY);
    try{
      ((IFn)(referVar.getRawRoot())).invoke(Symbol.intern(null, "clojure.core"));
      return ((IFn)(requireVar.getRawRoot())).invoke(RT.vector(Symbol.intern(null, "nornerio.data-sync.effect.protocol"), Keyword.intern(null, "as"), Symbol.intern(null, "p")));
    } finally {
      Var.popThreadBindings();
    }
  }
  public override bool HasArity(int arity){
    return arity == 0;
  }
}
public class RegisterLoadedLib : AFunction {
  internal static Var commuteVar;
  internal static Var conjVar;
  internal static Var derefVar;
  static RegisterLoadedLib(){
    commuteVar = RT.var("clojure.core", "commute");
    conjVar = RT.var("clojure.core", "conj");
    derefVar = RT.var("clojure.core", "deref");
  }
  /// <summary>
  /// commute on the *loaded-libs* ref is allowed only inside a transaction, hence runInTransaction
  /// in Evaluate.
  /// </summary>
  public override Object invoke(){
    return
      ((IFn)(commuteVar.getRawRoot())).invoke
      (((IFn)(derefVar.getRawRoot())).invoke
       (RT.var("clojure.core", "*loaded-libs*")),
       conjVar.getRawRoot(),
       Symbol.intern(null, "nornerio.data-sync.effect.protocol.http"));
  }
  public override bool HasArity(int arity){
    return arity == 0;
  }
}
