/// <summary>
/// Puts a class-keyed function cache in front of INode.set_order. The factory receives a
/// MethodImplCache and returns an OrderSetterDispatch that holds it alongside a new OrderSetter. A
/// call with a node and an order value checks the cache for the node's class. If an entry is
/// present it runs that function on both arguments; otherwise it obtains one from
/// -cache-protocol-fn and runs that.
/// </summary>
public class OrderSetter : global::clojure.lang.AFunction, global::Magic.Function<object, global::editscript.util.index.INode, object> {

	public object invokeTyped(global::editscript.util.index.INode node, object order) {
		return node.set_order(order);
	}

	public override object invoke(object node, object order) {
		// Only the node is cast; the order value passes through as object and is not checked here.
		return invokeTyped((global::editscript.util.index.INode)node, order);
	}

	public override bool HasArity(int arity) {
		return arity == 2;
	}

}

public class OrderSetterDispatch : global::clojure.lang.AFunction {

	internal static global::clojure.lang.Var OrderSetterDispatchVar = global::clojure.lang.RT.var("clojure.core", "-cache-protocol-fn");

	internal global::clojure.lang.IFn OrderSetterImpl;

	public override object invoke(object node, object order) {
		global::clojure.lang.IFn cached = __methodImplCache.fnFor(global::clojure.lang.Util.classOf(node));
		if (cached != null) {
			return cached.invoke(node, order);
		}
		global::clojure.lang.IFn cacheProtocolFn = (global::clojure.lang.IFn)OrderSetterDispatchVar.getRawRoot();
		// INode and OrderSetterImpl tell -cache-protocol-fn which interface and which direct
		// setter this dispatcher stands for.
		return ((global::clojure.lang.IFn)cacheProtocolFn.invoke(this, node, typeof(global::editscript.util.index.INode), OrderSetterImpl)).invoke(node, order);
	}

	public override bool HasArity(int arity) {
		return arity == 2;
	}

}

public class OrderSetterDispatchFactory : global::clojure.lang.AFunction {

	internal static global::clojure.lang.Var OrderSetterDispatchFactoryVar = global::clojure.lang.RT.var("clojure.core", "-cache-protocol-fn");

	public global::clojure.lang.AFunction invokeTyped(object cache) {
		global::clojure.lang.IFn impl = new OrderSetter();
		OrderSetterDispatch dispatch = new OrderSetterDispatch();
		dispatch.OrderSetterImpl = impl;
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
