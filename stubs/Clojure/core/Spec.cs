// Stands in for clojure.spec.alpha as the parts call it: the registry (def-impl, get-spec), the spec objects that s/def, s/fdef,
// s/and, s/nilable, s/coll-of, s/cat and s/? build, and valid?/conform/explain-data/explain-str running their predicates.
using System;
using System.Collections.Generic;
using System.Linq;
using clojure.lang;

namespace clojure.core
{
    static partial class Lib
    {
        static void Spec()
        {
            Def("def-impl", 3, 3, a =>
            {
                lock (SpecObj.Registry)
                {
                    if (a[2] == null) SpecObj.Registry.Remove(a[0]);
                    else SpecObj.Registry[a[0]] = a[2] is SpecObj || a[2] is Keyword ? a[2] : new PredSpec(a[1], Ifn(a[2]));
                }
                return a[0];
            });
            Def("get-spec", 1, 1, a => { lock (SpecObj.Registry) return SpecObj.Registry.TryGetValue(a[0], out object s) ? s : null; });
            Def("spec-impl", 3, 4, a => a[1] is SpecObj || a[1] is Keyword ? SpecObj.WithGen(a[1], a[2]) : new PredSpec(a[0], Ifn(a[1])) { Gen = (IFn)a[2] });
            Def("and-spec-impl", 3, 3, a => new AndSpec(a[0], ToList(a[1])) { Gen = (IFn)a[2] });
            Def("nilable-impl", 3, 3, a => new NilableSpec(a[0], a[1]) { Gen = (IFn)a[2] });
            Def("every-impl", 3, 4, a => new EverySpec(a[0], a[1], (IPersistentMap)a[2]) { Gen = a.Length == 4 ? (IFn)a[3] : null });
            Def("cat-impl", 3, 3, a => new RegexSpec(RT.list(Symbol.intern("clojure.spec.alpha", "cat")), ToList(a[0]), ToList(a[1])));
            Def("maybe-impl", 2, 2, a => new RegexSpec(a[1], null, new List<object> { a[0] }));
            Def("fspec-impl", 7, 7, a => new FSpec(RT.list(Symbol.intern("clojure.spec.alpha", "fspec"), Keyword.intern(null, "args"), a[1], Keyword.intern(null, "ret"), a[3])) { Gen = (IFn)a[6] });
            Def("map-spec-impl", 1, 1, a => new MapSpec((IPersistentMap)a[0]));
            Def("with-gen", 2, 2, a => SpecObj.WithGen(a[0], a[1]));
            Def("conform", 2, 2, a => SpecObj.Conform(a[0], a[1]));
            Def("valid?", 2, 3, a => B(SpecObj.Conform(a[0], a[1]) != SpecObj.Invalid));
            Def("explain-data", 2, 2, a => SpecObj.ExplainData(a[0], a[1]));
            Def("explain-str", 2, 2, a =>
            {
                object data = SpecObj.ExplainData(a[0], a[1]);
                if (data == null) return "Success!\n";
                return string.Concat(Each(RT.get(data, SpecObj.Problems)).Select(p =>
                {
                    object inPath = RT.get(p, Keyword.intern(null, "in")), path = RT.get(p, Keyword.intern(null, "path")), via = RT.get(p, Keyword.intern(null, "via"));
                    return PrStr(RT.get(p, Keyword.intern(null, "val"))) + " - failed: " + PrStr(RT.get(p, Keyword.intern(null, "pred")))
                        + (RT.count(inPath) > 0 ? " in: " + PrStr(inPath) : "") + (RT.count(path) > 0 ? " at: " + PrStr(path) : "")
                        + (RT.count(via) > 0 ? " spec: " + PrStr(RT.nth(via, RT.count(via) - 1)) : "") + "\n";
                }));
            });
            // Only long and int values count as integers here, while the clojure.core/int? check
            // behind clojure.spec's int-in-range? also accepts short and byte values.
            Def("int-in-range?", 3, 3, a => B((a[2] is long || a[2] is int) && Numbers.lte(a[0], a[2]) && Numbers.lt(a[2], a[1])));
        }
    }

