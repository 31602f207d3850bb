// The server stand-in's Clojure-side game servers (not the real ones): the game list hands out one host,
// game.gamehub.example, where every op is a POST of one EDN map, `{(:op :with [args]) pull}`, `{:op pull}` or
// `{:op/name :op ...}`; the op's name picks its handler in Ops, which the areas fill in their Register.
using System.Collections.Concurrent;
using System.Threading.Tasks;
using clojure.lang;
using Nornerio.ClojureTool;

namespace Server
{
    public static class GameServers
    {
        public const string Host = "game.gamehub.example";

        /// <summary>An op's handler: the call, and the op's argument (the first of `:with`, or the `:op/name` map).</summary>
        public delegate Task Op(Call call, object args);

        public static readonly ConcurrentDictionary<string, Op> Ops = new ConcurrentDictionary<string, Op>();

        public static void Register(StandIn server)
        {
            Clj.Boot(Clj.Mode._JIT);
            server.Map(Host, "POST", "/", Dispatch);
        }

        static Task Dispatch(Call call)
        {
            var (name, args) = OpOf(Clj.Read(call.Text));
            if (name == null || !Ops.TryGetValue(name, out var op))
                return call.Edn(404, "{:reason :unknown-op :op " + (name == null ? "nil" : ":" + name) + "}");
            return op(call, args);
        }

        /// <summary>The op's name and argument in a body map.</summary>
        public static (string name, object args) OpOf(object body)
        {
            if (body is not IPersistentMap map) return (null, null);
            if (map.valAt(Clj.Keyword("op", "name")) is Keyword opName) return (opName.Name, map);
            if (map.count() != 1) return (null, null);
            object key = ((IMapEntry)RT.first(map)).key();
            if (key is Keyword k) return (k.Name, null);
            if (key is ISeq form && RT.first(form) is Keyword op)
            {
                for (ISeq s = RT.next(form); s != null && RT.next(s) != null; s = RT.next(RT.next(s)))
                    if (Clj.Equiv(RT.first(s), Clj.Keyword("with"))) return (op.Name, RT.first(RT.second(s)));
                return (op.Name, null);
            }
            return (null, null);
        }
    }
}
