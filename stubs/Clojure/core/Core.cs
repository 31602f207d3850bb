// Stands in for clojure.core's numbers, predicates, fn combinators, references (atoms, refs, agents, watches), exceptions,
// namespaces and loading (in-ns, refer, require, resolve, intern) and the runtime halves of defprotocol and defmulti.
using System;
using System.Collections.Generic;
using System.Linq;
using clojure.lang;

namespace clojure.core
{
    static partial class Lib
    {
        static void Nums()
        {
            Def("=", 1, -1, a => B(Chain(a, Util.equiv)));
            Def("not=", 1, -1, a => B(!Chain(a, Util.equiv)));
            Def("<", 1, -1, a => B(Chain(a, Numbers.lt)));
            Def(">", 1, -1, a => B(Chain(a, Numbers.gt)));
            Def("<=", 1, -1, a => B(Chain(a, Numbers.lte)));
            Def(">=", 1, -1, a => B(Chain(a, Numbers.gte)));
            Def("+", 0, -1, a => a.Aggregate((object)0L, Numbers.add));
            Def("*", 0, -1, a => a.Aggregate((object)1L, Numbers.multiply));
            Def("-", 1, -1, a => a.Length == 1 ? Numbers.minus(a[0]) : a.Skip(1).Aggregate(a[0], Numbers.minus));
            Def("/", 1, -1, a => a.Length == 1 ? Numbers.divide(1L, a[0]) : a.Skip(1).Aggregate(a[0], Numbers.divide));
            Def("inc", 1, 1, a => Numbers.inc(a[0]));
            Def("dec", 1, 1, a => Numbers.dec(a[0]));
            Def("unchecked-inc", 1, 1, a => a[0] is double || a[0] is float ? Numbers.inc(a[0]) : Numbers.unchecked_inc(Util.ConvertToLong(a[0])));
            Def("max", 1, -1, a => a.Aggregate(Numbers.max));
            Def("min", 1, -1, a => a.Aggregate(Numbers.min));
            Def("mod", 2, 2, a =>
            {
                object m = Numbers.remainder(a[0], a[1]);
                return Numbers.isZero(m) || Numbers.isPos(m) == Numbers.isPos(a[1]) ? m : Numbers.add(m, a[1]);
            });
            Def("compare", 2, 2, a => Util.compare(a[0], a[1]));
            Def("comparator", 1, 1, a => F("comparator", 2, 2, b => T(Ifn(a[0]).invoke(b[0], b[1])) ? -1 : T(Ifn(a[0]).invoke(b[1], b[0])) ? 1 : 0));
            Def("hash", 1, 1, a => Util.hasheq(a[0]));
            Def("int", 1, 1, a => RT.intCast(a[0]));
            Def("long", 1, 1, a => a[0] is char c ? (long)c : Util.ConvertToLong(a[0]));
            Def("double", 1, 1, a => Numbers.toDouble(a[0]));
            Def("float", 1, 1, a => RT.floatCast(a[0]));
            Def("boolean", 1, 1, a => B(T(a[0])));
        }

        static bool Chain(object[] a, Func<object, object, bool> rel)
        {
            for (int i = 0; i + 1 < a.Length; i++) if (!rel(a[i], a[i + 1])) return false;
            return true;
        }

