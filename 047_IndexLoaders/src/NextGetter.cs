/// <summary>
/// Provides get_next on INode as a Clojure function behind a class-keyed cache. The factory pairs
/// the given MethodImplCache with a new NextGetter inside a fresh NextGetterDispatch and returns
/// it. The dispatcher first asks the cache for the node's class. Without a hit, it gets a function
/// from clojure.core/-cache-protocol-fn, passing INode and the NextGetter, and calls that function
/// with the node.
/// </summary>
public class NextGetter : global::clojure.lang.AFunction, global::Magic.Function<object, global::editscript.util.index.INode> {

	public object invokeTyped(global::editscript.util.index.INode node) {
		return node.get_next();
	}

	public override object invoke(object node) {
		return invokeTyped((global::editscript.util.index.INode)node);
	}

	public override bool HasArity(int arity) {
		return arity == 1;
	}

}

public class NextGetterDispatch : global::clojure.lang.AFunction {

	internal static global::clojure.lang.Var NextGetterDispatchVar = global::clojure.lang.RT.var("clojure.core", "-cache-protocol-fn");

	internal global::clojure.lang.IFn NextGetterImpl;

	public override object invoke(object node) {
		global::clojure.lang.IFn cached = __methodImplCache.fnFor(global::clojure.lang.Util.classOf(node));
		if (cached != null) {
			return cached.invoke(node);
		}
		global::clojure.lang.IFn cacheProtocolFn = (global::clojure.lang.IFn)NextGetterDispatchVar.getRawRoot();
		// The returned object is cast to IFn before the call, so the lookup must yield a function;
		// anything else throws InvalidCastException.
		return ((global::clojure.lang.IFn)cacheProtocolFn.invoke(this, node, typeof(global::editscript.util.index.INode), NextGetterImpl)).invoke(node);
	}

	public override bool HasArity(int arity) {
		return arity == 1;
	}

}

public class NextGetterDispatchFactory : global::clojure.lang.AFunction {

	internal static global::clojure.lang.Var NextGetterDispatchFactoryVar = global::clojure.lang.RT.var("clojure.core", "-cache-protocol-fn");

	public global::clojure.lang.AFunction invokeTyped(object cache) {
		// Each factory call creates its own getter and its own dispatcher.
		global::clojure.lang.IFn impl = new NextGetter();
		NextGetterDispatch dispatch = new NextGetterDispatch();
		dispatch.NextGetterImpl = impl;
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
