/// <summary>
/// Makes INode.get_size callable as a Clojure function with per-class dispatch caching. The factory
/// stores its MethodImplCache argument and a new SizeGetter on a new SizeGetterDispatch. The
/// dispatcher tries the cache entry for the node's runtime class. Otherwise it passes the
/// dispatcher, the node, INode and the SizeGetter to -cache-protocol-fn and calls the function it
/// returns on the node.
/// </summary>
public class SizeGetter : global::clojure.lang.AFunction, global::Magic.Function<object, global::editscript.util.index.INode> {

	public object invokeTyped(global::editscript.util.index.INode node) {
		// The size is returned as the object get_size gives back; no numeric conversion happens
		// here.
		return node.get_size();
	}

	public override object invoke(object node) {
		return invokeTyped((global::editscript.util.index.INode)node);
	}

	public override bool HasArity(int arity) {
		return arity == 1;
	}

}

public class SizeGetterDispatch : global::clojure.lang.AFunction {

	internal static global::clojure.lang.Var SizeGetterDispatchVar = global::clojure.lang.RT.var("clojure.core", "-cache-protocol-fn");

	internal global::clojure.lang.IFn SizeGetterImpl;

	public override object invoke(object node) {
		global::clojure.lang.IFn cached = __methodImplCache.fnFor(global::clojure.lang.Util.classOf(node));
		// A non-null cache entry is used directly, which skips the Var lookup below.
		if (cached != null) {
			return cached.invoke(node);
		}
		global::clojure.lang.IFn cacheProtocolFn = (global::clojure.lang.IFn)SizeGetterDispatchVar.getRawRoot();
		return ((global::clojure.lang.IFn)cacheProtocolFn.invoke(this, node, typeof(global::editscript.util.index.INode), SizeGetterImpl)).invoke(node);
	}

	public override bool HasArity(int arity) {
		return arity == 1;
	}

}

public class SizeGetterDispatchFactory : global::clojure.lang.AFunction {

	internal static global::clojure.lang.Var SizeGetterDispatchFactoryVar = global::clojure.lang.RT.var("clojure.core", "-cache-protocol-fn");

	public global::clojure.lang.AFunction invokeTyped(object cache) {
		global::clojure.lang.IFn impl = new SizeGetter();
		SizeGetterDispatch dispatch = new SizeGetterDispatch();
		dispatch.SizeGetterImpl = impl;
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
