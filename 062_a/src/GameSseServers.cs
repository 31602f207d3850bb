using System;
using clojure.lang;

/// <summary>
/// (fn [k t] (db-kv k user t)): a user's kept state, read through db-kv.
/// </summary>
[Serializable]
    public class UserStateLookup : AFunction {
        internal object DbKv;
        internal object User;
        public override object invoke(object k, object t) {
                return ((IFn)DbKv).invoke(k, User, t);
            }
        public override bool HasArity(int _as) {
            return _as == 2;
        }
        }

/// <summary>
/// (fnk [db-kv] ..): the game servers the db keeps under [:data-sync-source :game-server-source :servers].
/// </summary>
[Serializable]
    public class GameSseServers : AFunction {
        internal static Keyword DbKv = Keyword.intern(null, @"db-kv");
        public override object invoke(object m, object k) {
                return ((IFn)RT.get(m, DbKv)).invoke(Keyword.intern(null, @"data-sync-source"), Keyword.intern(null, @"game-server-source"), Keyword.intern(null, @"servers"));
            }
        public override bool HasArity(int _as) {
            return _as == 2;
        }
        }

/// <summary>
/// The dependencies of GameSseServers: [db-kv].
/// </summary>
[Serializable]
    public class GameSseServersDeps : AFunction {
        internal static Keyword DbKv = Keyword.intern(null, @"db-kv");
        public override object invoke(object m) {
                return RT.vector(RT.get(m, DbKv));
            }
        public override bool HasArity(int _as) {
            return _as == 1;
        }
        }

/// <summary>
/// The :get-server of the game event stream: the first game server.
/// </summary>
[Serializable]
    public class FirstGameSseServer : AFunction {
        internal static Var First = RT.var(@"clojure.core", @"first");
        public override object invoke(object servers, object effect) {
                return ((IFn)First.getRawRoot()).invoke(servers);
            }
        public override bool HasArity(int _as) {
            return _as == 2;
        }
        }