        static void Preds()
        {
            Def("map?", 1, 1, a => B(a[0] is IPersistentMap));
            Def("vector?", 1, 1, a => B(a[0] is IPersistentVector));
            Def("list?", 1, 1, a => B(a[0] is IPersistentList));
            Def("coll?", 1, 1, a => B(a[0] is IPersistentCollection));
            Def("sequential?", 1, 1, a => B(a[0] is Sequential));
            Def("indexed?", 1, 1, a => B(a[0] is Indexed));
            Def("record?", 1, 1, a => B(a[0] is IRecord));
            Def("string?", 1, 1, a => B(a[0] is string));
            Def("keyword?", 1, 1, a => B(a[0] is Keyword));
            Def("boolean?", 1, 1, a => B(a[0] is bool));
            Def("number?", 1, 1, a => B(Util.IsNumeric(a[0])));
            Def("int?", 1, 1, a => B(a[0] is long || a[0] is int || a[0] is short || a[0] is byte || a[0] is sbyte));
            Def("integer?", 1, 1, a => B(Util.IsIntegral(a[0])));
            Def("nat-int?", 1, 1, a => B((a[0] is long || a[0] is int || a[0] is short || a[0] is byte) && !Numbers.isNeg(a[0])));
            Def("pos?", 1, 1, a => B(Numbers.isPos(a[0])));
            Def("neg?", 1, 1, a => B(Numbers.isNeg(a[0])));
            Def("zero?", 1, 1, a => B(Numbers.isZero(a[0])));
            Def("odd?", 1, 1, a => B(Util.ConvertToLong(a[0]) % 2 != 0));
            Def("ifn?", 1, 1, a => B(a[0] is IFn));
            Def("uuid?", 1, 1, a => B(a[0] is Guid));
            Def("qualified-ident?", 1, 1, a => B((a[0] is Keyword || a[0] is Symbol) && ((Named)a[0]).getNamespace() != null));
            Def("some?", 1, 1, a => B(a[0] != null));
            Def("nil?", 1, 1, a => B(a[0] == null));
            Def("true?", 1, 1, a => B(a[0] is bool b && b));
            Def("any?", 1, 1, a => RT.T);
            Def("identical?", 2, 2, a => B(Util.identical(a[0], a[1])));
            Def("instance?", 2, 2, a => B(((Type)a[0]).IsInstanceOfType(a[1])));
            Def("class", 1, 1, a => Util.classOf(a[0]));
        }

        static void Fns()
        {
            Def("not", 1, 1, a => B(!T(a[0])));
            Def("identity", 1, 1, a => a[0]);
            Def("constantly", 1, 1, a => F("constantly", 0, -1, b => a[0]));
            Def("complement", 1, 1, a => F("complement", 0, -1, b => B(!T(Call(Ifn(a[0]), b)))));
            Def("partial", 1, -1, a => F("partial", 0, -1, b => Call(Ifn(a[0]), a.Skip(1).Concat(b).ToArray())));
            Def("apply", 2, -1, a => Ifn(a[0]).applyTo(RT.seq(a.Skip(1).Take(a.Length - 2).Concat(Each(a[a.Length - 1])).ToArray())));
            Def("comp", 0, -1, a => F("comp", 0, -1, b =>
            {
                if (a.Length == 0) return b[0];
                object r = Call(Ifn(a[a.Length - 1]), b);
                for (int i = a.Length - 2; i >= 0; i--) r = Ifn(a[i]).invoke(r);
                return r;
            }));
            Def("memoize", 1, 1, a =>
            {
                Atom cache = new Atom(PersistentHashMap.EMPTY);
                return F("memoize", 0, -1, b =>
                {
                    object args = Vec(b), hit = ((IPersistentMap)cache.deref()).entryAt(args);
                    if (hit != null) return ((IMapEntry)hit).val();
                    object r = Call(Ifn(a[0]), b);
                    cache.reset(((IPersistentMap)cache.deref()).assoc(args, r));
                    return r;
                });
            });
            Def("juxt", 1, -1, a => F("juxt", 0, -1, b => Vec(a.Select(f => Call(Ifn(f), b)).ToList())));
            Def("fnil", 2, 4, a => F("fnil", 1, -1, b =>
            {
                object[] c = (object[])b.Clone();
                for (int i = 0; i < a.Length - 1 && i < c.Length; i++) if (c[i] == null) c[i] = a[i + 1];
                return Call(Ifn(a[0]), c);
            }));
            Def("ex-info", 2, 3, a => new ExceptionInfo((string)a[0], (IPersistentMap)a[1], a.Length == 3 ? (Exception)a[2] : null));
            Def("ex-data", 1, 1, a => a[0] is IExceptionInfo e ? e.getData() : null);
        }

