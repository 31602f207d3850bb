/*
 * Builds the sync source for the prop server in nornerio.data-sync.sync-source.prop. The var
 * sync-source holds four things: a map of supported ops keyed by :op-id keywords, a :servers value
 * computed from the db-kv dependency, a :get-server function that picks the first server, and a
 * :system-map of derived values. The :servers value and every :system-map value are wrapped by
 * Fnk, so each is computed from its dependencies and cached. The prop_expr classes before it bind
 * helper vars that check pull replies and turn them into db transactions, each recorded with
 * arglists and doc metadata.
 */
using clojure.lang;

/// <summary>
/// (fnk [db-kv] ..): the prop servers the db keeps under [:data-sync-source :prop-source :servers].
/// </summary>
public class PropServersLookup : AFunction {
	internal static Keyword DbKvKey = Keyword.intern(null, "db-kv");
	/// <summary>
	/// deps is the map of resolved dependencies, and only :db-kv is read from it; the second
	/// argument is ignored. The db-kv value is itself called with the three keys as separate
	/// arguments, not as one vector, and whatever it returns is the server list.
	/// </summary>
	public override object invoke(object deps, object @event) {
		return ((IFn)RT.get(deps, DbKvKey)).invoke(Keyword.intern(null, "data-sync-source"), Keyword.intern(null, "prop-source"), Keyword.intern(null, "servers"));
	}
	/// <summary>
	/// Only two-argument calls are accepted, matching invoke.
	/// </summary>
	public override bool HasArity(int d) {
		return d == 2;
	}
}

/// <summary>
/// The :get-server of the prop source: the first of its servers.
/// </summary>
public class FirstPropServer : AFunction {
	internal static Var FirstVar = RT.var("clojure.core", "first");
	/// <summary>
	/// Only servers is used. clojure.core/first gives nil for nil or an empty list, so with no
	/// servers get-server yields nil instead of throwing.
	/// </summary>
	public override object invoke(object servers, object effect) {
		return ((IFn)FirstVar.getRawRoot()).invoke(servers);
	}
	public override bool HasArity(int d) {
		return d == 2;
	}
}

