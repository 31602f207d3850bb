/// <summary>
/// Wraps INode.get_first as a Clojure function and puts a class-keyed cache in front of it.
/// FirstDispatchFactory takes the cache object, casts it to MethodImplCache and stores it with a
/// new FirstGetter in a FirstDispatch. FirstDispatch.invoke checks the cache for the node's class
/// and otherwise falls back to the clojure.core/-cache-protocol-fn lookup.
/// </summary>
public class FirstGetter : global::clojure.lang.AFunction, global::Magic.Function<object, global::editscript.util.index.INode> {

	public object invokeTyped(global::editscript.util.index.INode node) {
		return node.get_first();
	}

	public override object invoke(object node) {
		// The cast to INode throws InvalidCastException for any other type; a null node fails on
		// get_first instead.
		return invokeTyped((global::editscript.util.index.INode)node);
	}

	public override bool HasArity(int arity) {
		return arity == 1;
	}

}

public class FirstDispatch : global::clojure.lang.AFunction {

	internal static global::clojure.lang.Var FirstDispatchVar = global::clojure.lang.RT.var("clojure.core", "-cache-protocol-fn");

	internal global::clojure.lang.IFn FirstImpl;

	public override object invoke(object node) {
		global::clojure.lang.IFn cached = __methodImplCache.fnFor(global::clojure.lang.Util.classOf(node));
		if (cached != null) {
			return cached.invoke(node);
		}
		global::clojure.lang.IFn cacheProtocolFn = (global::clojure.lang.IFn)FirstDispatchVar.getRawRoot();
		return ((global::clojure.lang.IFn)cacheProtocolFn.invoke(this, node, typeof(global::editscript.util.index.INode), FirstImpl)).invoke(node);
	}

	public override bool HasArity(int arity) {
		return arity == 1;
	}

}

public class FirstDispatchFactory : global::clojure.lang.AFunction {

	internal static global::clojure.lang.Var FirstDispatchFactoryVar = global::clojure.lang.RT.var("clojure.core", "-cache-protocol-fn");

	public global::clojure.lang.AFunction invokeTyped(object cache) {
		global::clojure.lang.IFn impl = new FirstGetter();
		FirstDispatch dispatch = new FirstDispatch();
		dispatch.FirstImpl = impl;
		// A cache argument that is not a MethodImplCache throws InvalidCastException here, before
		// any dispatcher is returned.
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
