// Stands in for the MAGIC compiler runtime helpers the parts call (Magic.Constants, TypedValue, reflection call sites, the Magic.Runtime namespaces).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Magic
{
    public static class Constants
    {
        public static readonly object True = true;
        public static readonly object False = false;
    }

    public sealed class TypedValue
    {
        public readonly object Value;
        public TypedValue(object value) { Value = value; }
        public override string ToString() { return Value == null ? "" : Value.ToString(); }
    }

    /// <summary>Finds a member by name on the receiver's type at run time.</summary>
    public abstract class CallSite
    {
        protected readonly string name;
        readonly Dictionary<Type, MemberInfo> cache = new Dictionary<Type, MemberInfo>();
        protected CallSite(string name) { this.name = name; }

        protected MemberInfo Find(object target, object[] args)
        {
            if (target == null) throw new NullReferenceException("Cannot call " + name + " on nil");
            Type t = target.GetType();
            MemberInfo m;
            // Overloads are chosen by the arguments' types, so only argument-free lookups are cached.
            if (args.Length == 0)
                lock (cache)
                    if (cache.TryGetValue(t, out m)) return m;
            m = Lookup(t, args);
            if (m == null) throw new MissingMemberException(t.FullName, name);
            if (args.Length == 0) lock (cache) cache[t] = m;
            return m;
        }

        MemberInfo Lookup(Type t, object[] args)
        {
            const BindingFlags flags = BindingFlags.Public | BindingFlags.Instance;
            if (args.Length == 0)
            {
                PropertyInfo p = t.GetProperty(name, flags);
                if (p != null && p.GetIndexParameters().Length == 0) return p;
                FieldInfo f = t.GetField(name, flags);
                if (f != null) return f;
            }
            List<MethodInfo> ms = new List<MethodInfo>(t.GetMethods(flags));
            foreach (Type i in t.GetInterfaces()) ms.AddRange(i.GetMethods());
            // Exact argument types first; then a boxed number may stand for any numeric parameter, as MAGIC converts it.
            for (int pass = 0; pass < 2; pass++)
                foreach (MethodInfo mi in ms)
                {
                    if (mi.Name != name) continue;
                    ParameterInfo[] ps = mi.GetParameters();
                    if (ps.Length != args.Length) continue;
                    bool ok = true;
                    for (int k = 0; k < ps.Length && ok; k++)
                        ok = args[k] == null ? !ps[k].ParameterType.IsValueType : ps[k].ParameterType.IsInstanceOfType(args[k])
                            || pass == 1 && Numeric(ps[k].ParameterType) && Numeric(args[k].GetType());
                    if (ok) return mi;
                }
            return null;
        }

        static bool Numeric(Type t) { return t == typeof(decimal) || t.IsPrimitive && t != typeof(bool) && t != typeof(char); }

        protected object Call(object target, params object[] args)
        {
            MemberInfo m = Find(target, args);
            if (m is PropertyInfo p) return p.GetValue(target);
            if (m is FieldInfo f) return f.GetValue(target);
            ParameterInfo[] ps = ((MethodInfo)m).GetParameters();
            for (int k = 0; k < ps.Length; k++)
                if (args[k] != null && !ps[k].ParameterType.IsInstanceOfType(args[k]))
                    args[k] = Convert.ChangeType(args[k], ps[k].ParameterType);
            return ((MethodInfo)m).Invoke(target, args);
        }
    }

    public sealed class CallSiteZeroArityMember : CallSite
    {
        public CallSiteZeroArityMember(string name) : base(name) { }
        public object Invoke(object target) { return Call(target); }
    }

    public sealed class CallsiteInstanceMethod01 : CallSite
    {
        public CallsiteInstanceMethod01(string name) : base(name) { }
        public object Invoke(object target, object a) { return Call(target, a); }
    }

    public sealed class CallsiteInstanceMethod02 : CallSite
    {
        public CallsiteInstanceMethod02(string name) : base(name) { }
        public object Invoke(object target, object a, object b) { return Call(target, a, b); }
    }
}

namespace Magic.Runtime
{
    /// <summary>Marks the namespace Magic.Runtime, which the parts import.</summary>
    public static class RuntimeNamespace { }
}

namespace Magic.Runtime.LazyOps
{
    /// <summary>Marks the namespace Magic.Runtime.LazyOps, which the parts import.</summary>
    public static class LazyOpsNamespace { }
}
