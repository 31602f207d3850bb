/// <summary>
/// Routes the two-argument set_next call on INode through a cached per-class dispatcher.
/// NextSetterDispatchFactory takes one MethodImplCache argument and returns a NextSetterDispatch
/// that holds it and a new NextSetter. The dispatcher keys the cache lookup on the node only, which
/// is the first argument. It forwards both the node and the next value to whichever function it
/// finds in the cache or gets from -cache-protocol-fn.
/// </summary>
public class NextSetter : global::clojure.lang.AFunction, global::Magic.Function<object, global::editscript.util.index.INode, object> {

	public object invokeTyped(global::editscript.util.index.INode node, object next) {
		return node.set_next(next);
	}

	public override object invoke(object node, object next) {
		return invokeTyped((global::editscript.util.index.INode)node, next);
	}

	public override bool HasArity(int arity) {
		return arity == 2;
	}

}

public class NextSetterDispatch : global::clojure.lang.AFunction {

	internal static global::clojure.lang.Var NextSetterDispatchVar = global::clojure.lang.RT.var("clojure.core", "-cache-protocol-fn");

	internal global::clojure.lang.IFn NextSetterImpl;

	public override object invoke(object node, object next) {
		global::clojure.lang.IFn cached = __methodImplCache.fnFor(global::clojure.lang.Util.classOf(node));
		if (cached != null) {
			return cached.invoke(node, next);
		}
		global::clojure.lang.IFn cacheProtocolFn = (global::clojure.lang.IFn)NextSetterDispatchVar.getRawRoot();
		// The next value is not passed to -cache-protocol-fn; it only reaches the function that
		// the lookup returns.
		return ((global::clojure.lang.IFn)cacheProtocolFn.invoke(this, node, typeof(global::editscript.util.index.INode), NextSetterImpl)).invoke(node, next);
	}

	public override bool HasArity(int arity) {
		return arity == 2;
	}

}

public class NextSetterDispatchFactory : global::clojure.lang.AFunction {

	internal static global::clojure.lang.Var NextSetterDispatchFactoryVar = global::clojure.lang.RT.var("clojure.core", "-cache-protocol-fn");

	public global::clojure.lang.AFunction invokeTyped(object cache) {
		global::clojure.lang.IFn impl = new NextSetter();
		NextSetterDispatch dispatch = new NextSetterDispatch();
		dispatch.NextSetterImpl = impl;
		dispatch.__methodImplCache = (global::clojure.lang.MethodImplCache)cache;
		return dispatch;
	}

	public override object invoke(object cache) {
		return invokeTyped(cache);
	}

	/// <summary>
	/// The factory takes one argument, while the dispatcher it builds takes two.
	/// </summary>
	public override bool HasArity(int arity) {
		return arity == 1;
	}

}
