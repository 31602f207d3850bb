/// <summary>
/// Function bound to mk-process. It turns an app type into a namespace name through ns-str and
/// requires that namespace so its definitions load. It then resolves the qualified symbol
/// &lt;ns&gt;/process and returns the var, or nil if the namespace defines no process. For
/// :order-created it resolves nornerio.event.processor.order-created/process. require throws if the
/// namespace cannot be loaded, and var roots are read on each call.
/// </summary>
public class ProcessorResolver: clojure.lang.AFunction {
  internal static clojure.lang.Var ResolveVar;
  internal static clojure.lang.Var SymbolVar;
  internal static clojure.lang.Var StrFunctionVar;
  internal static clojure.lang.Var NsStrVar;
  internal static clojure.lang.Var RequireFunctionVar;
  
  static ProcessorResolver() {
    ResolveVar = clojure.lang.RT.var("clojure.core", "resolve");
    SymbolVar = clojure.lang.RT.var("clojure.core", "symbol");
    StrFunctionVar = clojure.lang.RT.var("clojure.core", "str");
    NsStrVar = clojure.lang.RT.var("nornerio.event.processor", "ns-str");
    RequireFunctionVar = clojure.lang.RT.var("clojure.core", "require");
  }
  
  public override object invoke(object ep) {
    object nsStr = ((clojure.lang.IFn)(NsStrVar.getRawRoot())).invoke(ep);
    ((clojure.lang.IFn)(RequireFunctionVar.getRawRoot())).invoke(((clojure.lang.Symbol)(((clojure.lang.IFn)(SymbolVar.getRawRoot())).invoke(nsStr))));
    return ((clojure.lang.IFn)(ResolveVar.getRawRoot())).invoke(((clojure.lang.Symbol)(((clojure.lang.IFn)(SymbolVar.getRawRoot())).invoke(((string)(((clojure.lang.IFn)(StrFunctionVar.getRawRoot())).invoke(nsStr, "/process")))))));
  }
  
  public override bool HasArity(int arity)
  {
    if ((arity != 1)) return false;
    return true;
  }
}
