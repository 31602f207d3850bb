/// <summary>
/// Lets get_order on INode be called through a dispatcher with a per-class function cache.
/// OrderGetterDispatchFactory casts its argument to MethodImplCache and installs it, together with
/// a new OrderGetter, on a new OrderGetterDispatch. Calls look up the node's class in that cache.
/// On a miss, -cache-protocol-fn receives the dispatcher itself, the node, INode and the
/// OrderGetter, and its result is invoked.
/// </summary>
public class OrderGetter : global::clojure.lang.AFunction, global::Magic.Function<object, global::editscript.util.index.INode> {

	public object invokeTyped(global::editscript.util.index.INode node) {
		return node.get_order();
	}

	public override object invoke(object node) {
		// The untyped IFn entry point; it casts the argument to INode and defers to invokeTyped.
		return invokeTyped((global::editscript.util.index.INode)node);
	}

	public override bool HasArity(int arity) {
		return arity == 1;
	}

}

public class OrderGetterDispatch : global::clojure.lang.AFunction {

	internal static global::clojure.lang.Var OrderGetterDispatchVar = global::clojure.lang.RT.var("clojure.core", "-cache-protocol-fn");

	internal global::clojure.lang.IFn OrderGetterImpl;

	public override object invoke(object node) {
		global::clojure.lang.IFn cached = __methodImplCache.fnFor(global::clojure.lang.Util.classOf(node));
		if (cached != null) {
			return cached.invoke(node);
		}
		global::clojure.lang.IFn cacheProtocolFn = (global::clojure.lang.IFn)OrderGetterDispatchVar.getRawRoot();
		return ((global::clojure.lang.IFn)cacheProtocolFn.invoke(this, node, typeof(global::editscript.util.index.INode), OrderGetterImpl)).invoke(node);
	}

	public override bool HasArity(int arity) {
		return arity == 1;
	}

}

public class OrderGetterDispatchFactory : global::clojure.lang.AFunction {

	internal static global::clojure.lang.Var OrderGetterDispatchFactoryVar = global::clojure.lang.RT.var("clojure.core", "-cache-protocol-fn");

	public global::clojure.lang.AFunction invokeTyped(object cache) {
		global::clojure.lang.IFn impl = new OrderGetter();
		OrderGetterDispatch dispatch = new OrderGetterDispatch();
		dispatch.OrderGetterImpl = impl;
		// The cache is set before returning, so the dispatcher's first call has a cache to read.
		dispatch.__methodImplCache = (global::clojure.lang.MethodImplCache)cache;
		return dispatch;
	}

	public override object invoke(object cache) {
		return invokeTyped(cache);
	}

	public override bool HasArity(int arity) {
		return arity == 1;
	}

}
