// Stands in for the Clojure CLR runtime's state and dispatch types (clojure.lang Atom, Volatile, Ref, LockingTransaction, Agent, MultiFn, MethodImplCache).
using System;
using System.Collections.Generic;
using System.Threading;

namespace clojure.lang
{
    public sealed class Atom : ARef, IAtom
    {
        object state;
        public Atom(object state) { this.state = state; }
        public Atom(object state, IPersistentMap meta) : base(meta) { this.state = state; }
        public override object deref() { return System.Threading.Volatile.Read(ref state); }

        object swapWith(Func<object, object> f)
        {
            while (true)
            {
                object v = deref();
                object nv = f(v);
                validate(nv);
                if (Interlocked.CompareExchange(ref state, nv, v) == v)
                {
                    notifyWatches(v, nv);
                    return nv;
                }
            }
        }

        public object swap(IFn f) { return swapWith(v => f.invoke(v)); }
        public object swap(IFn f, object arg) { return swapWith(v => f.invoke(v, arg)); }
        public object swap(IFn f, object arg1, object arg2) { return swapWith(v => f.invoke(v, arg1, arg2)); }
        public object swap(IFn f, object x, object y, ISeq args) { return swapWith(v => f.applyTo(RT.listStar(v, new Cons(x, new Cons(y, args))))); }

        public bool compareAndSet(object oldv, object newv)
        {
            validate(newv);
            bool ret = Interlocked.CompareExchange(ref state, newv, oldv) == oldv;
            if (ret) notifyWatches(oldv, newv);
            return ret;
        }

        public object reset(object newval)
        {
            object old = deref();
            validate(newval);
            System.Threading.Volatile.Write(ref state, newval);
            notifyWatches(old, newval);
            return newval;
        }
    }

    public sealed class Volatile : IDeref
    {
        /// <summary>
        /// Plain field in this stub; Clojure declares this value volatile, so that its reads and
        /// writes are visible across threads.
        /// </summary>
        object val;
        public Volatile(object val) { this.val = val; }
        public object deref() { return val; }
        public object reset(object newval) { return val = newval; }
    }

    /// <summary>A transactional reference; transactions run one at a time under a global lock.</summary>
    public sealed class Ref : ARef
    {
        object val;
        public Ref(object initVal) { val = initVal; }
        public Ref(object initVal, IPersistentMap meta) : base(meta) { val = initVal; }
        public override object deref() { return val; }

        object change(object nv)
        {
            LockingTransaction.ensureRunning();
            validate(nv);
            object old = val;
            // Writes and watch calls happen at once here; Clojure defers both to commit and drops
            // them on retry or exception, whereas here a throwing transaction keeps its earlier
            // changes.
            val = nv;
            notifyWatches(old, nv);
            return nv;
        }

        public object set(object v) { return change(v); }
        public object alter(IFn fn, ISeq args) { return change(fn.applyTo(new Cons(val, args))); }
        /// <summary>
        /// Same as alter in this stub; Clojure reapplies a commute fn to the latest value at
        /// commit.
        /// </summary>
        public object commute(IFn fn, ISeq args) { return change(fn.applyTo(new Cons(val, args))); }
        public void touch() { LockingTransaction.ensureRunning(); }
    }

    public static class LockingTransaction
    {
        static readonly object gate = new object();
        [ThreadStatic] static int depth;

        public static bool isRunning() { return depth > 0; }

        internal static void ensureRunning()
        {
            if (depth == 0) throw new InvalidOperationException("No transaction running");
        }

        public static object runInTransaction(IFn fn)
        {
            lock (gate)
            {
                depth++;
                try { return fn.invoke(); }
                finally { depth--; }
            }
        }
    }

    /// <summary>An agent whose actions run at once on the sending thread, in order.</summary>
    public sealed class Agent : ARef
    {
        object state;
        public Agent(object state, IPersistentMap meta) : base(meta) { this.state = state; }
        public override object deref() { return state; }
        public Agent dispatch(IFn fn, ISeq args)
        {
            lock (this)
            {
                object old = state;
                // An exception from fn or validate reaches the sender here, while a Clojure agent
                // instead records it as the agent's error.
                object nv = fn.applyTo(new Cons(state, args));
                validate(nv);
                state = nv;
                notifyWatches(old, nv);
            }
            return this;
        }
    }

    /// <summary>A protocol method's per-type cache of implementing fns.</summary>
    public sealed class MethodImplCache
    {
        public readonly IPersistentMap protocol;
        public readonly Keyword methodk;
        readonly Dictionary<Type, IFn> table;

        public MethodImplCache(IPersistentMap protocol, Keyword methodk) : this(protocol, methodk, new Dictionary<Type, IFn>()) { }
        MethodImplCache(IPersistentMap protocol, Keyword methodk, Dictionary<Type, IFn> table) { this.protocol = protocol; this.methodk = methodk; this.table = table; }

        public IFn fnFor(Type c)
        {
            IFn f;
            return c != null && table.TryGetValue(c, out f) ? f : null;
        }

        /// <summary>A new cache that also maps c to f.</summary>
        public MethodImplCache assoc(Type c, IFn f)
        {
            Dictionary<Type, IFn> t = new Dictionary<Type, IFn>(table);
            t[c] = f;
            return new MethodImplCache(protocol, methodk, t);
        }
    }
}
