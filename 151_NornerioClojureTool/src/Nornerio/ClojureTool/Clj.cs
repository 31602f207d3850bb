using System;
using System.IO;
using System.Reflection;
using clojure.lang;

namespace Nornerio.ClojureTool
{
    /// <summary>
    /// The C# side's door into the Clojure runtime: boot, require, vars, keywords and the
    /// collections the scripted core takes as arguments.
    /// </summary>
    public static class Clj
    {
        public enum Mode
        {
            Editor,
            IL2CPP,
            _JIT
        }

        private static bool _booted;

        /// <summary>
        /// Registers every compiled namespace with the runtime's loader (namespace -> part assembly
        /// and its bootstrap class, from libs.tsv), so that require can load it. Runs once.
        /// </summary>
        public static void Boot(Mode mode)
        {
            lock (BootLock)
            {
                if (_booted) return;
                using var stream = typeof(Clj).Assembly.GetManifestResourceStream("Nornerio.ClojureTool.libs.tsv");
                using var reader = new StreamReader(stream);
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    var cols = line.Split('\t');
                    if (cols.Length == 3) RT.registerLib(cols[0], cols[1], cols[2]);
                }
                _booted = true;
            }
        }

        private static readonly object BootLock = new object();

        /// <summary>
        /// (require 'ns) through clojure.core/require; a namespace nobody registered fails there. The
        /// failure is rethrown with the namespace asked for, the cause inside.
        /// </summary>
        public static void Require(string ns)
        {
            try
            {
                RT.var("clojure.core", "require").invoke(Symbol.intern(null, ns));
            }
            catch (Exception e)
            {
                while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
                throw new InvalidOperationException($"(require '{ns}) failed: {e.Message}", e);
            }
        }

        public static Var Var(string ns, string name) => RT.var(ns, name);

        public static Keyword Keyword(string name) => clojure.lang.Keyword.intern(null, name);

        public static Keyword Keyword(string ns, string name) => clojure.lang.Keyword.intern(ns, name);

        /// <summary>
        /// ":ns/name" (or ":name") as a keyword; the leading colon is optional.
        /// </summary>
        public static Keyword AsKeyword(this string s)
        {
            var name = s.TrimStart(':');
            var slash = name.IndexOf('/');
            return slash > 0 ? Keyword(name.Substring(0, slash), name.Substring(slash + 1)) : Keyword(name);
        }

        public static IFn Fn(FFunc<object> f) => new Fn0(f);
        public static IFn Fn(FFunc<object, object> f) => new Fn1(f);
        public static IFn Fn(FFunc<object, object, object> f) => new Fn2(f);
        public static IFn Fn(FFunc<object, object, object, object> f) => new Fn3(f);
        public static IFn Fn(FFunc<object, object, object, object, object> f) => new Fn4(f);

        /// <summary>
        /// Keys and values in turn; a repeated key throws, as in RT.map.
        /// </summary>
        public static IPersistentMap Map(params object[] keyvals) => RT.map(keyvals);

        public static IPersistentVector Vector(params object[] items) => RT.vector(items);

        public static IPersistentVector Vector(this string[] items) => RT.vector(items);

        /// <summary>
        /// Reads one EDN value (clojure.edn/read-string).
        /// </summary>
        public static object Read(string edn) => RT.var("clojure.edn", "read-string").invoke(edn);

        public static bool Equiv(object a, object b) => Util.equiv(a, b);

        public static string PrnStr(object o) => (string)RT.var("clojure.core", "pr-str").invoke(o);

        public static ISeq Seq(object coll) => RT.seq(coll);

        public static ISeq ListStar(object a, object b, object c, ISeq more)
            => (ISeq)RT.var("clojure.core", "list*").invoke(a, b, c, more);

        private sealed class Fn0 : AFunction
        {
            private readonly FFunc<object> _f;
            public Fn0(FFunc<object> f) => _f = f;
            public override object invoke() => _f();
        }

        private sealed class Fn1 : AFunction
        {
            private readonly FFunc<object, object> _f;
            public Fn1(FFunc<object, object> f) => _f = f;
            public override object invoke(object a) => _f(a);
        }

        private sealed class Fn2 : AFunction
        {
            private readonly FFunc<object, object, object> _f;
            public Fn2(FFunc<object, object, object> f) => _f = f;
            public override object invoke(object a, object b) => _f(a, b);
        }

        private sealed class Fn3 : AFunction
        {
            private readonly FFunc<object, object, object, object> _f;
            public Fn3(FFunc<object, object, object, object> f) => _f = f;
            public override object invoke(object a, object b, object c) => _f(a, b, c);
        }

        private sealed class Fn4 : AFunction
        {
            private readonly FFunc<object, object, object, object, object> _f;
            public Fn4(FFunc<object, object, object, object, object> f) => _f = f;
            public override object invoke(object a, object b, object c, object d) => _f(a, b, c, d);
        }
    }
}
