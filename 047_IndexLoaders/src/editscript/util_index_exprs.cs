/*
 * Builds an index tree over nested Clojure data and wires up the INode protocol and the Node type
 * in editscript.util.index. IndexFn starts a walk with a fresh counter atom, and IndexStarFn
 * recurses through the index* var, building a Node per element and filling in children, order and
 * size through protocol vars. The index_expr classes must run in order. The protocol var needs a
 * root before alter-var-root merges into it, and -reset-methods reads the :method-builders that
 * index_expr_4 merged in. index* and index are bound last, so index* can only be called once its
 * own var has a root.
 */
using System.Collections.Generic;
using clojure.lang;

/// <summary>
/// (defn- index* [counter parent k data]): the node of data under key k, with a child per map
/// entry (by key), per vector or list item (by index) and per set element (by the element); a
/// node's order is its place in a post-order walk (from counter) and its size counts its subtree.
/// </summary>
public class IndexStarFn : AFunction {

	/// <summary>
	/// Recursion goes through this var rather than straight to this object, so the root bound by
	/// index_expr_9 is what runs. If index* is called before that root is bound, the call fails.
	/// </summary>
	internal static Var IndexStarVar = RT.var("editscript.util.index", "index*");
	internal static Var AddChildVar = RT.var("editscript.util.index", "add-child");
	internal static Var SetOrderVar = RT.var("editscript.util.index", "set-order");
	internal static Var SetSizeVar = RT.var("editscript.util.index", "set-size");
	internal static Var GetSizeVar = RT.var("editscript.util.index", "get-size");
	internal static Var SwapVar = RT.var("clojure.core", "swap!");
	internal static Var IncVar = RT.var("clojure.core", "inc");

	/// <summary>
	/// Children are indexed before the node takes its order, which makes the order a post-order
	/// number. Example: index of {:a [1 2]} starts the counter at -1. Item 1 gets order 0 and size
	/// 1, and item 2 gets order 1 and size 1. The vector gets order 2 and size 3, and the :root
	/// node gets order 3 and size 4.
	/// </summary>
	public override object invoke(object counter, object parent, object k, object data) {
		// The node is built before its children so that each child can hold it as parent. Its
		// children, first, last, next, order and size start null and are filled in by add-child,
		// set-order and set-size.
		global::editscript.util.index.Node node = new global::editscript.util.index.Node(parent, k, data, null, null, null, null, null, null);
		long size = 1;
		// Only persistent collections get children. Scalars, nil, strings and empty collections
		// stay leaves with size 1.
		if (data is IPersistentCollection && !(data is string)) {
			long i = 0;
			for (ISeq s = RT.seq(data); s != null; s = s.next(), i++) {
				object item = s.first();
				// A map child is keyed by its entry key and a set child by the element itself. A
				// vector, list or seq child is keyed by its position as a long, counting from 0.
				// Children follow the collection's seq order.
				object childKey = data is IPersistentMap ? ((IMapEntry)item).key() : data is IPersistentSet ? item : (object)i;
				object childValue = data is IPersistentMap ? ((IMapEntry)item).val() : item;
				// Recursion depth equals the nesting depth of data.
				object child = ((IFn)IndexStarVar.getRawRoot()).invoke(counter, node, childKey, childValue);
				((IFn)AddChildVar.getRawRoot()).invoke(node, child);
				// This relies on the child's size already being set, which index* does before it
				// returns each node.
				size += Util.ConvertToLong(((IFn)GetSizeVar.getRawRoot()).invoke(child));
			}
		}
		((IFn)SetOrderVar.getRawRoot()).invoke(node, ((IFn)SwapVar.getRawRoot()).invoke(counter, IncVar.getRawRoot()));
		((IFn)SetSizeVar.getRawRoot()).invoke(node, size);
		// The node returns with its order and size already set.
		return node;
	}

	/// <summary>
	/// Only the four-argument form is reported.
	/// </summary>
	public override bool HasArity(int arity) {
		return arity == 4;
	}

}

/// <summary>
/// (defn index [data]): the index tree of data; the root has no parent and the key :root, and
/// orders count from 0.
/// </summary>
public class IndexFn : AFunction {

	internal static Var IndexStarVar = RT.var("editscript.util.index", "index*");
	internal static Var AtomVar = RT.var("clojure.core", "atom");

	public override object invoke(object data) {
		// Every call makes a fresh atom at -1, so orders restart at 0 for each tree. With n nodes,
		// orders run from 0 to n-1, and the root gets n-1 and size n.
		return ((IFn)IndexStarVar.getRawRoot()).invoke(((IFn)AtomVar.getRawRoot()).invoke(-1L), null, Keyword.intern((string)null, "root"), data);
	}

	public override bool HasArity(int arity) {
		return arity == 1;
	}

}

namespace editscript.util {

