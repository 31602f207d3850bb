using System;
using System.Collections.Generic;
using System.Linq;
using Nornerio.CoreData.Pattern.Extends;
using Zalnotia;

namespace GameBase.Http
{
    /// <summary>
    /// EDN bodies of the pull requests posted through RootTokenComm: the operation keyword, the
    /// pull pattern of the wanted reply, and the operation's parameters as a map (a batch carries
    /// one parameter map per entry). The new protocol puts the operation name into the parameter
    /// map as :op/name.
    /// </summary>
    public static class Payload
    {
        public static string Create(string op, Edn pull, params Pair[] pairs)
        {
            return Create(op, pull, (IEnumerable<Pair>)pairs);
        }

        public static string Create(string op, Edn pull, IEnumerable<Pair> pairs)
        {
            return Edn.MapOf(
                Tuple.Create(Edn.Kw(null, "op"), EdnHelper.ParseKw(op)),
                Tuple.Create(Edn.Kw(null, "pull"), pull),
                Tuple.Create(Edn.Kw(null, "params"), ToMap(pairs))).ToString();
        }

        public static string CreateBatch(string op, Edn pull, Pair[][] entries)
        {
            return Edn.MapOf(
                Tuple.Create(Edn.Kw(null, "op"), EdnHelper.ParseKw(op)),
                Tuple.Create(Edn.Kw(null, "pull"), pull),
                Tuple.Create(Edn.Kw(null, "batch"), Edn.VecOf(entries.Select(ToMap).ToArray()))).ToString();
        }

        public static string CreateWithNewProtocol(string op, Edn pull, IEnumerable<Pair> pairs)
        {
            var opName = new Pair(Edn.Kw("op", "name"), EdnHelper.ParseKw(op));
            return Edn.MapOf(
                Tuple.Create(Edn.Kw(null, "params"), ToMap(new[] { opName }.Concat(pairs))),
                Tuple.Create(Edn.Kw(null, "pull"), pull)).ToString();
        }

        private static Edn ToMap(IEnumerable<Pair> pairs)
        {
            return Edn.MapOf(pairs.Cast<Tuple<Edn, Edn>>().ToArray());
        }
    }
}