        static void State()
        {
            Def("deref", 1, 1, a => ((IDeref)a[0]).deref());
            Def("atom", 1, -1, a => new Atom(a[0]));
            Def("swap!", 2, -1, a =>
            {
                IAtom at = (IAtom)a[0];
                IFn f = Ifn(a[1]);
                switch (a.Length)
                {
                    case 2: return at.swap(f);
                    case 3: return at.swap(f, a[2]);
                    case 4: return at.swap(f, a[2], a[3]);
                    default: return at.swap(f, a[2], a[3], Rest(a, 4));
                }
            });
            Def("reset!", 2, 2, a => ((IAtom)a[0]).reset(a[1]));
            Def("commute", 2, -1, a => ((Ref)a[0]).commute(Ifn(a[1]), Rest(a, 2)));
            Def("agent", 1, -1, a => new Agent(a[0], null));
            Def("send", 2, -1, a => ((Agent)a[0]).dispatch(Ifn(a[1]), Rest(a, 2)));
            Def("add-watch", 3, 3, a => ((IRef)a[0]).addWatch(a[1], Ifn(a[2])));
            Def("remove-watch", 2, 2, a => ((IRef)a[0]).removeWatch(a[1]));
            Def("alter-meta!", 2, -1, a => ((IReference)a[0]).alterMeta(Ifn(a[1]), Rest(a, 2)));
            Def("alter-var-root", 2, -1, a => ((Var)a[0]).alterRoot(Ifn(a[1]), Rest(a, 2)));

            Keyword k = Keyword.intern(null, "parents"), d = Keyword.intern(null, "descendants"), an = Keyword.intern(null, "ancestors");
            Bind("global-hierarchy", RT.map(k, PersistentArrayMap.EMPTY, d, PersistentArrayMap.EMPTY, an, PersistentArrayMap.EMPTY));

            // defprotocol: each method var gets the fn its builder makes over a fresh cache; a cache miss finds the type's implementation.
            Keyword builders = Keyword.intern(null, "method-builders"), impls = Keyword.intern(null, "impls"), pvar = Keyword.intern(null, "var");
            Def("-reset-methods", 1, 1, a =>
            {
                IPersistentMap protocol = (IPersistentMap)a[0];
                foreach (IMapEntry e in Each(RT.get(protocol, builders)))
                {
                    Var v = (Var)e.key();
                    v.bindRoot(Ifn(e.val()).invoke(new MethodImplCache(protocol, Keyword.intern(null, v.sym.Name))));
                }
                return null;
            });
            Def("-cache-protocol-fn", 4, 4, a =>
            {
                AFunction fn = (AFunction)a[0];
                Type c = Util.classOf(a[1]);
                MethodImplCache cache = fn.__methodImplCache;
                IFn f = ((Type)a[2]).IsInstanceOfType(a[1]) ? Ifn(a[3]) : null;
                // As find-protocol-impl: nil's own entry, else the class chain (Object last), then its interfaces.
                object table = RT.get(cache.protocol, impls);
                if (c == null) f = (IFn)RT.get(RT.get(table, null), cache.methodk);
                for (Type t = c; f == null && t != null && t != typeof(object); t = t.BaseType) f = (IFn)RT.get(RT.get(table, t), cache.methodk);
                if (c != null) foreach (Type i in c.GetInterfaces()) if (f == null) f = (IFn)RT.get(RT.get(table, i), cache.methodk);
                if (f == null && c != null) f = (IFn)RT.get(RT.get(table, typeof(object)), cache.methodk);
                if (f == null)
                    throw new ArgumentException("No implementation of method: " + cache.methodk + " of protocol: " + RT.get(cache.protocol, pvar) + " found for class: " + (c == null ? "nil" : c.FullName));
                if (c != null) fn.__methodImplCache = cache.assoc(c, f);
                return f;
            });
            Def("assert-same-protocol", 2, 2, a => null);
            // (extend atype proto mmap ...): the type's method map goes under the protocol's :impls, then its methods are rebuilt.
            Def("extend", 1, -1, a =>
            {
                for (int i = 1; i + 1 < a.Length; i += 2)
                {
                    Var v = (Var)RT.get(a[i], pvar);
                    IPersistentMap p = (IPersistentMap)v.deref();
                    v.bindRoot(RT.assoc(p, impls, RT.assoc(RT.get(p, impls) ?? PersistentArrayMap.EMPTY, a[0], a[i + 1])));
                    RT.var("clojure.core", "-reset-methods").invoke(v.deref());
                }
                return null;
            });
        }

