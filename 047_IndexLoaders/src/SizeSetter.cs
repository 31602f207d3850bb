/// <summary>
/// Sends the two-argument set_size call on INode through a cached per-class dispatcher.
/// SizeSetterDispatchFactory wraps a given MethodImplCache and a new SizeSetter into a
/// SizeSetterDispatch. Dispatch is keyed on the node's class alone. The size value goes, unchanged,
/// to the cached function or to the one -cache-protocol-fn returns.
/// </summary>
public class SizeSetter : global::clojure.lang.AFunction, global::Magic.Function<object, global::editscript.util.index.INode, object> {

	public object invokeTyped(global::editscript.util.index.INode node, object size) {
		return node.set_size(size);
	}

	public override object invoke(object node, object size) {
		// The size is passed on as object with no type check here, while a node that is not an
		// INode throws InvalidCastException.
		return invokeTyped((global::editscript.util.index.INode)node, size);
	}

	public override bool HasArity(int arity) {
		return arity == 2;
	}

}

public class SizeSetterDispatch : global::clojure.lang.AFunction {

	internal static global::clojure.lang.Var SizeSetterDispatchVar = global::clojure.lang.RT.var("clojure.core", "-cache-protocol-fn");

	internal global::clojure.lang.IFn SizeSetterImpl;

	public override object invoke(object node, object size) {
		global::clojure.lang.IFn cached = __methodImplCache.fnFor(global::clojure.lang.Util.classOf(node));
		if (cached != null) {
			return cached.invoke(node, size);
		}
		global::clojure.lang.IFn cacheProtocolFn = (global::clojure.lang.IFn)SizeSetterDispatchVar.getRawRoot();
		return ((global::clojure.lang.IFn)cacheProtocolFn.invoke(this, node, typeof(global::editscript.util.index.INode), SizeSetterImpl)).invoke(node, size);
	}

	public override bool HasArity(int arity) {
		return arity == 2;
	}

}

public class SizeSetterDispatchFactory : global::clojure.lang.AFunction {

	internal static global::clojure.lang.Var SizeSetterDispatchFactoryVar = global::clojure.lang.RT.var("clojure.core", "-cache-protocol-fn");

	public global::clojure.lang.AFunction invokeTyped(object cache) {
		global::clojure.lang.IFn impl = new SizeSetter();
		SizeSetterDispatch dispatch = new SizeSetterDispatch();
		dispatch.SizeSetterImpl = impl;
		dispatch.__methodImplCache = (global::clojure.lang.MethodImplCache)cache;
		// The returned dispatcher holds a reference to the given cache, so two factory calls with
		// the same cache share one cache object.
		return dispatch;
	}

	public override object invoke(object cache) {
		return invokeTyped(cache);
	}

	public override bool HasArity(int arity) {
		return arity == 1;
	}

}
