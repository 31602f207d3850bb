/// <summary>
/// Gives the one-argument get_children operation on INode a cached per-class dispatcher. The
/// factory places a new ChildrenGetter and the supplied MethodImplCache into a new
/// ChildrenGetterDispatch. A call looks up the node's class in that cache. On a miss it passes the
/// dispatcher, the node, the INode type and the direct getter to -cache-protocol-fn, then invokes
/// the function that comes back.
/// </summary>
public class ChildrenGetter : global::clojure.lang.AFunction, global::Magic.Function<object, global::editscript.util.index.INode> {

	public object invokeTyped(global::editscript.util.index.INode node) {
		return node.get_children();
	}

	public override object invoke(object node) {
		return invokeTyped((global::editscript.util.index.INode)node);
	}

	public override bool HasArity(int arity) {
		return arity == 1;
	}

}

public class ChildrenGetterDispatch : global::clojure.lang.AFunction {

	internal static global::clojure.lang.Var ChildrenGetterDispatchVar = global::clojure.lang.RT.var("clojure.core", "-cache-protocol-fn");

	/// <summary>
	/// The direct get_children caller that is handed to -cache-protocol-fn on a cache miss; the
	/// factory assigns it.
	/// </summary>
	internal global::clojure.lang.IFn ChildrenGetterImpl;

	public override object invoke(object node) {
		global::clojure.lang.IFn cached = __methodImplCache.fnFor(global::clojure.lang.Util.classOf(node));
		if (cached != null) {
			// On a cache hit the stored function for this class runs, and the runtime lookup below
			// is skipped.
			return cached.invoke(node);
		}
		global::clojure.lang.IFn cacheProtocolFn = (global::clojure.lang.IFn)ChildrenGetterDispatchVar.getRawRoot();
		return ((global::clojure.lang.IFn)cacheProtocolFn.invoke(this, node, typeof(global::editscript.util.index.INode), ChildrenGetterImpl)).invoke(node);
	}

	public override bool HasArity(int arity) {
		return arity == 1;
	}

}

public class ChildrenGetterDispatchFactory : global::clojure.lang.AFunction {

	internal static global::clojure.lang.Var ChildrenGetterDispatchFactoryVar = global::clojure.lang.RT.var("clojure.core", "-cache-protocol-fn");

	public global::clojure.lang.AFunction invokeTyped(object cache) {
		global::clojure.lang.IFn impl = new ChildrenGetter();
		ChildrenGetterDispatch dispatch = new ChildrenGetterDispatch();
		dispatch.ChildrenGetterImpl = impl;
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
