/// <summary>
/// Function bound to the spec var. Given an app type, it builds the processor namespace name
/// through ns-str and requires that namespace so its spec registrations run. It then returns
/// get-spec for the keyword :&lt;ns&gt;/config, or nil if nothing is registered there. For
/// :order-created it looks up :nornerio.event.processor.order-created/config. Var roots are read on
/// each call, so rebinding ns-str takes effect. Only arity one is accepted.
/// </summary>
public class ProcessorConfigSpec: clojure.lang.AFunction {
  internal static clojure.lang.Var KeywordVar;
  internal static clojure.lang.Var GetSpecVar;
  internal static clojure.lang.Var SymbolFunctionVar;
  internal static clojure.lang.Var NsStrFunctionVar;
  internal static clojure.lang.Var RequireConfigVar;
  
  static ProcessorConfigSpec() {
    KeywordVar = clojure.lang.RT.var("clojure.core", "keyword");
    GetSpecVar = clojure.lang.RT.var("clojure.spec.alpha", "get-spec");
    SymbolFunctionVar = clojure.lang.RT.var("clojure.core", "symbol");
    NsStrFunctionVar = clojure.lang.RT.var("nornerio.event.processor", "ns-str");
    RequireConfigVar = clojure.lang.RT.var("clojure.core", "require");
  }
  
  public override object invoke(object ep) {
    object nsStr = ((clojure.lang.IFn)(NsStrFunctionVar.getRawRoot())).invoke(ep);
    ((clojure.lang.IFn)(RequireConfigVar.getRawRoot())).invoke(((clojure.lang.Symbol)(((clojure.lang.IFn)(SymbolFunctionVar.getRawRoot())).invoke(nsStr))));
    return ((clojure.lang.IFn)(GetSpecVar.getRawRoot())).invoke(((clojure.lang.Keyword)(((clojure.lang.IFn)(KeywordVar.getRawRoot())).invoke(nsStr, "config"))));
  }
  
  public override bool HasArity(int arity)
  {
    if ((arity != 1)) return false;
    return true;
  }
}