    /// <summary>A spec: conforms a value (Invalid when it fails) and explains the failures as problem maps.</summary>
    abstract class SpecObj
    {
        internal static readonly Dictionary<object, object> Registry = new Dictionary<object, object>(EquivComparer.Instance);
        internal static readonly Keyword Invalid = Keyword.intern("clojure.spec.alpha", "invalid");
        internal static readonly Keyword Problems = Keyword.intern("clojure.spec.alpha", "problems");
        public readonly object Form;
        public IFn Gen;

        protected SpecObj(object form) { Form = form; }
        public abstract object Conform(object x);

        /// <summary>The problems of x: {:path :pred :val :via :in}.</summary>
        public virtual IEnumerable<IPersistentMap> Explain(object x, IPersistentVector path, IPersistentVector via, IPersistentVector inPath)
        {
            if (Conform(x) == Invalid) yield return Problem(Form, x, path, via, inPath);
        }

        public override string ToString() { return Lib.PrStr(Form); }

        internal static IPersistentMap Problem(object pred, object x, IPersistentVector path, IPersistentVector via, IPersistentVector inPath)
        {
            return (IPersistentMap)RT.map(Keyword.intern(null, "path"), path, Keyword.intern(null, "pred"), pred, Keyword.intern(null, "val"), x,
                Keyword.intern(null, "via"), via, Keyword.intern(null, "in"), inPath);
        }

        /// <summary>A keyword or symbol names a registered spec (or another name); anything else is itself.</summary>
        internal static object Resolve(object spec)
        {
            object s = spec;
            while (s is Keyword || s is Symbol)
                lock (Registry)
                    if (!Registry.TryGetValue(s, out s)) throw new InvalidOperationException("Unable to resolve spec: " + spec);
            return s;
        }

        internal static object Conform(object spec, object x)
        {
            object s = Resolve(spec);
            return s is SpecObj so ? so.Conform(x) : Lib.T(((IFn)s).invoke(x)) ? x : Invalid;
        }

        /// <summary>The problems of x against spec; a plain predicate's problem names it by form.</summary>
        internal static IEnumerable<IPersistentMap> Explain(object spec, object form, object x, IPersistentVector path, IPersistentVector via, IPersistentVector inPath)
        {
            if (spec is Keyword) via = via.cons(spec);
            object s = Resolve(spec);
            if (s is SpecObj so) return so.Explain(x, path, via, inPath);
            return Conform(s, x) == Invalid ? new[] { Problem(spec is Keyword ? spec : form, x, path, via, inPath) } : new IPersistentMap[0];
        }

        internal static object ExplainData(object spec, object x)
        {
            List<IPersistentMap> ps = Explain(spec, spec, x, PersistentVector.EMPTY, PersistentVector.EMPTY, PersistentVector.EMPTY).ToList();
            if (ps.Count == 0) return null;
            return RT.map(Problems, Lib.Vec(ps.Cast<object>().ToList()), Keyword.intern("clojure.spec.alpha", "spec"), spec, Keyword.intern("clojure.spec.alpha", "value"), x);
        }

        internal static object WithGen(object spec, object gen)
        {
            if (gen == null) return spec;
            SpecObj s = spec is SpecObj so ? (SpecObj)so.MemberwiseClone() : new RefSpec(spec);
            s.Gen = (IFn)gen;
            return s;
        }
    }

    sealed class PredSpec : SpecObj
    {
        readonly IFn pred;
        public PredSpec(object form, IFn pred) : base(form) { this.pred = pred; }
        public override object Conform(object x) { return Lib.T(pred.invoke(x)) ? x : Invalid; }
    }

