// Stands in for the Clojure CLR runtime's MultiFn (clojure.lang): defmulti dispatch by '=', class inheritance, the hierarchy, then the default.
using System;
using System.Collections.Generic;

namespace clojure.lang
{
    public sealed class MultiFn : AFn
    {
        public readonly string name;
        readonly IFn dispatchFn;
        readonly object defaultDispatchVal;
        readonly IRef hierarchy;
        IPersistentMap methodTable = PersistentHashMap.EMPTY;
        IPersistentMap preferTable = PersistentHashMap.EMPTY;
        static readonly Keyword ancestorsKey = Keyword.intern(null, "ancestors");

        public MultiFn(string name, IFn dispatchFn, object defaultDispatchVal, IRef hierarchy)
        {
            this.name = name;
            this.dispatchFn = dispatchFn;
            this.defaultDispatchVal = defaultDispatchVal;
            this.hierarchy = hierarchy;
        }

        public MultiFn reset() { lock (this) { methodTable = PersistentHashMap.EMPTY; preferTable = PersistentHashMap.EMPTY; } return this; }
        public MultiFn addMethod(object dispatchVal, IFn method) { lock (this) methodTable = methodTable.assoc(dispatchVal, method); return this; }
        public MultiFn removeMethod(object dispatchVal) { lock (this) methodTable = methodTable.without(dispatchVal); return this; }
        /// <summary>
        /// Adds y to x's preferred set with no conflict check, whereas Clojure's preferMethod
        /// throws when y is already preferred over x. Here both preferences can stand, and then the
        /// method-table walk keeps whichever of the two keys it meets last.
        /// </summary>
        public MultiFn preferMethod(object x, object y) { lock (this) preferTable = preferTable.assoc(x, ((IPersistentSet)RT.get(preferTable, x, PersistentHashSet.EMPTY)).cons(y)); return this; }
        public IPersistentMap getMethodTable() { return methodTable; }
        public IPersistentMap getPreferTable() { return preferTable; }

        bool isa(object child, object parent)
        {
            if (Util.equiv(child, parent)) return true;
            if (child is Type c && parent is Type p && p.IsAssignableFrom(c)) return true;
            if (child is IPersistentVector cv && parent is IPersistentVector pv && cv.count() == pv.count())
            {
                for (int i = 0; i < cv.count(); i++) if (!isa(cv.nth(i), pv.nth(i))) return false;
                return true;
            }
            object h = hierarchy == null ? null : hierarchy.deref();
            // Only the child's own entry in the hierarchy's :ancestors map is read, so for a class
            // child the tags derived from its base types or interfaces are never found.
            // clojure.core/isa? also looks up the ancestors of each supertype of a class.
            object anc = RT.get(RT.get(h, ancestorsKey), child);
            return anc is IPersistentSet s && s.contains(parent);
        }

        /// <summary>
        /// Preference is read one level deep: x dominates y through preference only if y sits
        /// directly in x's prefer set. Clojure's prefers also follows the parents of y and of x
        /// through the hierarchy, so a preference of A over B here does not carry over to a child
        /// of B.
        /// </summary>
        bool dominates(object x, object y) { return RT.get(preferTable, x) is IPersistentSet s && s.contains(y) || isa(x, y); }

        public IFn getMethod(object dispatchVal)
        {
            IPersistentMap mt = methodTable;
            IFn f = (IFn)mt.valAt(dispatchVal);
            if (f != null) return f;
            IMapEntry best = null;
            for (ISeq s = mt.seq(); s != null; s = s.next())
            {
                IMapEntry e = (IMapEntry)s.first();
                if (!isa(dispatchVal, e.key())) continue;
                if (best == null || dominates(e.key(), best.key())) best = e;
                else if (!dominates(best.key(), e.key()))
                    throw new ArgumentException("Multiple methods in multimethod '" + name + "' match dispatch value: " + dispatchVal + " -> " + e.key() + " and " + best.key() + ", and neither is preferred");
            }
            if (best != null) return (IFn)best.val();
            return (IFn)mt.valAt(defaultDispatchVal);
        }

        IFn getFn(object dispatchVal)
        {
            IFn f = getMethod(dispatchVal);
            if (f == null) throw new ArgumentException("No method in multimethod '" + name + "' for dispatch value: " + dispatchVal);
            return f;
        }

