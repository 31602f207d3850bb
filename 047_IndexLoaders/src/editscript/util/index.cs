namespace editscript.util.index {

	/// <summary>
	/// The interface behind the INode protocol: a node of the index tree of a value, with its key
	/// under its parent, its value, its place in the walk (order), its children (first, last, each
	/// child's next sibling) and the size of its subtree.
	/// </summary>
	public interface INode {
		object get_key();
		object get_value();
		object get_order();
		object set_order(object order);
		object get_children();
		object add_child(object child);
		object get_parent();
		object get_first();
		object get_last();
		object get_next();
		object set_next(object next);
		object get_size();
		object set_size(object size);
	}

	/// <summary>
	/// (deftype Node [parent key value ^:mutable children ^:mutable first ^:mutable last
	/// ^:mutable next ^:mutable order ^:mutable size] INode ...): children keyed by their key.
	/// </summary>
	public class Node : INode, global::clojure.lang.IType {
		public readonly object parent;
		public readonly object key;
		public readonly object value;
		public object children;
		public object first;
		public object last;
		public object next;
		public object order;
		public object size;

		public Node(object parent, object key, object value, object children, object first, object last, object next, object order, object size) {
			this.parent = parent;
			this.key = key;
			this.value = value;
			this.children = children;
			this.first = first;
			this.last = last;
			this.next = next;
			this.order = order;
			this.size = size;
		}

		public object get_key() { return key; }
		public object get_value() { return value; }
		public object get_order() { return order; }
		public object set_order(object order) { this.order = order; return this; }
		public object get_children() { return children; }
		public object get_parent() { return parent; }
		public object get_first() { return first; }
		public object get_last() { return last; }
		public object get_next() { return next; }
		public object set_next(object next) { this.next = next; return this; }
		public object get_size() { return size; }
		public object set_size(object size) { this.size = size; return this; }

		/// <summary>
		/// Appends child after the last one: the old last child's next becomes child.
		/// </summary>
		public object add_child(object child) {
			if (last != null) {
				((INode)last).set_next(child);
			} else {
				first = child;
			}
			last = child;
			children = global::clojure.lang.RT.assoc(children ?? global::clojure.lang.PersistentArrayMap.EMPTY, ((INode)child).get_key(), child);
			return this;
		}
	}
}
