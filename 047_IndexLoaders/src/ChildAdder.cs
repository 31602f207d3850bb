/// <summary>
/// Routes add_child calls on INode values through a per-class function cache.
/// ChildAdderDispatchFactory receives a MethodImplCache and builds a ChildAdderDispatch that holds
/// it together with a ChildAdder, which calls add_child directly, and returns that dispatcher. Each
/// dispatch call first tries the cache entry for the node's runtime class. If there is none, it
/// asks clojure.core/-cache-protocol-fn for the function to use.
/// </summary>
public class ChildAdder : global::clojure.lang.AFunction, global::Magic.Function<object, global::editscript.util.index.INode, object> {

	public object invokeTyped(global::editscript.util.index.INode node, object child) {
		return node.add_child(child);
	}

	public override object invoke(object node, object child) {
		// A non-INode argument throws InvalidCastException here. A null node passes the cast and
		// then fails on add_child.
		return invokeTyped((global::editscript.util.index.INode)node, child);
	}

	public override bool HasArity(int arity) {
		return arity == 2;
	}

}

public class ChildAdderDispatch : global::clojure.lang.AFunction {

	internal static global::clojure.lang.Var ChildAdderDispatchVar = global::clojure.lang.RT.var("clojure.core", "-cache-protocol-fn");

	internal global::clojure.lang.IFn ChildAdderImpl;

	public override object invoke(object node, object child) {
		global::clojure.lang.IFn cached = __methodImplCache.fnFor(global::clojure.lang.Util.classOf(node));
		if (cached != null) {
			return cached.invoke(node, child);
		}
		global::clojure.lang.IFn cacheProtocolFn = (global::clojure.lang.IFn)ChildAdderDispatchVar.getRawRoot();
		return ((global::clojure.lang.IFn)cacheProtocolFn.invoke(this, node, typeof(global::editscript.util.index.INode), ChildAdderImpl)).invoke(node, child);
	}

	public override bool HasArity(int arity) {
		return arity == 2;
	}

}

public class ChildAdderDispatchFactory : global::clojure.lang.AFunction {

	internal static global::clojure.lang.Var ChildAdderDispatchFactoryVar = global::clojure.lang.RT.var("clojure.core", "-cache-protocol-fn");

	public global::clojure.lang.AFunction invokeTyped(object cache) {
		global::clojure.lang.IFn impl = new ChildAdder();
		ChildAdderDispatch dispatch = new ChildAdderDispatch();
		dispatch.ChildAdderImpl = impl;
		// The cache must be set before the dispatcher is invoked, because its invoke reads the
		// cache without a null check.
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