    sealed class AndSpec : SpecObj
    {
        readonly List<object> forms, preds;
        public AndSpec(object forms, List<object> preds) : base(RT.cons(Symbol.intern("clojure.spec.alpha", "and"), forms)) { this.forms = Lib.ToList(forms); this.preds = preds; }
        public override object Conform(object x)
        {
            foreach (object p in preds) if ((x = Conform(p, x)) == Invalid) return Invalid;
            return x;
        }
        public override IEnumerable<IPersistentMap> Explain(object x, IPersistentVector path, IPersistentVector via, IPersistentVector inPath)
        {
            for (int i = 0; i < preds.Count; i++)
            {
                object c = Conform(preds[i], x);
                if (c == Invalid) return Explain(preds[i], forms[i], x, path, via, inPath);
                x = c;
            }
            return new IPersistentMap[0];
        }
    }

    sealed class NilableSpec : SpecObj
    {
        readonly object pred;
        public NilableSpec(object form, object pred) : base(RT.list(Symbol.intern("clojure.spec.alpha", "nilable"), form)) { this.pred = pred; }
        public override object Conform(object x) { return x == null ? null : Conform(pred, x); }
        public override IEnumerable<IPersistentMap> Explain(object x, IPersistentVector path, IPersistentVector via, IPersistentVector inPath)
        {
            return x == null ? new IPersistentMap[0] : Explain(pred, RT.second(Form), x, path, via, inPath);
        }
    }

    /// <summary>s/coll-of: the collection predicate, the count limits, then every element.</summary>
    sealed class EverySpec : SpecObj
    {
        readonly object pred;
        readonly IPersistentMap opts;
        public EverySpec(object form, object pred, IPersistentMap opts) : base(form) { this.pred = pred; this.opts = opts; }

        object Opt(string name) { return opts.valAt(Keyword.intern(name.StartsWith(":") ? null : "clojure.spec.alpha", name.TrimStart(':'))); }

        bool ShapeOk(object x)
        {
            if (!(Opt("cpred") is IFn cp ? Lib.T(cp.invoke(x)) : x is IPersistentCollection)) return false;
            int n = RT.count(x);
            object c = Opt(":count"), min = Opt(":min-count"), max = Opt(":max-count");
            if (c != null && n != Lib.Int(c) || min != null && n < Lib.Int(min) || max != null && n > Lib.Int(max)) return false;
            return !Lib.T(Opt(":distinct")) || Lib.Each(x).Distinct(EquivComparer.Instance).Count() == n;
        }

        public override object Conform(object x)
        {
            // Every element is checked and x comes back unchanged, ignoring the ::conform-all
            // option, while clojure.spec's coll-of returns a collection of the conformed elements.
            return ShapeOk(x) && Lib.Each(x).All(e => Conform(pred, e) != Invalid) ? x : Invalid;
        }

        public override IEnumerable<IPersistentMap> Explain(object x, IPersistentVector path, IPersistentVector via, IPersistentVector inPath)
        {
            if (!ShapeOk(x)) return new[] { Problem(Form, x, path, via, inPath) };
            // One problem is yielded for every failing element, with no cap, while clojure.spec
            // stops collecting element problems after *coll-error-limit*, which is 20 by default.
            return Lib.Each(x).SelectMany((e, i) => Explain(pred, Form, e, path, via, inPath.cons((long)i)));
        }
    }

    /// <summary>s/cat (keys and parts) and s/? (one part, no keys) over a sequential value; a regex part inside is spliced in.</summary>
    sealed class RegexSpec : SpecObj
    {
        readonly List<object> keys, parts;
        public RegexSpec(object form, List<object> keys, List<object> parts) : base(form) { this.keys = keys; this.parts = parts; }

        /// <summary>Each way to match from pos: the conformed value and where it ends.</summary>
        IEnumerable<KeyValuePair<object, int>> Match(List<object> xs, int pos)
        {
            if (keys == null)
            {
                foreach (KeyValuePair<object, int> m in MatchPart(parts[0], xs, pos)) yield return m;
                yield return new KeyValuePair<object, int>(null, pos);
                yield break;
            }
            foreach (KeyValuePair<object, int> m in MatchFrom(0, xs, pos, PersistentArrayMap.EMPTY)) yield return m;
        }

