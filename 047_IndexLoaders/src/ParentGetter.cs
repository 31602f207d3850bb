/// <summary>
/// Dispatches get_parent on INode through a per-class cache. ParentGetterDispatchFactory builds a
/// ParentGetterDispatch from the supplied MethodImplCache and a new ParentGetter. Each call reads
/// the cache entry for the node's class. If there is none, the root of the -cache-protocol-fn Var
/// is invoked with the dispatcher, the node, the INode type and the getter, and the function it
/// returns is applied to the node.
/// </summary>
public class ParentGetter : global::clojure.lang.AFunction, global::Magic.Function<object, global::editscript.util.index.INode> {

	public object invokeTyped(global::editscript.util.index.INode node) {
		return node.get_parent();
	}

	public override object invoke(object node) {
		return invokeTyped((global::editscript.util.index.INode)node);
	}

	public override bool HasArity(int arity) {
		return arity == 1;
	}

}

public class ParentGetterDispatch : global::clojure.lang.AFunction {

	internal static global::clojure.lang.Var ParentGetterDispatchVar = global::clojure.lang.RT.var("clojure.core", "-cache-protocol-fn");

	/// <summary>
	/// The direct get_parent caller; the factory assigns it before the dispatcher is returned.
	/// </summary>
	internal global::clojure.lang.IFn ParentGetterImpl;

	public override object invoke(object node) {
		global::clojure.lang.IFn cached = __methodImplCache.fnFor(global::clojure.lang.Util.classOf(node));
		if (cached != null) {
			return cached.invoke(node);
		}
		global::clojure.lang.IFn cacheProtocolFn = (global::clojure.lang.IFn)ParentGetterDispatchVar.getRawRoot();
		return ((global::clojure.lang.IFn)cacheProtocolFn.invoke(this, node, typeof(global::editscript.util.index.INode), ParentGetterImpl)).invoke(node);
	}

	public override bool HasArity(int arity) {
		return arity == 1;
	}

}

public class ParentGetterDispatchFactory : global::clojure.lang.AFunction {

	internal static global::clojure.lang.Var ParentGetterDispatchFactoryVar = global::clojure.lang.RT.var("clojure.core", "-cache-protocol-fn");

	public global::clojure.lang.AFunction invokeTyped(object cache) {
		global::clojure.lang.IFn impl = new ParentGetter();
		ParentGetterDispatch dispatch = new ParentGetterDispatch();
		dispatch.ParentGetterImpl = impl;
		dispatch.__methodImplCache = (global::clojure.lang.MethodImplCache)cache;
		return dispatch;
	}

	public override object invoke(object cache) {
		return invokeTyped(cache);
	}

	public override bool HasArity(int arity) {
		// HasArity reports only the one-argument factory call as supported.
		return arity == 1;
	}

}
