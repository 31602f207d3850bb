// The server stand-in's prop service (not the real one): prop.service.example/newprop/..., where each op is a POST of one
// EDN pull map named by its :op/name (a batch holds several under :batch/ops) and answered in EDN. It sells the few seeds
// it holds but mints no prop: buying, preparing a buy, generating and the third-party data are refused. A user's props are
// those a test gave with Give, the free seeds' (price 0, the avatar creation's genders) a buy takes, which are no
// purchase, and the day's task props (of a task seed, not for sale), which are the tasks' own bookkeeping; use, recycle,
// transfer and accept act on those (a used gender seed is the user's avatar gender), and user-update-property keeps the
// addresses and game items a user sent.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using clojure.lang;
using Nornerio.ClojureTool;

namespace Server
{
    public static class Props
    {
        public const string Host = "prop.service.example";

        /// <summary>The seeds for sale: the store lists them; nothing here turns one into a prop.</summary>
        public static readonly IPersistentVector Seeds = (IPersistentVector)Clj.Read(@"[
            {:seed/id ""seed-clover"" :prop/name ""Clover"" :prop/description ""A four-leaf clover for the table."" :seed/price 60 :seed/price-type :price.type/wuxing :seed/sale? true :prop/types [{:type/name ""charm"" :type/level 1}]}
            {:seed/id ""seed-lantern"" :prop/name ""Lantern"" :prop/description ""Lights the player's seat."" :seed/price 120 :seed/price-type :price.type/wuxing :seed/sale? true :prop/types [{:type/name ""charm"" :type/level 1}]}
            {:seed/id ""seed-scroll"" :prop/name ""Scroll"" :prop/description ""A blank scroll for a letter."" :seed/price 6 :seed/price-type :price.type/money :seed/sale? true :prop/types [{:type/name ""paper"" :type/level 1}]}
            {:seed/id ""seed-wuxing-pack"" :prop/name ""Wuxing pack"" :prop/description ""Wuxing for the purse, as Home's recharge sells it."" :seed/price 6 :seed/price-type :price.type/money :seed/sale? true :prop/rewards [{:reward/type :reward.type/wuxing :wuxing/amount 60}]}]");

        /// <summary>The free seeds, not for sale: the avatar creation's two genders (the operation config names them).</summary>
        public static readonly IPersistentVector FreeSeeds = (IPersistentVector)Clj.Read(@"[
            {:seed/id ""seed-avatar-male"" :prop/name ""Male avatar"" :prop/description ""The avatar you play as."" :seed/price 0 :seed/price-type :price.type/wuxing :seed/sale? false :user/avatar-gender :user.avatar-gender/male}
            {:seed/id ""seed-avatar-female"" :prop/name ""Female avatar"" :prop/description ""The avatar you play as."" :seed/price 0 :seed/price-type :price.type/wuxing :seed/sale? false :user/avatar-gender :user.avatar-gender/female}]");

        /// <summary>The task seeds, not for sale: each of the day's tasks (Events) is the user's prop of one, the task's own bookkeeping.</summary>
        public static readonly IPersistentVector TaskSeeds = (IPersistentVector)Clj.Read(@"[
            {:seed/id ""seed-daily-sign"" :prop/name ""Sign in today"" :prop/description ""Log in once today."" :seed/sale? false}
            {:seed/id ""seed-daily-rounds"" :prop/name ""Play three rounds today"" :prop/description ""Play three rounds today."" :seed/sale? false}]");

        /// <summary>Every prop the stand-in holds, by id.</summary>
        static readonly ConcurrentDictionary<Guid, IPersistentMap> held = new();
        /// <summary>Each user's task props, by user, task seed and the time the task ends.</summary>
        static readonly Dictionary<string, Guid> tasks = new(StringComparer.OrdinalIgnoreCase);
        /// <summary>Each user's data kept by user-update-property.</summary>
        static readonly ConcurrentDictionary<string, IPersistentMap> users = new(StringComparer.OrdinalIgnoreCase);

        sealed class Refused : Exception
        {
            public readonly int Status;
            public readonly string Reason;
            public Refused(int status, string reason, string message) : base(message) { Status = status; Reason = reason; }
        }

        static Keyword K(string ns, string name) => Clj.Keyword(ns, name);

        /// <summary>Gives the user a prop of the seed: only a test's own call does this, the take of a free seed, or a task's own prop.</summary>
        public static Guid Give(string user, string seedId)
        {
            var seed = SeedOf(seedId) ?? throw new ArgumentException("no such seed: " + seedId);
            var id = Guid.NewGuid();
            held[id] = Clj.Map(K("prop", "id"), id, K("prop", "name"), RT.get(seed, K("prop", "name")),
                K("prop", "description"), RT.get(seed, K("prop", "description")), K("prop", "types"), RT.get(seed, K("prop", "types")),
                K("prop", "seed"), Clj.Map(K("seed", "id"), seedId), K("prop", "owner"), Clj.Map(K("user", "name"), user.ToLowerInvariant()),
                K("prop", "status"), K("prop.status", "ok"), K("prop", "valid-from"), Now);
            return id;
        }

        /// <summary>The user's prop of the task seed for the task that ends at <paramref name="validTo"/>, made when first asked for.</summary>
        public static Guid TaskProp(string user, string seedId, long validTo)
        {
            var key = user + " " + seedId + " " + validTo;
            lock (tasks)
            {
                if (tasks.TryGetValue(key, out var id)) return id;
                id = Give(user, seedId);
                held[id] = held[id].assoc(K("prop", "valid-to"), validTo);
                return tasks[key] = id;
            }
        }

        /// <summary>The prop as the stand-in holds it, or null.</summary>
        public static IPersistentMap Held(Guid id) => held.TryGetValue(id, out var p) ? p : null;

        static IEnumerable<object> Each(object coll) => RT.seq(coll) is System.Collections.IEnumerable e ? e.Cast<object>() : Array.Empty<object>();

        static long Now => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();

        static IPersistentMap SeedOf(object id) => Each(Seeds).Concat(Each(FreeSeeds)).Concat(Each(TaskSeeds)).Cast<IPersistentMap>().FirstOrDefault(s => Clj.Equiv(RT.get(s, K("seed", "id")), id));

        static string OwnerOf(IPersistentMap prop) => RT.get(RT.get(prop, K("prop", "owner")), K("user", "name")) as string;

        public static void Register(StandIn server)
        {
            server.Map(Host, "POST", "/newprop*", async call =>
            {
                if (call.User == null)
                {
                    await call.Json(401, "{\"reason\":\"not-allow\",\"error-msg\":\"no valid token\"}");
                    return;
                }
                try
                {
                    await call.Edn(200, Clj.PrnStr(Answer(call.Server, call.User, Clj.Read(call.Text))));
                }
                catch (Refused r)
                {
                    await call.Json(r.Status, "{\"reason\":\"" + r.Reason + "\",\"error-msg\":\"" + r.Message + "\",\"error-tip\":\"" + r.Message + "\"}");
                }
            });
        }

        static object Answer(StandIn server, string user, object op)
        {
            var name = RT.get(op, K("op", "name")) as Keyword;
            var propId = RT.get(op, K("prop", "id"));
            switch (name?.Namespace + "/" + name?.Name)
            {
                case "op/batch":
                    return RT.vector(Each(RT.get(op, K("batch", "ops"))).Select(o => Answer(server, user, o)).ToArray());
                case "system/info":
                    return Clj.Map(K("system", "now"), Now);
                case "prop/useable":
                    var owner = RT.get(op, K("user", "name")) as string ?? user;
                    return RT.vector(held.Values.Where(p => string.Equals(OwnerOf(p), owner, StringComparison.OrdinalIgnoreCase)
                        && Clj.Equiv(RT.get(p, K("prop", "status")), K("prop.status", "ok"))).ToArray());
                case "seed/for-sale":
                    return Seeds;
                case "data/entity-by-id":
                    var entity = RT.get(op, K("entity", "id"));
                    var found = Clj.Equiv(RT.nth(entity, 0), K("seed", "id")) ? SeedOf(RT.nth(entity, 1))
                        : RT.nth(entity, 1) is Guid g ? Held(g) : null;
                    return found ?? throw new Refused(404, "not-found", "no such entity");
                case "prop/use":
                    var used = Act(user, propId, K("prop.status", "ok"), p => p.assoc(K("prop", "status"), K("prop.status", "used")));
                    if (RT.get(SeedOf(RT.get(RT.get(used, K("prop", "seed")), K("seed", "id"))), K("user", "avatar-gender")) is not Keyword gender) return used;
                    server.Store.Find(user).AvatarGender = gender.Namespace + "/" + gender.Name;
                    return used.assoc(K("prop", "owner"), Clj.Map(K("user", "name"), user, K("user", "avatar-gender"), gender));
                case "prop/recycle":
                    return Act(user, propId, null, p => p.assoc(K("prop", "status"), K("prop.status", "used")).assoc(K("prop", "recycle"), Clj.Map(K("recycle", "enable?"), false)));
                case "prop/transfer":
                    return Act(user, propId, K("prop.status", "ok"), p => p.assoc(K("prop", "status"), K("prop.status", "transferring")).assoc(K("prop", "transferring"), true));
                case "prop/accept-transfer":
                    if (propId is not Guid a || Held(a) is not { } offered || !Clj.Equiv(RT.get(offered, K("prop", "status")), K("prop.status", "transferring")))
                        throw new Refused(400, "not-transferable", "the prop is not being given");
                    return held[a] = offered.assoc(K("prop", "status"), K("prop.status", "ok")).assoc(K("prop", "transferring"), false)
                        .assoc(K("prop", "former-owners"), RT.conj(RT.get(offered, K("prop", "former-owners")) as IPersistentCollection ?? PersistentVector.EMPTY, OwnerOf(offered)))
                        .assoc(K("prop", "owner"), Clj.Map(K("user", "name"), user));
                case "user/update-property":
                    return UpdateUser(user, op);
                case "prop/buy":
                    // A free seed is taken, not bought.
                    if (RT.get(op, K("trade", "id")) == null && SeedOf(RT.get(op, K("seed", "id"))) is { } free && Clj.Equiv(RT.get(free, K("seed", "price")), 0L))
                        return Held(Give(user, (string)RT.get(free, K("seed", "id"))));
                    // A buy with a trade waits on a payment that is never made; one without is paid from a balance nobody has here.
                    throw RT.get(op, K("trade", "id")) != null ? new Refused(402, "trade-unpaid", "no payment was made")
                        : new Refused(402, "balance-not-enough", "no balance to pay with");
                case "prop/prepare-buy":
                    throw new Refused(402, "not-support-money", "no pay channel here");
                default:
                    // prop/generate mints props and data/third hands out paid links: neither is served here.
                    throw new Refused(403, "not-allow", "not served: " + name);
            }
        }

        /// <summary>Changes a prop the user holds, in the status it must be in (any but used when null).</summary>
        static IPersistentMap Act(string user, object propId, Keyword status, Func<IPersistentMap, IPersistentMap> change)
        {
            if (propId is not Guid id || Held(id) is not { } prop || !string.Equals(OwnerOf(prop), user, StringComparison.OrdinalIgnoreCase))
                throw new Refused(403, "not-owner", "the prop is not yours");
            var now = RT.get(prop, K("prop", "status"));
            if (status != null ? !Clj.Equiv(now, status) : Clj.Equiv(now, K("prop.status", "used")))
                throw new Refused(400, "status-not-ok", "the prop cannot be used now");
            return held[id] = change(prop);
        }

        /// <summary>Adds or replaces the sent addresses (by :address/id, given one when new) and game items (by :game/type).</summary>
        static IPersistentMap UpdateUser(string user, object op)
        {
            var name = RT.get(op, K("user", "name")) as string ?? user;
            if (!string.Equals(name, user, StringComparison.OrdinalIgnoreCase)) throw new Refused(403, "not-allow", "only your own data");
            return users.AddOrUpdate(user, _ => Merge(Clj.Map(K("user", "name"), user), op), (_, old) => Merge(old, op));
        }

        static IPersistentMap Merge(IPersistentMap data, object op)
        {
            foreach (var (field, key) in new[] { (K("user", "addresses"), K("address", "id")), (K("user", "games"), K("game", "type")) })
                foreach (IPersistentMap item in Each(RT.get(op, field)))
                {
                    var entry = field.Name == "addresses" && RT.get(item, key) == null ? item.assoc(key, Guid.NewGuid()) : item;
                    var kept = Each(RT.get(data, field))
                        .Where(o => RT.get(entry, key) == null || !Clj.Equiv(RT.get(o, key), RT.get(entry, key)));
                    data = data.assoc(field, RT.vector(kept.Append(entry).ToArray()));
                }
            return data;
        }
    }
}
