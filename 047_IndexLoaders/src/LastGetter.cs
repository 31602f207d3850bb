/// <summary>
/// Calls INode.get_last through a per-class dispatch cache. LastGetterDispatchFactory turns a
/// MethodImplCache into a LastGetterDispatch that also holds a new LastGetter. On each call the
/// dispatcher looks up the node's runtime class. A hit runs the stored function; a miss hands the
/// dispatcher, the node, the INode type and the LastGetter to -cache-protocol-fn and invokes the
/// result.
/// </summary>
public class LastGetter : global::clojure.lang.AFunction, global::Magic.Function<object, global::editscript.util.index.INode> {

	public object invokeTyped(global::editscript.util.index.INode node) {
		return node.get_last();
	}

	public override object invoke(object node) {
		// Input that is not an INode throws InvalidCastException before get_last runs.
		return invokeTyped((global::editscript.util.index.INode)node);
	}

	public override bool HasArity(int arity) {
		return arity == 1;
	}

}

public class LastGetterDispatch : global::clojure.lang.AFunction {

	internal static global::clojure.lang.Var LastGetterDispatchVar = global::clojure.lang.RT.var("clojure.core", "-cache-protocol-fn");

	internal global::clojure.lang.IFn LastGetterImpl;

	public override object invoke(object node) {
		// A dispatcher that was not built by the factory has no cache set, so this lookup has
		// nothing to read and throws.
		global::clojure.lang.IFn cached = __methodImplCache.fnFor(global::clojure.lang.Util.classOf(node));
		if (cached != null) {
			return cached.invoke(node);
		}
		global::clojure.lang.IFn cacheProtocolFn = (global::clojure.lang.IFn)LastGetterDispatchVar.getRawRoot();
		return ((global::clojure.lang.IFn)cacheProtocolFn.invoke(this, node, typeof(global::editscript.util.index.INode), LastGetterImpl)).invoke(node);
	}

	public override bool HasArity(int arity) {
		return arity == 1;
	}

}

public class LastGetterDispatchFactory : global::clojure.lang.AFunction {

	internal static global::clojure.lang.Var LastGetterDispatchFactoryVar = global::clojure.lang.RT.var("clojure.core", "-cache-protocol-fn");

	public global::clojure.lang.AFunction invokeTyped(object cache) {
		global::clojure.lang.IFn impl = new LastGetter();
		LastGetterDispatch dispatch = new LastGetterDispatch();
		dispatch.LastGetterImpl = impl;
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
