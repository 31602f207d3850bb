// Stands in for the Clojure CLR runtime's references and namespaces (clojure.lang AReference, ARef, Var, Namespace, Compiler).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace clojure.lang
{
    public abstract class AReference : IReference
    {
        IPersistentMap _meta;
        protected AReference() { }
        protected AReference(IPersistentMap meta) { _meta = meta; }
        public IPersistentMap meta() { lock (this) return _meta; }
        public IPersistentMap alterMeta(IFn alter, ISeq args)
        {
            lock (this) return _meta = (IPersistentMap)alter.applyTo(new Cons(_meta, args));
        }
        public IPersistentMap resetMeta(IPersistentMap m) { lock (this) return _meta = m; }
    }

    public abstract class ARef : AReference, IRef
    {
        IFn validator;
        IPersistentMap watches = PersistentArrayMap.EMPTY;
        protected ARef() { }
        protected ARef(IPersistentMap meta) : base(meta) { }
        public abstract object deref();
        public void setValidator(IFn vf) { validate(vf, deref()); validator = vf; }
        public IFn getValidator() { return validator; }
        public IPersistentMap getWatches() { return watches; }
        public IRef addWatch(object key, IFn callback) { lock (this) watches = watches.assoc(key, callback); return this; }
        public IRef removeWatch(object key) { lock (this) watches = watches.without(key); return this; }
        protected void validate(object val) { validate(validator, val); }
        static void validate(IFn vf, object val)
        {
            if (vf != null && !RT.booleanCast(vf.invoke(val)))
                throw new InvalidOperationException("Invalid reference state");
        }
        public void notifyWatches(object oldval, object newval)
        {
            for (ISeq s = watches.seq(); s != null; s = s.next())
            {
                IMapEntry e = (IMapEntry)s.first();
                ((IFn)e.val()).invoke(e.key(), this, oldval, newval);
            }
        }
    }

    public sealed partial class Var : ARef, IFn, Settable
    {
        public sealed class Unbound : AFn
        {
            readonly Var v;
            public Unbound(Var v) { this.v = v; }
            public override string ToString() { return "Unbound: " + v; }
            public override object throwArity(int n) { throw new InvalidOperationException("Attempting to call unbound fn: " + v); }
        }

        sealed class Frame
        {
            public readonly Dictionary<Var, object[]> bindings;
            public readonly Frame prev;
            public Frame(Dictionary<Var, object[]> bindings, Frame prev) { this.bindings = bindings; this.prev = prev; }
        }

        [ThreadStatic] static Frame frame;

        public readonly Namespace ns;
        public readonly Symbol sym;
        volatile object root;
        volatile bool dynamic;
        volatile int bound;

        public Var(Namespace ns, Symbol sym)
        {
            this.ns = ns;
            this.sym = sym;
            root = new Unbound(this);
        }

        public Var(Namespace ns, Symbol sym, object root) : this(ns, sym) { bindRoot(root); }

        public static Var intern(Namespace ns, Symbol sym) { return ns.intern(sym); }

        public static Var intern(Namespace ns, Symbol sym, object root)
        {
            Var v = ns.intern(sym);
            v.bindRoot(root);
            return v;
        }

        public override string ToString() { return ns != null ? "#'" + ns.Name + "/" + sym : "#<Var: " + sym + ">"; }

        public bool hasRoot() { return bound != 0; }
        public bool isBound() { return hasRoot() || lookup() != null; }
        public object getRawRoot() { return root; }
        public object alterRoot(IFn fn, ISeq args)
        {
            lock (this)
            {
                object old = root;
                object v = fn.applyTo(new Cons(old, args));
                validate(v);
                root = v;
                bound = 1;
                notifyWatches(old, v);
                return v;
            }
        }

        /// <summary>
        /// Clojure's bindRoot also removes :macro from the Var's metadata. This stub keeps it, so
        /// isMacro can stay true after the root is rebound.
        /// </summary>
        public void bindRoot(object o)
        {
            lock (this)
            {
                validate(o);
                object old = root;
                root = o;
                bound = 1;
                notifyWatches(old, o);
            }
        }

        public void unbindRoot() { lock (this) { root = new Unbound(this); bound = 0; } }
        public Var setDynamic() { dynamic = true; return this; }
        public Var setDynamic(bool b) { dynamic = b; return this; }
        public bool isDynamic() { return dynamic; }
        public void setMeta(IPersistentMap m) { resetMeta((m ?? PersistentArrayMap.EMPTY).assoc(RT.NsKey, ns).assoc(RT.NameKey, sym)); }
        public bool isMacro() { return RT.booleanCast(RT.get(meta(), Keyword.intern(null, "macro"))); }

        object[] lookup()
        {
            for (Frame f = frame; f != null; f = f.prev)
            {
                object[] box;
                if (f.bindings.TryGetValue(this, out box)) return box;
            }
            return null;
        }

        public bool isThreadBound() { return lookup() != null; }

        public override object deref()
        {
            object[] box = frame == null ? null : lookup();
            return box != null ? box[0] : root;
        }

        public object get() { return deref(); }

        public object set(object val)
        {
            validate(val);
            object[] box = lookup();
            if (box == null) throw new InvalidOperationException("Can't change/establish root binding of: " + sym + " with set");
            return box[0] = val;
        }

        public object doSet(object val) { return set(val); }
        public object doReset(object val) { bindRoot(val); return val; }

        public static void pushThreadBindings(Associative bindings)
        {
            Dictionary<Var, object[]> d = new Dictionary<Var, object[]>();
            for (ISeq s = bindings.seq(); s != null; s = s.next())
            {
                IMapEntry e = (IMapEntry)s.first();
                Var v = (Var)e.key();
                if (!v.dynamic) throw new InvalidOperationException("Can't dynamically bind non-dynamic var: " + v);
                v.validate(e.val());
                d[v] = new object[] { e.val() };
            }
            frame = new Frame(d, frame);
        }

        public static void popThreadBindings()
        {
            if (frame == null) throw new InvalidOperationException("Pop without matching push");
            frame = frame.prev;
        }

        public static Associative getThreadBindings()
        {
            IPersistentMap m = PersistentArrayMap.EMPTY;
            List<Frame> fs = new List<Frame>();
            for (Frame f = frame; f != null; f = f.prev) fs.Insert(0, f);
            foreach (Frame f in fs)
                foreach (KeyValuePair<Var, object[]> kv in f.bindings) m = m.assoc(kv.Key, kv.Value[0]);
            return m;
        }
    }

    public interface Settable { object doSet(object val); object doReset(object val); }

    public class Namespace : AReference
    {
        static readonly ConcurrentDictionary<Symbol, Namespace> namespaces = new ConcurrentDictionary<Symbol, Namespace>();
        public readonly Symbol Name;
        readonly ConcurrentDictionary<Symbol, object> mappings = new ConcurrentDictionary<Symbol, object>();
        readonly ConcurrentDictionary<Symbol, Namespace> aliases = new ConcurrentDictionary<Symbol, Namespace>();

        Namespace(Symbol name) : base(name.meta()) { Name = name; }

        public static Namespace findOrCreate(Symbol name) { return namespaces.GetOrAdd(name, n => new Namespace(n)); }
        public static Namespace find(Symbol name) { Namespace ns; return namespaces.TryGetValue(name, out ns) ? ns : null; }
        /// <summary>
        /// Clojure refuses to remove the clojure.core namespace. This stub removes any name and
        /// gives null when the name is not present.
        /// </summary>
        public static Namespace remove(Symbol name) { Namespace ns; namespaces.TryRemove(name, out ns); return ns; }
        public static ISeq all() { return RT.seq(new List<Namespace>(namespaces.Values)); }

        public Symbol getName() { return Name; }
        public override string ToString() { return Name.ToString(); }

        public Var intern(Symbol sym)
        {
            if (sym.Namespace != null) throw new ArgumentException("Can't intern namespace-qualified symbol");
            object o = mappings.GetOrAdd(sym, s => new Var(this, s));
            Var v = o as Var;
            if (v != null && v.ns == this) return v;
            // Clojure's intern reports it, with a warning or an exception, when it replaces a
            // mapping that is not this namespace's own Var. This stub replaces the mapping
            // silently.
            v = new Var(this, sym);
            mappings[sym] = v;
            return v;
        }

        public Var findInternedVar(Symbol sym)
        {
            object o;
            return mappings.TryGetValue(sym, out o) && o is Var v && v.ns == this ? v : null;
        }

        public object getMapping(Symbol sym) { object o; return mappings.TryGetValue(sym, out o) ? o : null; }
        public IPersistentMap getMappings() { return PersistentHashMap.create(new Dictionary<Symbol, object>(mappings)); }
        /// <summary>
        /// Clojure's refer also reports a conflicting existing mapping. Here that mapping is
        /// overwritten silently.
        /// </summary>
        public Var refer(Symbol sym, Var v) { mappings[sym] = v; return v; }
        public void unmap(Symbol sym) { object o; mappings.TryRemove(sym, out o); }
        public Type importClass(Symbol sym, Type t) { mappings[sym] = t; return t; }
        public Type importClass(Type t) { return importClass(Symbol.intern(t.Name), t); }
        /// <summary>
        /// Clojure throws when the alias already names a different namespace. This stub overwrites
        /// the alias.
        /// </summary>
        public void addAlias(Symbol alias, Namespace ns) { aliases[alias] = ns; }
        public void removeAlias(Symbol alias) { Namespace ns; aliases.TryRemove(alias, out ns); }
        public Namespace lookupAlias(Symbol alias) { Namespace ns; return aliases.TryGetValue(alias, out ns) ? ns : null; }
        public IPersistentMap getAliases() { return PersistentHashMap.create(new Dictionary<Symbol, Namespace>(aliases)); }
    }

    public static class Compiler
    {
        public static Namespace CurrentNamespace { get { return (Namespace)RT.CurrentNSVar.deref(); } }
    }
}