        IEnumerable<KeyValuePair<object, int>> MatchFrom(int k, List<object> xs, int pos, IPersistentMap acc)
        {
            if (k == parts.Count) { yield return new KeyValuePair<object, int>(acc, pos); yield break; }
            foreach (KeyValuePair<object, int> m in MatchPart(parts[k], xs, pos))
                foreach (KeyValuePair<object, int> r in MatchFrom(k + 1, xs, m.Value, m.Key == null && m.Value == pos ? acc : acc.assoc(keys[k], m.Key)))
                    yield return r;
        }

        static IEnumerable<KeyValuePair<object, int>> MatchPart(object part, List<object> xs, int pos)
        {
            if (Resolve(part) is RegexSpec re)
            {
                foreach (KeyValuePair<object, int> m in re.Match(xs, pos)) yield return m;
                yield break;
            }
            object c;
            if (pos < xs.Count && (c = Conform(part, xs[pos])) != Invalid) yield return new KeyValuePair<object, int>(c, pos + 1);
        }

        /// <summary>
        /// RegexSpec has no Explain of its own, so a failed match gives a single problem naming the
        /// whole form at the current path. clojure.spec instead reports the failing part, with its
        /// key in :path and a :reason such as "Insufficient input" or "Extra input".
        /// </summary>
        public override object Conform(object x)
        {
            if (x != null && !(x is Sequential) && !(x is System.Collections.IList)) return Invalid;
            List<object> xs = Lib.ToList(x);
            foreach (KeyValuePair<object, int> m in Match(xs, 0)) if (m.Value == xs.Count) return m.Key;
            return Invalid;
        }
    }

    /// <summary>s/keys: the keys predicate, then each required key's value against the spec it is named by (:req-keys paired with :req-specs).</summary>
    sealed class MapSpec : SpecObj
    {
        readonly IPersistentMap opts;
        public MapSpec(IPersistentMap opts) : base(RT.list(Symbol.intern("clojure.spec.alpha", "keys"), Keyword.intern(null, "req-un"), opts.valAt(Keyword.intern(null, "req-un")))) { this.opts = opts; }
        /// <summary>
        /// Only the required keys' values are checked, and x is returned as is. clojure.spec's
        /// s/keys conforms every key present whose spec is registered and returns the map with
        /// those values conformed.
        /// </summary>
        public override object Conform(object x)
        {
            if (!Lib.T(((IFn)opts.valAt(Keyword.intern(null, "keys-pred"))).invoke(x))) return Invalid;
            List<object> ks = Lib.ToList(opts.valAt(Keyword.intern(null, "req-keys"))), specs = Lib.ToList(opts.valAt(Keyword.intern(null, "req-specs")));
            for (int i = 0; i < ks.Count; i++)
            {
                bool registered;
                lock (Registry) registered = Registry.ContainsKey(specs[i]);
                if (registered && Conform(specs[i], RT.get(x, ks[i])) == Invalid) return Invalid;
            }
            return x;
        }
    }

    /// <summary>A registered name with a generator of its own; the name is looked up when conforming.</summary>
    sealed class RefSpec : SpecObj
    {
        public RefSpec(object name) : base(name) { }
        public override object Conform(object x) { return Conform(Form, x); }
        public override IEnumerable<IPersistentMap> Explain(object x, IPersistentVector path, IPersistentVector via, IPersistentVector inPath) { return Explain(Form, Form, x, path, via, inPath); }
    }

    /// <summary>s/fspec: a fn value conforms; its args, ret and fn specs are kept for the registry only.</summary>
    sealed class FSpec : SpecObj
    {
        public FSpec(object form) : base(form) { }
        /// <summary>
        /// Any IFn conforms here. clojure.spec's fspec instead calls the function on generated
        /// arguments (*fspec-iterations* times) and checks the :args, :ret and :fn specs before
        /// accepting it.
        /// </summary>
        public override object Conform(object x) { return x is IFn ? x : Invalid; }
    }
}