namespace nornerio.data_sync.sync_source {
	/// <summary>
	/// Re-running an eval rebinds the var's root to a fresh function object and replaces its
	/// metadata.
	/// </summary>
	public static class prop_expr_0 {
		public static void eval() {
			Var v = RT.var("nornerio.data-sync.sync-source.prop", "not-error");
			v.bindRoot(new ErrorFreeFilter());
			// The arglists list holds a single vector, so each helper var is recorded with exactly
			// one arity. The casts only fit the map to the setMeta signature.
			v.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new object[]{(APersistentVector)RT.vector(new object[]{Symbol.intern(null, "data")})}), Keyword.intern(null, "doc"), "The data, unless it carries :error/data"}));
		}
	}
	public static class prop_expr_1 {
		public static void eval() {
			Var v = RT.var("nornerio.data-sync.sync-source.prop", "fetch-resp");
			v.bindRoot(new SyncResultSelector());
			v.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new object[]{(APersistentVector)RT.vector(new object[]{Symbol.intern(null, "event"), Symbol.intern(null, "key")})}), Keyword.intern(null, "doc"), "The items a pull reply holds under key (in a vector unless the request was a batch); nil for a failed reply"}));
		}
	}
	public static class prop_expr_2 {
		public static void eval() {
			Var v = RT.var("nornerio.data-sync.sync-source.prop", "single-valid-resp");
			v.bindRoot(new FetchResponseCheck());
			v.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new object[]{(APersistentVector)RT.vector(new object[]{Symbol.intern(null, "event"), Symbol.intern(null, "key")})}), Keyword.intern(null, "doc"), "The first item of the reply under key that is not an error"}));
		}
	}
	public static class prop_expr_3 {
		public static void eval() {
			Var v = RT.var("nornerio.data-sync.sync-source.prop", "fetch-pattern");
			v.bindRoot(new PullFromEffect());
			v.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new object[]{(APersistentVector)RT.vector(new object[]{Symbol.intern(null, "event")})}), Keyword.intern(null, "doc"), "The pull pattern of the request: its :pullable/update-keys, else its :pullable/pull"}));
		}
	}
	public static class prop_expr_7 {
		public static void eval() {
			Var v = RT.var("nornerio.data-sync.sync-source.prop", "pattern-update");
			v.bindRoot(new RemoveLocationKeys());
			v.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new object[]{(APersistentVector)RT.vector(new object[]{Symbol.intern(null, "pattern"), Symbol.intern(null, "old"), Symbol.intern(null, "new")})}), Keyword.intern(null, "doc"), "The entity kept as old, updated with new where pattern names keys"}));
		}
	}
	public static class prop_expr_8 {
		public static void eval() {
			Var v = RT.var("nornerio.data-sync.sync-source.prop", "full-update");
			v.bindRoot(new FilterLocationKeys());
			v.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new object[]{(APersistentVector)RT.vector(new object[]{Symbol.intern(null, "store-key"), Symbol.intern(null, "id-key"), Symbol.intern(null, "updates")})}), Keyword.intern(null, "doc"), "The db transaction putting each update that is not an error at [store-key (id-key update)]"}));
		}
	}
	public static class prop_expr_9 {
		public static void eval() {
			Var v = RT.var("nornerio.data-sync.sync-source.prop", "update-fx");
			v.bindRoot(new PatternUpdateFx());
			v.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new object[]{(APersistentVector)RT.vector(new object[]{Symbol.intern(null, "store-key"), Symbol.intern(null, "id-key"), Symbol.intern(null, "key-fn"), Symbol.intern(null, "coll"), Symbol.intern(null, "event")})}), Keyword.intern(null, "doc"), "The db transaction of the entities of a reply: each kept one (key-fn of its id) updated through the request's pattern"}));
		}
	}
	public static class prop_expr_10 {
		public static void eval() {
			Var v = RT.var("nornerio.data-sync.sync-source.prop", "update-prop");
			v.bindRoot(new PropInfoUpdate());
			v.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new object[]{(APersistentVector)RT.vector(new object[]{Symbol.intern(null, "coll"), Symbol.intern(null, "ctx"), Symbol.intern(null, "event")})}), Keyword.intern(null, "doc"), "update-fx for props"}));
		}
	}
	public static class prop_expr_11 {
		public static void eval() {
			Var v = RT.var("nornerio.data-sync.sync-source.prop", "update-user");
			v.bindRoot(new UserNameUpdate());
			v.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new object[]{(APersistentVector)RT.vector(new object[]{Symbol.intern(null, "coll"), Symbol.intern(null, "ctx"), Symbol.intern(null, "event")})}), Keyword.intern(null, "doc"), "update-fx for users"}));
		}
	}
	/// <summary>
	/// (def sync-source ..): the prop server's ops, pulled (a prop-multi puts the pullables of
	/// several ops in one request); its system map reads the props, users, seeds and system info
	/// kept in the db.
	/// </summary>
	public static class prop_expr_17 {
		/// <summary>
		/// The wrappers nest with fun-wrapper innermost around the body, trace-wrapper next with a
		/// nil second argument, and cache-wrapper outermost, which also receives deps. The wrapper
		/// vars are looked up and their roots read on every call, so zalnotia.fun-map.wrapper must
		/// be loaded before eval runs; an unbound root throws when invoked.
		/// </summary>
		static object Fnk(IFn body, IFn deps) {
			return ((IFn)RT.var("zalnotia.fun-map.wrapper", "cache-wrapper").getRawRoot()).invoke(((IFn)RT.var("zalnotia.fun-map.wrapper", "trace-wrapper").getRawRoot()).invoke(((IFn)RT.var("zalnotia.fun-map.wrapper", "fun-wrapper").getRawRoot()).invoke(body), null), deps);
		}
		public static void eval() {
			// Each op entry gives the server op's name, the full-pull pattern [*] and, where the
			// op takes input, :pull-api/args listing its argument keys in order. For example,
			// :op-id/prop-buy names :prop/buy with args [:seed/id :amount], while
			// :op-id/system-info takes no args. prop-multi maps to an empty map, so it carries no
			// name or pattern of its own.
			object ops = RT.mapUniqueKeys(new object[]{
				Keyword.intern("op-id", "system-info"), RT.mapUniqueKeys(new object[]{Keyword.intern("pull-api", "op-name"), Keyword.intern("system", "info"), Keyword.intern("pull-api", "full-pull"), RT.vector(Symbol.intern(null, "*"))}),
				Keyword.intern("op-id", "prop-useable"), RT.mapUniqueKeys(new object[]{Keyword.intern("pull-api", "op-name"), Keyword.intern("prop", "useable"), Keyword.intern("pull-api", "full-pull"), RT.vector(Symbol.intern(null, "*")), Keyword.intern("pull-api", "args"), RT.vector(new object[]{Keyword.intern("user", "name")})}),
				Keyword.intern("op-id", "seed-for-sale"), RT.mapUniqueKeys(new object[]{Keyword.intern("pull-api", "op-name"), Keyword.intern("seed", "for-sale"), Keyword.intern("pull-api", "full-pull"), RT.vector(Symbol.intern(null, "*"))}),
				Keyword.intern("op-id", "prop-buy"), RT.mapUniqueKeys(new object[]{Keyword.intern("pull-api", "op-name"), Keyword.intern("prop", "buy"), Keyword.intern("pull-api", "full-pull"), RT.vector(Symbol.intern(null, "*")), Keyword.intern("pull-api", "args"), RT.vector(new object[]{Keyword.intern("seed", "id"), Keyword.intern(null, "amount")})}),
				Keyword.intern("op-id", "prop-transfer"), RT.mapUniqueKeys(new object[]{Keyword.intern("pull-api", "op-name"), Keyword.intern("prop", "transfer"), Keyword.intern("pull-api", "full-pull"), RT.vector(Symbol.intern(null, "*")), Keyword.intern("pull-api", "args"), RT.vector(new object[]{Keyword.intern("prop", "id"), Keyword.intern("user", "name")})}),
				Keyword.intern("op-id", "prop-accept-transfer"), RT.mapUniqueKeys(new object[]{Keyword.intern("pull-api", "op-name"), Keyword.intern("prop", "accept-transfer"), Keyword.intern("pull-api", "full-pull"), RT.vector(Symbol.intern(null, "*")), Keyword.intern("pull-api", "args"), RT.vector(new object[]{Keyword.intern("prop", "id")})}),
				Keyword.intern("op-id", "prop-recycle"), RT.mapUniqueKeys(new object[]{Keyword.intern("pull-api", "op-name"), Keyword.intern("prop", "recycle"), Keyword.intern("pull-api", "full-pull"), RT.vector(Symbol.intern(null, "*")), Keyword.intern("pull-api", "args"), RT.vector(new object[]{Keyword.intern("prop", "id")})}),
				Keyword.intern("op-id", "prop-use"), RT.mapUniqueKeys(new object[]{Keyword.intern("pull-api", "op-name"), Keyword.intern("prop", "use"), Keyword.intern("pull-api", "full-pull"), RT.vector(Symbol.intern(null, "*")), Keyword.intern("pull-api", "args"), RT.vector(new object[]{Keyword.intern("prop", "id")})}),
				Keyword.intern("op-id", "user-property"), RT.mapUniqueKeys(new object[]{Keyword.intern("pull-api", "op-name"), Keyword.intern("user", "property"), Keyword.intern("pull-api", "full-pull"), RT.vector(Symbol.intern(null, "*")), Keyword.intern("pull-api", "args"), RT.vector(new object[]{Keyword.intern("user", "name")})}),
				Keyword.intern("op-id", "user-update-property"), RT.mapUniqueKeys(new object[]{Keyword.intern("pull-api", "op-name"), Keyword.intern("user", "update-property"), Keyword.intern("pull-api", "full-pull"), RT.vector(Symbol.intern(null, "*")), Keyword.intern("pull-api", "args"), RT.vector(new object[]{Keyword.intern("user", "name"), Keyword.intern("user", "property")})}),
				Keyword.intern("op-id", "data-entity-by-id"), RT.mapUniqueKeys(new object[]{Keyword.intern("pullable", "op-name"), Keyword.intern("data", "entity-by-id"), Keyword.intern("pullable", "full-pull"), RT.vector(Symbol.intern(null, "*"))}),
				Keyword.intern("op-id", "prop-multi"), PersistentArrayMap.EMPTY});
			// Every system-map value pairs a body object with a deps object through Fnk. Each key
			// is therefore computed on demand from what its deps object selects and then cached by
			// cache-wrapper. The map is built with mapUniqueKeys, so each key may appear only
			// once.
			object systemMap = RT.mapUniqueKeys(new object[]{
				Keyword.intern(null, "prop-map"), Fnk(new PropsLookup(), new DbKvExtractor()),
				Keyword.intern(null, "user-map"), Fnk(new UsersLookup(), new DbKvResolver()),
				Keyword.intern(null, "seed-map"), Fnk(new SeedsLookup(), new DbKvValueExtractor()),
				Keyword.intern(null, "system-info"), Fnk(new SystemInfoLookup(), new PropMapReader()),
				Keyword.intern(null, "f-prop-info"), Fnk(new PropInfoFn(), new PropMapExtractor()),
				Keyword.intern(null, "f-user-info"), Fnk(new UserInfoFn(), new UserMapExtractor()),
				Keyword.intern(null, "f-seed-info"), Fnk(new SeedInfoFn(), new SeedMapExtractor()),
				Keyword.intern(null, "f-props-of-owner"), Fnk(new PropsOfOwnerFn(), new PropMapResolver()),
				Keyword.intern(null, "seeds-for-sale"), Fnk(new SaleSeedFilter(), new SeedMapResolver())});
			Var v = RT.var("nornerio.data-sync.sync-source.prop", "sync-source");
			// :servers goes through the same Fnk wrapping as the system-map entries. :get-server
			// is a bare function that takes the servers and an effect.
			v.bindRoot(RT.mapUniqueKeys(new object[]{
				Keyword.intern(null, "support-op"), ops,
				Keyword.intern(null, "servers"), Fnk(new PropServersLookup(), new DbKvExtractor()),
				Keyword.intern(null, "get-server"), new FirstPropServer(),
				Keyword.intern(null, "system-map"), systemMap}));
			// Only doc metadata is set here, with no arglists, because sync-source is a map and
			// not a function.
			v.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "doc"), "The prop server's sync source"}));
		}
	}
}
