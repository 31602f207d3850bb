/// <summary>
/// Defines and loads the Clojure namespace nornerio.event.processor from compiled code. Initialize
/// first runs event_expr_2, which makes that namespace current, refers clojure.core, aliases
/// clojure.spec.alpha as s and records the namespace as loaded. The three processor_expr classes
/// then bind the vars ns-str, mk-process and spec to ProcessorKeyBuilder, ProcessorResolver and
/// ProcessorConfigSpec. mk-process and spec read ns-str's root only when invoked, so all three
/// bindings must finish before either is called.
/// </summary>
public static class EventProcessorLoader {
  public static void Initialize() {
    nornerio.event_expr_2.eval();
    nornerio.@event.processor_expr_0.eval();
    nornerio.@event.processor_expr_1.eval();
    nornerio.@event.processor_expr_2.eval();
  }
}

namespace nornerio
{
  public static class event_expr_2 {
    /// <summary>
    /// in-ns switches *ns* to nornerio.event.processor, creating it if absent, so the refer and
    /// require that follow act on that namespace.
    /// </summary>
    public static void eval() {
      ((clojure.lang.IFn)clojure.lang.RT.var("clojure.core", "in-ns").getRawRoot()).invoke(clojure.lang.Symbol.intern(null, "nornerio.event.processor"));
      ((clojure.lang.IFn)new ReferRequireFunction()).invoke();
      // Once the namespace is listed in *loaded-libs*, a later require of it returns without
      // trying to load it again.
      clojure.lang.LockingTransaction.runInTransaction((clojure.lang.IFn)new RefOperations());
    }
  }
}
namespace nornerio.@event
{
public static class processor_expr_0 {
    public static void eval() {
        clojure.lang.Var v = clojure.lang.RT.var("nornerio.event.processor", "ns-str");
        v.bindRoot(new ProcessorKeyBuilder());
        // The metadata gives the var an arglists of [app-type] and a doc string, as defn would, so
        // doc shows the argument list and text.
        v.setMeta((clojure.lang.IPersistentMap)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)new object[] {clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "app-type"))}), clojure.lang.Keyword.intern(null, "doc"), "The namespace of the processor of app-type: nornerio.event.processor.<name>"));
    }
}
public static class processor_expr_1 {
    public static void eval() {
        clojure.lang.Var v = clojure.lang.RT.var("nornerio.event.processor", "mk-process");
        v.bindRoot(new ProcessorResolver());
        v.setMeta((clojure.lang.IPersistentMap)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)new object[] {clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "app-type"))}), clojure.lang.Keyword.intern(null, "doc"), "Loads the processor namespace of app-type and gives its process var: (process context topic record) -> effect map or nil"));
    }
}
public static class processor_expr_2 {
    public static void eval() {
        clojure.lang.Var v = clojure.lang.RT.var("nornerio.event.processor", "spec");
        v.bindRoot(new ProcessorConfigSpec());
        v.setMeta((clojure.lang.IPersistentMap)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)new object[] {clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "app-type"))}), clojure.lang.Keyword.intern(null, "doc"), "Loads the processor namespace of app-type and gives the spec it registers as :<ns>/config, or nil"));
    }
}
}