	/// <summary>
	/// The methods of the INode protocol, with the factory that builds each one's dispatcher.
	/// </summary>
	static class INodeProtocol {
		/// <summary>
		/// Each row holds the method name at index 0, the dispatcher factory at index 1 and the
		/// argument names at index 2. MethodSymbol and index_expr_4 read the rows by these
		/// positions.
		/// </summary>
		internal static readonly object[][] Methods = {
			new object[] { "get-key", new KeyGetterDispatchFactory(), new[] { "this" } },
			new object[] { "get-value", new ValueGetterDispatchFactory(), new[] { "this" } },
			new object[] { "get-order", new OrderGetterDispatchFactory(), new[] { "this" } },
			new object[] { "set-order", new OrderSetterDispatchFactory(), new[] { "this", "o" } },
			new object[] { "get-children", new ChildrenGetterDispatchFactory(), new[] { "this" } },
			new object[] { "add-child", new ChildAdderDispatchFactory(), new[] { "this", "node" } },
			new object[] { "get-parent", new ParentGetterDispatchFactory(), new[] { "this" } },
			new object[] { "get-first", new FirstDispatchFactory(), new[] { "this" } },
			new object[] { "get-last", new LastGetterDispatchFactory(), new[] { "this" } },
			new object[] { "get-next", new NextGetterDispatchFactory(), new[] { "this" } },
			new object[] { "set-next", new NextSetterDispatchFactory(), new[] { "this", "n" } },
			new object[] { "get-size", new SizeGetterDispatchFactory(), new[] { "this" } },
			new object[] { "set-size", new SizeSetterDispatchFactory(), new[] { "this", "s" } }
		};

		internal static Keyword Kw(string name) { return Keyword.intern((string)null, name); }
		internal static IFn Core(string name) { return (IFn)RT.var("clojure.core", name).getRawRoot(); }
		internal static Var Protocol { get { return RT.var("editscript.util.index", "INode"); } }

		/// <summary>
		/// Example: the set-order row gives the symbol set-order with metadata {:arglists ([this
		/// o])}. A new symbol is made on each call.
		/// </summary>
		internal static Symbol MethodSymbol(object[] method) {
			List<object> args = new List<object>();
			foreach (string a in (string[])method[2]) args.Add(Symbol.intern((string)null, a));
			object arglists = PersistentList.create(new object[] { RT.vector(args.ToArray()) });
			return (Symbol)((IObj)Symbol.intern((string)null, (string)method[0])).withMeta(RT.mapUniqueKeys(Kw("arglists"), arglists));
		}
	}

	/// <summary>(defonce INode {})</summary>
	public static class index_expr_0 {
		public static void eval() {
			Var protocol = INodeProtocol.Protocol;
			// This binds the empty map only when the var has no root, so loading again keeps the
			// protocol map and its implementations.
			if (!protocol.hasRoot()) protocol.bindRoot(PersistentArrayMap.EMPTY);
		}
	}

	/// <summary>
	/// (gen-interface :name editscript.util.index.INode ...): the interface is compiled with the
	/// part, so only its loading is left; it is not imported, the name INode stays the protocol var.
	/// </summary>
	public static class index_expr_1 {
		public static void eval() {
			global::System.Type iface = typeof(global::editscript.util.index.INode);
		}
	}

	/// <summary>(alter-meta! (var INode) assoc :doc nil)</summary>
	public static class index_expr_2 {
		public static void eval() {
			// assoc sets :doc to nil instead of removing the key.
			INodeProtocol.Core("alter-meta!").invoke(INodeProtocol.Protocol, INodeProtocol.Core("assoc"), INodeProtocol.Kw("doc"), null);
		}
	}

	/// <summary>(#'assert-same-protocol (var INode) '(get-key ...))</summary>
	public static class index_expr_3 {
		public static void eval() {
			List<object> names = new List<object>();
			foreach (object[] m in INodeProtocol.Methods) names.Add(INodeProtocol.MethodSymbol(m));
			// The method symbols are built the same way index_expr_4 builds them, so the check and
			// the protocol map see identical names and arglists.
			INodeProtocol.Core("assert-same-protocol").invoke(INodeProtocol.Protocol, PersistentList.create(names));
		}
	}