        static void Loading()
        {
            Def("in-ns", 1, 1, a =>
            {
                Namespace n = Namespace.findOrCreate((Symbol)a[0]);
                if (RT.CurrentNSVar.isThreadBound()) RT.CurrentNSVar.set(n); else RT.CurrentNSVar.bindRoot(n);
                return n;
            });
            Keyword exclude = Keyword.intern(null, "exclude"), only = Keyword.intern(null, "only"), rename = Keyword.intern(null, "rename");
            Def("refer", 1, -1, a =>
            {
                Symbol nsym = (Symbol)a[0];
                Namespace from = Namespace.find(nsym);
                if (from == null) throw new InvalidOperationException("No namespace: " + nsym);
                IPersistentMap opts = PersistentHashMap.create(Rest(a, 1));
                object onlySyms = opts.valAt(only);
                IPersistentSet excluded = PersistentHashSet.create(RT.seq(opts.valAt(exclude)));
                Namespace to = Compiler.CurrentNamespace;
                IEnumerable<object> syms = onlySyms != null ? Each(onlySyms) : Each(from.getMappings()).Where(e => ((IMapEntry)e).val() is Var v && v.ns == from).Select(e => ((IMapEntry)e).key());
                foreach (Symbol s in syms.Cast<Symbol>().Where(s => !excluded.contains(s)))
                    to.refer((Symbol)RT.get(opts.valAt(rename), s, s), from.findInternedVar(s) ?? from.intern(s));
                return null;
            });
            Keyword asKey = Keyword.intern(null, "as"), referKey = Keyword.intern(null, "refer"), all = Keyword.intern(null, "all");
            Def("require", 0, -1, a =>
            {
                foreach (object spec in a)
                {
                    if (spec is Keyword) continue;
                    Symbol lib = spec as Symbol ?? (Symbol)RT.first(spec);
                    // *ns* is read and put back under the load lock, so another thread's load in progress never sees it put back.
                    Namespace cur;
                    lock (RT.LoadLock)
                    {
                        cur = Compiler.CurrentNamespace;
                        try { RT.loadLib(lib); }
                        finally { if (RT.CurrentNSVar.isThreadBound()) RT.CurrentNSVar.set(cur); else RT.CurrentNSVar.bindRoot(cur); }
                    }
                    if (spec is Symbol) continue;
                    IPersistentMap opts = PersistentHashMap.create(RT.next(spec));
                    Namespace n = Namespace.findOrCreate(lib);
                    if (opts.valAt(asKey) is Symbol alias) cur.addAlias(alias, n);
                    object refers = opts.valAt(referKey);
                    if (refers == all) Ifn(RT.var("clojure.core", "refer").getRawRoot()).invoke(lib);
                    else foreach (Symbol s in Each(refers).Cast<Symbol>()) cur.refer(s, n.findInternedVar(s) ?? n.intern(s));
                }
                return null;
            });
            Def("resolve", 1, 1, a =>
            {
                Symbol s = (Symbol)a[0];
                if (s.Namespace == null) return Compiler.CurrentNamespace.getMapping(s);
                Namespace n = Namespace.find(Symbol.intern(null, s.Namespace)) ?? Compiler.CurrentNamespace.lookupAlias(Symbol.intern(null, s.Namespace));
                return n == null ? null : n.findInternedVar(Symbol.intern(null, s.Name));
            });
            Def("intern", 2, 3, a =>
            {
                Namespace n = a[0] as Namespace ?? Namespace.findOrCreate((Symbol)a[0]);
                Symbol s = (Symbol)a[1];
                Var v = n.intern(Symbol.intern(null, s.Name));
                if (a.Length == 3) v.bindRoot(a[2]);
                if (s.meta() != null) v.setMeta(s.meta());
                return v;
            });
        }
    }
}
