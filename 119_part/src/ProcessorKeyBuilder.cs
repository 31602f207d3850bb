/// <summary>
/// Function bound to ns-str, which builds a processor namespace name by prefixing the app type's
/// name with "nornerio.event.processor.". Because name also accepts a string, "billing" gives
/// nornerio.event.processor.billing. invoke forwards to invokeTyped, and only arity one is
/// accepted.
/// </summary>
public class ProcessorKeyBuilder: clojure.lang.AFunction, Magic.Function<string, object> {
  internal static clojure.lang.Var StrVar;
  internal static clojure.lang.Var NameVar;
  
  static ProcessorKeyBuilder() {
    StrVar = clojure.lang.RT.var("clojure.core", "str");
    NameVar = clojure.lang.RT.var("clojure.core", "name");
  }
  
  /// <summary>
  /// name drops any namespace of a keyword, so :x/order-created gives
  /// "nornerio.event.processor.order-created".
  /// </summary>
  public override string invokeTyped(object ep) {
    return ((string)(((clojure.lang.IFn)(StrVar.getRawRoot())).invoke("nornerio.event.processor.", ((string)(((clojure.lang.IFn)(NameVar.getRawRoot())).invoke(ep))))));
  }
  
  public override object invoke(object ep) {
    return invokeTyped(ep);
  }
  
  public override bool HasArity(int arity)
  {
    if ((arity != 1)) return false;
    return true;
  }
}