	/// <summary>(alter-var-root (var INode) merge {:on ... :sigs ... :method-builders ...})</summary>
	public static class index_expr_4 {
		public static void eval() {
			Var protocol = INodeProtocol.Protocol;
			List<object> sigs = new List<object>(), methodMap = new List<object>(), builders = new List<object>();
			foreach (object[] m in INodeProtocol.Methods) {
				Symbol name = INodeProtocol.MethodSymbol(m);
				// The signature takes its arglists from the symbol's own metadata and has a nil
				// doc.
				IPersistentMap sig = RT.mapUniqueKeys(INodeProtocol.Kw("name"), name, INodeProtocol.Kw("arglists"), RT.get(name.meta(), INodeProtocol.Kw("arglists")), INodeProtocol.Kw("doc"), null);
				sigs.Add(INodeProtocol.Kw((string)m[0]));
				sigs.Add(sig);
				// Each method keyword maps to itself in :method-map, because the interface methods
				// carry the protocol method names.
				methodMap.Add(INodeProtocol.Kw((string)m[0]));
				methodMap.Add(INodeProtocol.Kw((string)m[0]));
				// intern creates a var for the method in the namespace current at eval time, with
				// the signature and :protocol as metadata. That var is the key and the factory is
				// the value in :method-builders.
				builders.Add(INodeProtocol.Core("intern").invoke(RT.var("clojure.core", "*ns*").deref(), INodeProtocol.Core("with-meta").invoke(name, INodeProtocol.Core("merge").invoke(sig, RT.mapUniqueKeys(INodeProtocol.Kw("protocol"), protocol)))));
				builders.Add(m[1]);
			}
			// merge keeps the keys already in the protocol map and overwrites only the ones listed
			// here.
			INodeProtocol.Core("alter-var-root").invoke(protocol, INodeProtocol.Core("merge"), RT.mapUniqueKeys(
				INodeProtocol.Kw("on"), Symbol.intern((string)null, "editscript.util.index.INode"),
				INodeProtocol.Kw("on-interface"), typeof(global::editscript.util.index.INode),
				INodeProtocol.Kw("sigs"), RT.mapUniqueKeys(sigs.ToArray()),
				INodeProtocol.Kw("var"), protocol,
				INodeProtocol.Kw("method-map"), RT.mapUniqueKeys(methodMap.ToArray()),
				INodeProtocol.Kw("method-builders"), RT.mapUniqueKeys(builders.ToArray())));
		}
	}

	/// <summary>(-reset-methods INode)</summary>
	public static class index_expr_5 {
		public static void eval() {
			// -reset-methods calls each builder in :method-builders with a fresh method cache and
			// binds the result as the root of that builder's var. Until it runs, the method vars
			// have no implementation.
			INodeProtocol.Core("-reset-methods").invoke(INodeProtocol.Protocol.deref());
		}
	}

	/// <summary>'INode, the value of the defprotocol form.</summary>
	public static class index_expr_6 {
		public static void eval() {
			Symbol.intern((string)null, "INode");
		}
	}

	/// <summary>(deftype Node ...): the type is imported into the namespace.</summary>
	public static class index_expr_7 {
		public static void eval() {
			// The import goes into the namespace that is current when eval runs.
			Compiler.CurrentNamespace.importClass(typeof(global::editscript.util.index.Node));
		}
	}

	/// <summary>(defn ->Node [...])</summary>
	public static class index_expr_8 {
		public static void eval() {
			Var v = RT.var("editscript.util.index", "->Node");
			v.bindRoot(new NodeFactory());
			// The nine argument names follow the Node constructor's order, which NodeFactory
			// passes straight through.
			v.setMeta(RT.mapUniqueKeys(INodeProtocol.Kw("arglists"), PersistentList.create(new object[] { RT.vector(Symbol.intern((string)null, "parent"), Symbol.intern((string)null, "key"), Symbol.intern((string)null, "value"), Symbol.intern((string)null, "children"), Symbol.intern((string)null, "first"), Symbol.intern((string)null, "last"), Symbol.intern((string)null, "next"), Symbol.intern((string)null, "order"), Symbol.intern((string)null, "size")) }), INodeProtocol.Kw("doc"), "Positional factory function for class editscript.util.index.Node."));
		}
	}

	public static class index_expr_9 {
		public static void eval() {
			Var v = RT.var("editscript.util.index", "index*");
			v.bindRoot(new IndexStarFn());
			// Marking the var private does not stop IndexStarFn, because it calls the var's root
			// directly.
			v.setMeta(RT.mapUniqueKeys(INodeProtocol.Kw("arglists"), PersistentList.create(new object[] { RT.vector(Symbol.intern((string)null, "counter"), Symbol.intern((string)null, "parent"), Symbol.intern((string)null, "k"), Symbol.intern((string)null, "data")) }), INodeProtocol.Kw("private"), true));
		}
	}

	public static class index_expr_10 {
		public static void eval() {
			Var v = RT.var("editscript.util.index", "index");
			v.bindRoot(new IndexFn());
			v.setMeta(RT.mapUniqueKeys(INodeProtocol.Kw("arglists"), PersistentList.create(new object[] { RT.vector(Symbol.intern((string)null, "data")) }), INodeProtocol.Kw("doc"), "The index tree of data: a Node per element, in post-order."));
		}
	}
}

/// <summary>
/// The nine arguments go to the Node constructor in the same positions. Calls with any other count
/// reach AFunction's base invoke, which throws an arity error.
/// </summary>
public class NodeFactory : AFunction {
	public override object invoke(object parent, object key, object value, object children, object first, object last, object next, object order, object size) {
		return new global::editscript.util.index.Node(parent, key, value, children, first, last, next, order, size);
	}
	public override bool HasArity(int arity) {
		return arity == 9;
	}
}
