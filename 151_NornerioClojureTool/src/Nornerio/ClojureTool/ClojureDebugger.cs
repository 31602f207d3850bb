using System;
using System.IO;
using System.Text;
using clojure.lang;

namespace Nornerio.ClojureTool
{
    /// <summary>
    /// Sends Clojure's *out* and *err* to a log, one call per printed line.
    /// </summary>
    public static class ClojureDebugger
    {
        /// <summary>
        /// Sets the root of *out*, for the whole app.
        /// </summary>
        public static void BindOut(Action<object> log) => RT.var("clojure.core", "*out*").bindRoot(ToTextWriterForClj(log));

        public static void BindError(Action<object> log) => RT.var("clojure.core", "*err*").bindRoot(ToTextWriterForClj(log));

        /// <summary>
        /// Binds *out* to the writer on this thread until the result is disposed.
        /// </summary>
        public static IDisposable BindOut(TextWriter writer)
        {
            Var.pushThreadBindings(RT.map(RT.var("clojure.core", "*out*"), writer));
            return new Popper();
        }

        public static TextWriter ToTextWriterForClj(Action<object> log) => new LineWriter(log);

        private sealed class Popper : IDisposable
        {
            public void Dispose() => Var.popThreadBindings();
        }

        private sealed class LineWriter : TextWriter
        {
            private readonly Action<object> _log;
            private readonly StringBuilder _line = new StringBuilder();

            public LineWriter(Action<object> log) => _log = log;

            public override Encoding Encoding => Encoding.UTF8;

            public override void Write(char value)
            {
                if (value == '\n') Flush();
                else _line.Append(value);
            }

            public override void Flush()
            {
                if (_line.Length == 0) return;
                _log(_line.ToString());
                _line.Clear();
            }
        }
    }
}