        public override object invoke() { return getFn(dispatchFn.invoke()).invoke(); }
        public override object invoke(object arg1) { return getFn(dispatchFn.invoke(arg1)).invoke(arg1); }
        public override object invoke(object arg1, object arg2) { return getFn(dispatchFn.invoke(arg1, arg2)).invoke(arg1, arg2); }
        public override object invoke(object arg1, object arg2, object arg3) { return getFn(dispatchFn.invoke(arg1, arg2, arg3)).invoke(arg1, arg2, arg3); }
        public override object invoke(object arg1, object arg2, object arg3, object arg4) { return getFn(dispatchFn.invoke(arg1, arg2, arg3, arg4)).invoke(arg1, arg2, arg3, arg4); }
        public override object invoke(object arg1, object arg2, object arg3, object arg4, object arg5) { return getFn(dispatchFn.invoke(arg1, arg2, arg3, arg4, arg5)).invoke(arg1, arg2, arg3, arg4, arg5); }
        public override object invoke(object arg1, object arg2, object arg3, object arg4, object arg5, object arg6) { return getFn(dispatchFn.invoke(arg1, arg2, arg3, arg4, arg5, arg6)).invoke(arg1, arg2, arg3, arg4, arg5, arg6); }
        public override object invoke(object arg1, object arg2, object arg3, object arg4, object arg5, object arg6, object arg7) { return getFn(dispatchFn.invoke(arg1, arg2, arg3, arg4, arg5, arg6, arg7)).invoke(arg1, arg2, arg3, arg4, arg5, arg6, arg7); }
        public override object invoke(object arg1, object arg2, object arg3, object arg4, object arg5, object arg6, object arg7, object arg8) { return getFn(dispatchFn.invoke(arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8)).invoke(arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8); }
        public override object invoke(object arg1, object arg2, object arg3, object arg4, object arg5, object arg6, object arg7, object arg8, object arg9) { return getFn(dispatchFn.invoke(arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9)).invoke(arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9); }
        public override object invoke(object arg1, object arg2, object arg3, object arg4, object arg5, object arg6, object arg7, object arg8, object arg9, object arg10) { return getFn(dispatchFn.invoke(arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9, arg10)).invoke(arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9, arg10); }
        public override object invoke(object arg1, object arg2, object arg3, object arg4, object arg5, object arg6, object arg7, object arg8, object arg9, object arg10, object arg11) { return getFn(dispatchFn.invoke(arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9, arg10, arg11)).invoke(arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9, arg10, arg11); }
        public override object invoke(object arg1, object arg2, object arg3, object arg4, object arg5, object arg6, object arg7, object arg8, object arg9, object arg10, object arg11, object arg12) { return getFn(dispatchFn.invoke(arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9, arg10, arg11, arg12)).invoke(arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9, arg10, arg11, arg12); }
        public override object invoke(object arg1, object arg2, object arg3, object arg4, object arg5, object arg6, object arg7, object arg8, object arg9, object arg10, object arg11, object arg12, object arg13) { return getFn(dispatchFn.invoke(arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9, arg10, arg11, arg12, arg13)).invoke(arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9, arg10, arg11, arg12, arg13); }
        public override object invoke(object arg1, object arg2, object arg3, object arg4, object arg5, object arg6, object arg7, object arg8, object arg9, object arg10, object arg11, object arg12, object arg13, object arg14) { return getFn(dispatchFn.invoke(arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9, arg10, arg11, arg12, arg13, arg14)).invoke(arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9, arg10, arg11, arg12, arg13, arg14); }
        public override object invoke(object arg1, object arg2, object arg3, object arg4, object arg5, object arg6, object arg7, object arg8, object arg9, object arg10, object arg11, object arg12, object arg13, object arg14, object arg15) { return getFn(dispatchFn.invoke(arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9, arg10, arg11, arg12, arg13, arg14, arg15)).invoke(arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9, arg10, arg11, arg12, arg13, arg14, arg15); }
        public override object invoke(object arg1, object arg2, object arg3, object arg4, object arg5, object arg6, object arg7, object arg8, object arg9, object arg10, object arg11, object arg12, object arg13, object arg14, object arg15, object arg16) { return getFn(dispatchFn.invoke(arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9, arg10, arg11, arg12, arg13, arg14, arg15, arg16)).invoke(arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9, arg10, arg11, arg12, arg13, arg14, arg15, arg16); }
        public override object invoke(object arg1, object arg2, object arg3, object arg4, object arg5, object arg6, object arg7, object arg8, object arg9, object arg10, object arg11, object arg12, object arg13, object arg14, object arg15, object arg16, object arg17) { return getFn(dispatchFn.invoke(arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9, arg10, arg11, arg12, arg13, arg14, arg15, arg16, arg17)).invoke(arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9, arg10, arg11, arg12, arg13, arg14, arg15, arg16, arg17); }
        public override object invoke(object arg1, object arg2, object arg3, object arg4, object arg5, object arg6, object arg7, object arg8, object arg9, object arg10, object arg11, object arg12, object arg13, object arg14, object arg15, object arg16, object arg17, object arg18) { return getFn(dispatchFn.invoke(arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9, arg10, arg11, arg12, arg13, arg14, arg15, arg16, arg17, arg18)).invoke(arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9, arg10, arg11, arg12, arg13, arg14, arg15, arg16, arg17, arg18); }
        public override object invoke(object arg1, object arg2, object arg3, object arg4, object arg5, object arg6, object arg7, object arg8, object arg9, object arg10, object arg11, object arg12, object arg13, object arg14, object arg15, object arg16, object arg17, object arg18, object arg19) { return getFn(dispatchFn.invoke(arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9, arg10, arg11, arg12, arg13, arg14, arg15, arg16, arg17, arg18, arg19)).invoke(arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9, arg10, arg11, arg12, arg13, arg14, arg15, arg16, arg17, arg18, arg19); }
        public override object invoke(object arg1, object arg2, object arg3, object arg4, object arg5, object arg6, object arg7, object arg8, object arg9, object arg10, object arg11, object arg12, object arg13, object arg14, object arg15, object arg16, object arg17, object arg18, object arg19, object arg20) { return getFn(dispatchFn.invoke(arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9, arg10, arg11, arg12, arg13, arg14, arg15, arg16, arg17, arg18, arg19, arg20)).invoke(arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9, arg10, arg11, arg12, arg13, arg14, arg15, arg16, arg17, arg18, arg19, arg20); }
        public override object invoke(object arg1, object arg2, object arg3, object arg4, object arg5, object arg6, object arg7, object arg8, object arg9, object arg10, object arg11, object arg12, object arg13, object arg14, object arg15, object arg16, object arg17, object arg18, object arg19, object arg20, params object[] args) { return getFn(dispatchFn.invoke(arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9, arg10, arg11, arg12, arg13, arg14, arg15, arg16, arg17, arg18, arg19, arg20, args)).invoke(arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9, arg10, arg11, arg12, arg13, arg14, arg15, arg16, arg17, arg18, arg19, arg20, args); }
        public override bool HasArity(int arity) { return true; }
    }
}
