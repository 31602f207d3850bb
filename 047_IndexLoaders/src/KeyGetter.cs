/// <summary>
/// Exposes INode.get_key through a dispatcher that caches the function per node class. The factory
/// is called with a MethodImplCache and returns a KeyGetterDispatch holding that cache and a new
/// KeyGetter. When the cache has nothing for the node's class, the dispatcher reads
/// -cache-protocol-fn from its Var root at call time and invokes the returned function on the same
/// node.
/// </summary>
public class KeyGetter : global::clojure.lang.AFunction, global::Magic.Function<object, global::editscript.util.index.INode> {

	public object invokeTyped(global::editscript.util.index.INode node) {
		return node.get_key();
	}

	public override object invoke(object node) {
		return invokeTyped((global::editscript.util.index.INode)node);
	}

	public override bool HasArity(int arity) {
		return arity == 1;
	}

}

public class KeyGetterDispatch : global::clojure.lang.AFunction {

	/// <summary>
	/// The Var is resolved once, at class initialization; getRawRoot reads its current root on
	/// every cache miss.
	/// </summary>
	internal static global::clojure.lang.Var KeyGetterDispatchVar = global::clojure.lang.RT.var("clojure.core", "-cache-protocol-fn");

	internal global::clojure.lang.IFn KeyGetterImpl;

	public override object invoke(object node) {
		global::clojure.lang.IFn cached = __methodImplCache.fnFor(global::clojure.lang.Util.classOf(node));
		if (cached != null) {
			return cached.invoke(node);
		}
		global::clojure.lang.IFn cacheProtocolFn = (global::clojure.lang.IFn)KeyGetterDispatchVar.getRawRoot();
		return ((global::clojure.lang.IFn)cacheProtocolFn.invoke(this, node, typeof(global::editscript.util.index.INode), KeyGetterImpl)).invoke(node);
	}

	public override bool HasArity(int arity) {
		return arity == 1;
	}

}

public class KeyGetterDispatchFactory : global::clojure.lang.AFunction {

	internal static global::clojure.lang.Var KeyGetterDispatchFactoryVar = global::clojure.lang.RT.var("clojure.core", "-cache-protocol-fn");

	public global::clojure.lang.AFunction invokeTyped(object cache) {
		global::clojure.lang.IFn impl = new KeyGetter();
		KeyGetterDispatch dispatch = new KeyGetterDispatch();
		dispatch.KeyGetterImpl = impl;
		dispatch.__methodImplCache = (global::clojure.lang.MethodImplCache)cache;
		return dispatch;
	}

	public override object invoke(object cache) {
		return invokeTyped(cache);
	}

	/// <summary>
	/// The factory accepts exactly one argument, the cache.
	/// </summary>
	public override bool HasArity(int arity) {
		return arity == 1;
	}

}
