/// <summary>
/// Calls INode.get_value through a dispatcher that caches functions by node class. The factory
/// receives a MethodImplCache and returns a ValueGetterDispatch holding that cache and a new
/// ValueGetter. A call checks the cache for the node's class. Without a hit, it invokes
/// -cache-protocol-fn with the dispatcher, the node, the INode type and the ValueGetter, then calls
/// the function it returns.
/// </summary>
public class ValueGetter : global::clojure.lang.AFunction, global::Magic.Function<object, global::editscript.util.index.INode> {

	public object invokeTyped(global::editscript.util.index.INode node) {
		return node.get_value();
	}

	public override object invoke(object node) {
		return invokeTyped((global::editscript.util.index.INode)node);
	}

	public override bool HasArity(int arity) {
		return arity == 1;
	}

}

public class ValueGetterDispatch : global::clojure.lang.AFunction {

	internal static global::clojure.lang.Var ValueGetterDispatchVar = global::clojure.lang.RT.var("clojure.core", "-cache-protocol-fn");

	/// <summary>
	/// The direct get_value caller that -cache-protocol-fn receives on a cache miss; the factory
	/// assigns it.
	/// </summary>
	internal global::clojure.lang.IFn ValueGetterImpl;

	public override object invoke(object node) {
		global::clojure.lang.IFn cached = __methodImplCache.fnFor(global::clojure.lang.Util.classOf(node));
		if (cached != null) {
			return cached.invoke(node);
		}
		global::clojure.lang.IFn cacheProtocolFn = (global::clojure.lang.IFn)ValueGetterDispatchVar.getRawRoot();
		return ((global::clojure.lang.IFn)cacheProtocolFn.invoke(this, node, typeof(global::editscript.util.index.INode), ValueGetterImpl)).invoke(node);
	}

	public override bool HasArity(int arity) {
		return arity == 1;
	}

}

public class ValueGetterDispatchFactory : global::clojure.lang.AFunction {

	internal static global::clojure.lang.Var ValueGetterDispatchFactoryVar = global::clojure.lang.RT.var("clojure.core", "-cache-protocol-fn");

	public global::clojure.lang.AFunction invokeTyped(object cache) {
		global::clojure.lang.IFn impl = new ValueGetter();
		ValueGetterDispatch dispatch = new ValueGetterDispatch();
		dispatch.ValueGetterImpl = impl;
		dispatch.__methodImplCache = (global::clojure.lang.MethodImplCache)cache;
		// The return type is AFunction here, and the untyped invoke returns this same object.
		return dispatch;
	}

	public override object invoke(object cache) {
		return invokeTyped(cache);
	}

	public override bool HasArity(int arity) {
		return arity == 1;
	}

}
