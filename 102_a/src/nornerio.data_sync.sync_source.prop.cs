/*
 * Defines small Clojure function objects for a property, user and seed data source: closures that
 * look keys up in a captured map, extractors that pull one entry out of an argument map, filters
 * over map values, and a selector for sync responses. The lookup classes that take deps and an
 * event read the callable stored under :db-kv in deps and call it with a namespaced key, while
 * SaleSeedFilter reads :seed-map from deps directly. The extractor classes accept either a map or
 * a seq of alternating keys and values, turn it into a map and return a one-element vector holding
 * a single entry. OwnerMatchFilter creates a fresh OwnerNameMatcher on each call, so that only
 * entries whose owner name equals the given username are kept. Clojure core functions are fetched
 * from their vars with getRawRoot on every call rather than cached, so a root value redefined
 * after static setup is still the one used.
 */
using System.Runtime.CompilerServices;
using clojure.lang;
using Magic;

/// <summary>
/// Closure over lookupMap for single-key lookups; RT.get yields null both for an absent key and for
/// a null map, so a caller cannot tell a missing key from a stored null.
/// </summary>
public class MapLookup : AFunction {
	/// <summary>
	/// Never assigned in this class; the creator fills it through an object initializer, and until
	/// then every lookup returns null.
	/// </summary>
	internal object lookupMap;

	public override object invoke(object key) {
		return RT.get(lookupMap, key);
	}

	/// <summary>
	/// Accepts only one argument, matching the single invoke override; every HasArity in this file
	/// has this shape and returns true for exactly the count its invoke takes.
	/// </summary>
	public override bool HasArity(int d) {
		if (d != 1) {
			return false;
		}

		return true;
	}
}
public partial class PropInfoFn : AFunction, Function<IObj, object, object> {
	/// <summary>
	/// Keyword.intern hands back the one shared instance for a given namespace and name, so these
	/// fields are identical to the same keywords used anywhere else at run time.
	/// </summary>
	internal static Keyword StartLine;
	internal static Keyword SourceSpan;
	internal static Keyword EndColumn;
	internal static Keyword Column;
	internal static Keyword PropMap;
	internal static Keyword Line;
	internal static Keyword EndLine;
	internal static Keyword StartColumn;

	static PropInfoFn() {
		StartLine = Keyword.intern(null, "start-line");
		SourceSpan = Keyword.intern(null, "source-span");
		EndColumn = Keyword.intern(null, "end-column");
		Column = Keyword.intern(null, "column");
		PropMap = Keyword.intern(null, "prop-map");
		Line = Keyword.intern(null, "line");
		EndLine = Keyword.intern(null, "end-line");
		StartColumn = Keyword.intern(null, "start-column");
	}

	/// <summary>
	/// Forwards both arguments unchanged to invokeTyped and returns its result, so the typed
	/// overload decides the behaviour.
	/// </summary>
	public override object invoke(object target, object meta) {
		return invokeTyped(target, meta);
	}

	public override bool HasArity(int d) {
		if (d != 2) {
			return false;
		}

		return true;
	}
}
/// <summary>
/// Pulls :prop-map out of an argument that is either a map or a flat seq of keys and values, and
/// wraps it in a one-element vector.
/// </summary>
public class PropMapExtractor : AFunction {
	internal static Keyword PropMapKey;
	internal static Var SeqFn;
	internal static Var SeqPredicateFn;

	static PropMapExtractor() {
		PropMapKey = Keyword.intern(null, "prop-map");
		SeqFn = RT.var("clojure.core", "seq");
		SeqPredicateFn = RT.var("clojure.core", "seq?");
	}

	/// <summary>
	/// Example: a seq (:prop-map m :x 1) is seq?, so it becomes the map {:prop-map m, :x 1} and the
	/// result is [m]; a plain map {:prop-map m} skips the rebuild and also yields [m]; a missing
	/// key or a null argument yields [nil].
	/// </summary>
	public virtual APersistentVector invokeTyped(object args) {
		object map = args;
		// seq? is true for lists and other seqs but false for maps and vectors, so only seq-shaped
		// arguments are rebuilt into a map.
		object v = ((IFn)SeqPredicateFn.getRawRoot()).invoke(map);
		// Clojure truthiness: a bool result counts as its own value, any other result counts as
		// true unless it is null. PersistentHashMap.create pairs the seq's elements as key, value,
		// key, value.
		object arg_map = (v is bool v_bool ? v_bool : v != null)
			? PersistentHashMap.create((ISeq)((IFn)SeqFn.getRawRoot()).invoke((ISeq)map))
			: map;
		// RT.get works on any map-like value and returns null when the key is absent, so a missing
		// :prop-map becomes a nil inside the vector rather than an exception.
		object prop_map = RT.get(arg_map, PropMapKey);
		return (APersistentVector)RT.vector(new object[] { prop_map });
	}

	public override object invoke(object args) {
		return invokeTyped(args);
	}

	public override bool HasArity(int d) {
		if (d != 1) {
			return false;
		}

		return true;
	}
}
/// <summary>
/// Reads the seeds entry through the :db-kv accessor held in the deps map.
/// </summary>
public class SeedsLookup : AFunction {
	internal static Keyword DbKvKey;
	internal static Keyword SeedsKey;

	static SeedsLookup() {
		DbKvKey = Keyword.intern(null, "db-kv");
		SeedsKey = Keyword.intern("nornerio.data-sync.sync-source.prop", "seeds");
	}

	/// <summary>
	/// The event argument is ignored; only deps matters.
	/// </summary>
	public override object invoke(object deps, object @event) {
		// deps must hold a callable under :db-kv; when the entry is absent, f is null and the
		// invoke call that follows throws.
		object f = RT.get(deps, (object)DbKvKey);
		// SeedsKey is namespaced, so it differs from a plain :seeds keyword; the callable receives
		// exactly this namespaced keyword.
		return ((IFn)f).invoke(SeedsKey);
	}

	public override bool HasArity(int d) {
		if (d != 2) {
			return false;
		}

		return true;
	}
}
/// <summary>
/// Same map-or-seq normalisation as PropMapExtractor, returning [db-kv] where db-kv is the value
/// under :db-kv, or nil when it is absent.
/// </summary>
public class DbKvExtractor : AFunction {
	internal static Keyword DbKvKey;
	internal static Var SeqFn;
	internal static Var SeqPredicateFn;

	static DbKvExtractor() {
		DbKvKey = Keyword.intern(null, "db-kv");
		SeqFn = RT.var("clojure.core", "seq");
		SeqPredicateFn = RT.var("clojure.core", "seq?");
	}

	public virtual APersistentVector invokeTyped(object args) {
		object map = args;
		object v = ((IFn)SeqPredicateFn.getRawRoot()).invoke(map);
		object arg_map = (v is bool v_bool ? v_bool : v != null)
			? PersistentHashMap.create((ISeq)((IFn)SeqFn.getRawRoot()).invoke((ISeq)map))
			: map;
		object db_kv = RT.get(arg_map, DbKvKey);
		return (APersistentVector)RT.vector(new object[] { db_kv });
	}

	public override object invoke(object args) {
		return invokeTyped(args);
	}

	public override bool HasArity(int d) {
		if (d != 1) {
			return false;
		}

		return true;
	}
}
/// <summary>
/// Closure over userMap that looks up one username; returns null when userMap is null or the name
/// is absent.
/// </summary>
public class UserLookup : AFunction {
	internal object userMap;

	public override object invoke(object username) {
		return RT.get(userMap, username);
	}

	public override bool HasArity(int d) {
		if (d != 1) {
			return false;
		}

		return true;
	}
}
public partial class UserInfoFn : AFunction, Function<IObj, object, object> {
	/// <summary>
	/// Interned once per type; equal by identity to :user-map and the position keywords interned
	/// elsewhere.
	/// </summary>
	internal static Keyword StartLine;
	internal static Keyword SourceSpan;
	internal static Keyword EndColumn;
	internal static Keyword Column;
	internal static Keyword Line;
	internal static Keyword UserMap;
	internal static Keyword EndLine;
	internal static Keyword StartColumn;

	static UserInfoFn() {
		StartLine = Keyword.intern(null, "start-line");
		SourceSpan = Keyword.intern(null, "source-span");
		EndColumn = Keyword.intern(null, "end-column");
		Column = Keyword.intern(null, "column");
		Line = Keyword.intern(null, "line");
		UserMap = Keyword.intern(null, "user-map");
		EndLine = Keyword.intern(null, "end-line");
		StartColumn = Keyword.intern(null, "start-column");
	}

	/// <summary>
	/// Delegates both arguments to invokeTyped without change.
	/// </summary>
	public override object invoke(object target, object meta) {
		return invokeTyped(target, meta);
	}

	public override bool HasArity(int d) {
		if (d != 2) {
			return false;
		}

		return true;
	}
}
/// <summary>
/// Normalises a map or key-value seq and returns [user-map], the value under :user-map.
/// </summary>
public class UserMapExtractor : AFunction {
	internal static Keyword UserMapKey;
	internal static Var SeqFn;
	internal static Var SeqPredicateFn;

	static UserMapExtractor() {
		UserMapKey = Keyword.intern(null, "user-map");
		SeqFn = RT.var("clojure.core", "seq");
		SeqPredicateFn = RT.var("clojure.core", "seq?");
	}

	public virtual APersistentVector invokeTyped(object args) {
		object map = args;
		object v = ((IFn)SeqPredicateFn.getRawRoot()).invoke(map);
		object arg_map = (v is bool v_bool ? v_bool : v != null)
			? PersistentHashMap.create((ISeq)((IFn)SeqFn.getRawRoot()).invoke((ISeq)map))
			: map;
		object user_map = RT.get(arg_map, UserMapKey);
		return (APersistentVector)RT.vector(new object[] { user_map });
	}

	public override object invoke(object args) {
		return invokeTyped(args);
	}

	public override bool HasArity(int d) {
		if (d != 1) {
			return false;
		}

		return true;
	}
}
/// <summary>
/// Closure over source answering single-key lookups with RT.get; null source or absent key gives
/// null.
/// </summary>
public class SourceLookup : AFunction {
	internal object source;

	public override object invoke(object key) {
		return RT.get(source, key);
	}

	public override bool HasArity(int d) {
		if (d != 1) {
			return false;
		}

		return true;
	}
}
public partial class SeedInfoFn : AFunction, Function<IObj, object, object> {
	/// <summary>
	/// Interned keywords shared by identity with the same names used elsewhere, including
	/// :seed-map.
	/// </summary>
	internal static Keyword StartLine;
	internal static Keyword SourceSpan;
	internal static Keyword SeedMap;
	internal static Keyword EndColumn;
	internal static Keyword Column;
	internal static Keyword Line;
	internal static Keyword EndLine;
	internal static Keyword StartColumn;

	static SeedInfoFn() {
		StartLine = Keyword.intern(null, "start-line");
		SourceSpan = Keyword.intern(null, "source-span");
		SeedMap = Keyword.intern(null, "seed-map");
		EndColumn = Keyword.intern(null, "end-column");
		Column = Keyword.intern(null, "column");
		Line = Keyword.intern(null, "line");
		EndLine = Keyword.intern(null, "end-line");
		StartColumn = Keyword.intern(null, "start-column");
	}

	/// <summary>
	/// Passes target and meta straight to invokeTyped.
	/// </summary>
	public override object invoke(object target, object meta) {
		return invokeTyped(target, meta);
	}

	public override bool HasArity(int d) {
		if (d != 2) {
			return false;
		}

		return true;
	}
}
/// <summary>
/// Normalises a map or key-value seq and returns [seed-map], the value under :seed-map, or nil when
/// absent.
/// </summary>
public class SeedMapExtractor : AFunction {
	internal static Keyword SeedMapKey;
	internal static Var SeqFn;
	internal static Var SeqPredicateFn;

	static SeedMapExtractor() {
		SeedMapKey = Keyword.intern(null, "seed-map");
		SeqFn = RT.var("clojure.core", "seq");
		SeqPredicateFn = RT.var("clojure.core", "seq?");
	}

	public virtual APersistentVector invokeTyped(object args) {
		object map = args;
		object v = ((IFn)SeqPredicateFn.getRawRoot()).invoke(map);
		object arg_map = (v is bool v_bool ? v_bool : v != null)
			? PersistentHashMap.create((ISeq)((IFn)SeqFn.getRawRoot()).invoke((ISeq)map))
			: map;
		object seed_map = RT.get(arg_map, SeedMapKey);
		return (APersistentVector)RT.vector(new object[] { seed_map });
	}

	public override object invoke(object args) {
		return invokeTyped(args);
	}

	public override bool HasArity(int d) {
		if (d != 1) {
			return false;
		}

		return true;
	}
}
/// <summary>
/// Predicate that tests one entry's owner name against the captured username.
/// </summary>
public class OwnerNameMatcher : AFunction {
	internal static Keyword OwnerKey;
	internal static Keyword NameKey;
	internal static Var EqualsFn;
	internal static Var GetInFn;
	/// <summary>
	/// Filled by OwnerMatchFilter for each filter run; compared as-is with Clojure =, so 'ann' and
	/// :ann never match.
	/// </summary>
	internal object username;

	static OwnerNameMatcher() {
		OwnerKey = Keyword.intern("prop", "owner");
		NameKey = Keyword.intern("user", "name");
		EqualsFn = RT.var("clojure.core", "=");
		GetInFn = RT.var("clojure.core", "get-in");
	}

	/// <summary>
	/// get-in follows :prop/owner then :user/name; a missing step yields nil, so an entry lacking
	/// an owner matches only when username is itself null. Example: {:prop/owner {:user/name
	/// "ann"}} with username "ann" returns true.
	/// </summary>
	public override object invoke(object entry) {
		return ((IFn)EqualsFn.getRawRoot()).invoke(
			username,
			((IFn)GetInFn.getRawRoot()).invoke(entry,
				RT.vector(new object[] { OwnerKey, NameKey })));
	}

	public override bool HasArity(int d) {
		if (d != 1) {
			return false;
		}

		return true;
	}
}
/// <summary>
/// Given a username, keeps the values of entries whose :prop/owner :user/name equals it.
/// </summary>
public class OwnerMatchFilter : AFunction {
	internal static Keyword OwnerKey;
	internal static Keyword NameKey;
	internal static Var ValsFn;
	internal static Var FilterFn;
	internal static Var EqualsFn;
	internal static Var GetInFn;
	/// <summary>
	/// The map whose values are searched; set by the creator and read on each call.
	/// </summary>
	internal object entries;

	static OwnerMatchFilter() {
		OwnerKey = Keyword.intern("prop", "owner");
		NameKey = Keyword.intern("user", "name");
		ValsFn = RT.var("clojure.core", "vals");
		FilterFn = RT.var("clojure.core", "filter");
		EqualsFn = RT.var("clojure.core", "=");
		GetInFn = RT.var("clojure.core", "get-in");
	}

	/// <summary>
	/// filter is lazy, so entries is read when the result is consumed rather than here; vals of an
	/// empty or null map is nil, giving an empty sequence.
	/// </summary>
	public override object invoke(object username) {
		return ((IFn)FilterFn.getRawRoot()).invoke(new OwnerNameMatcher {
			username = username
		}, ((IFn)ValsFn.getRawRoot()).invoke(entries));
	}

	public override bool HasArity(int d) {
		if (d != 1) {
			return false;
		}

		return true;
	}
}
public partial class PropsOfOwnerFn : AFunction, Function<IObj, object, object> {
	/// <summary>
	/// Holds every keyword and var the owner-filtering steps need, all interned or resolved once
	/// when the type is first used.
	/// </summary>
	internal static Keyword StartLine;
	internal static Keyword SourceSpan;
	internal static Keyword EndColumn;
	internal static Keyword OwnerKey;
	internal static Keyword Column;
	internal static Keyword PropMap;
	internal static Keyword Line;
	internal static Keyword NameKey;
	internal static Keyword EndLine;
	internal static Keyword StartColumn;
	internal static Var ValsFn;
	internal static Var FilterFn;
	internal static Var EqualsFn;
	internal static Var GetInFn;

	static PropsOfOwnerFn() {
		StartLine = Keyword.intern(null, "start-line");
		SourceSpan = Keyword.intern(null, "source-span");
		EndColumn = Keyword.intern(null, "end-column");
		OwnerKey = Keyword.intern("prop", "owner");
		Column = Keyword.intern(null, "column");
		PropMap = Keyword.intern(null, "prop-map");
		Line = Keyword.intern(null, "line");
		NameKey = Keyword.intern("user", "name");
		EndLine = Keyword.intern(null, "end-line");
		StartColumn = Keyword.intern(null, "start-column");
		ValsFn = RT.var("clojure.core", "vals");
		FilterFn = RT.var("clojure.core", "filter");
		EqualsFn = RT.var("clojure.core", "=");
		GetInFn = RT.var("clojure.core", "get-in");
	}

	/// <summary>
	/// Forwards target and meta to invokeTyped unchanged.
	/// </summary>
	public override object invoke(object target, object meta) {
		return invokeTyped(target, meta);
	}

	public override bool HasArity(int d) {
		if (d != 2) {
			return false;
		}

		return true;
	}
}
/// <summary>
/// Same normalisation and :prop-map extraction as PropMapExtractor, returning [prop-map].
/// </summary>
public class PropMapResolver : AFunction {
	internal static Keyword PropMapKey;
	internal static Var SeqFn;
	internal static Var SeqPredicateFn;

	static PropMapResolver() {
		PropMapKey = Keyword.intern(null, "prop-map");
		SeqFn = RT.var("clojure.core", "seq");
		SeqPredicateFn = RT.var("clojure.core", "seq?");
	}

	public virtual APersistentVector invokeTyped(object args) {
		object map = args;
		object v = ((IFn)SeqPredicateFn.getRawRoot()).invoke(map);
		object arg_map = (v is bool v_bool ? v_bool : v != null)
			? PersistentHashMap.create((ISeq)((IFn)SeqFn.getRawRoot()).invoke((ISeq)map))
			: map;
		object prop_map = RT.get(arg_map, PropMapKey);
		return (APersistentVector)RT.vector(new object[] { prop_map });
	}

	public override object invoke(object args) {
		return invokeTyped(args);
	}

	public override bool HasArity(int d) {
		if (d != 1) {
			return false;
		}

		return true;
	}
}
/// <summary>
/// Returns the seeds in deps under :seed-map whose :seed/sale? value is truthy.
/// </summary>
public class SaleSeedFilter : AFunction {
	internal static Keyword SaleKey;
	internal static Keyword SeedMapKey;
	internal static Var ValsFn;
	internal static Var FilterFn;

	static SaleSeedFilter() {
		SaleKey = Keyword.intern("seed", "sale?");
		SeedMapKey = Keyword.intern(null, "seed-map");
		ValsFn = RT.var("clojure.core", "vals");
		FilterFn = RT.var("clojure.core", "filter");
	}

	/// <summary>
	/// The event argument is unused.
	/// </summary>
	public override object invoke(object deps, object @event) {
		object map = RT.get(deps, (object)SeedMapKey);
		// The keyword itself is the filter predicate: invoking :seed/sale? on each seed looks that
		// key up, so seeds with false, nil or no such key are dropped. Example: seeds {1
		// {:seed/sale? true} 2 {}} give a sequence holding only the first seed.
		return ((IFn)FilterFn.getRawRoot()).invoke((object)SaleKey,
			((IFn)ValsFn.getRawRoot()).invoke(map));
	}

	public override bool HasArity(int d) {
		if (d != 2) {
			return false;
		}

		return true;
	}
}
/// <summary>
/// Normalises a map or key-value seq and returns [seed-map] read from :seed-map.
/// </summary>
public class SeedMapResolver : AFunction {
	internal static Keyword SeedMapKey;
	internal static Var SeqFn;
	internal static Var SeqPredicateFn;

	static SeedMapResolver() {
		SeedMapKey = Keyword.intern(null, "seed-map");
		SeqFn = RT.var("clojure.core", "seq");
		SeqPredicateFn = RT.var("clojure.core", "seq?");
	}

	public virtual APersistentVector invokeTyped(object args) {
		object map = args;
		object v = ((IFn)SeqPredicateFn.getRawRoot()).invoke(map);
		object arg_map = (v is bool v_bool ? v_bool : v != null)
			? PersistentHashMap.create((ISeq)((IFn)SeqFn.getRawRoot()).invoke((ISeq)map))
			: map;
		object seed_map = RT.get(arg_map, SeedMapKey);
		return (APersistentVector)RT.vector(new object[] { seed_map });
	}

	public override object invoke(object args) {
		return invokeTyped(args);
	}

	public override bool HasArity(int d) {
		if (d != 1) {
			return false;
		}

		return true;
	}
}
/// <summary>
/// Reads the props entry through the :db-kv accessor in deps; a missing accessor makes the call
/// throw.
/// </summary>
public class PropsLookup : AFunction {
	internal static Keyword DbKvKey;
	internal static Keyword PropsKey;

	static PropsLookup() {
		DbKvKey = Keyword.intern(null, "db-kv");
		PropsKey = Keyword.intern("nornerio.data-sync.sync-source.prop", "props");
	}

	/// <summary>
	/// The event argument is ignored.
	/// </summary>
	public override object invoke(object deps, object @event) {
		object f = RT.get(deps, (object)DbKvKey);
		return ((IFn)f).invoke(PropsKey);
	}

	public override bool HasArity(int d) {
		if (d != 2) {
			return false;
		}

		return true;
	}
}
/// <summary>
/// Normalises a map or key-value seq and returns [db-kv], the value under :db-kv.
/// </summary>
public class DbKvResolver : AFunction {
	internal static Keyword DbKvKey;
	internal static Var SeqFn;
	internal static Var SeqPredicateFn;

	static DbKvResolver() {
		DbKvKey = Keyword.intern(null, "db-kv");
		SeqFn = RT.var("clojure.core", "seq");
		SeqPredicateFn = RT.var("clojure.core", "seq?");
	}

	public virtual APersistentVector invokeTyped(object args) {
		object map = args;
		object v = ((IFn)SeqPredicateFn.getRawRoot()).invoke(map);
		object arg_map = (v is bool v_bool ? v_bool : v != null)
			? PersistentHashMap.create((ISeq)((IFn)SeqFn.getRawRoot()).invoke((ISeq)map))
			: map;
		object db_kv = RT.get(arg_map, DbKvKey);
		return (APersistentVector)RT.vector(new object[] { db_kv });
	}

	public override object invoke(object args) {
		return invokeTyped(args);
	}

	public override bool HasArity(int d) {
		if (d != 1) {
			return false;
		}

		return true;
	}
}
/// <summary>
/// Asks the :db-kv callable in deps for the namespaced system-info key.
/// </summary>
public class SystemInfoLookup : AFunction {
	internal static Keyword DbKvKey;
	internal static Keyword SystemInfoKey;

	static SystemInfoLookup() {
		DbKvKey = Keyword.intern(null, "db-kv");
		SystemInfoKey = Keyword.intern("nornerio.data-sync.sync-source.prop", "system-info");
	}

	/// <summary>
	/// deps must map :db-kv to something callable; event is not read.
	/// </summary>
	public override object invoke(object deps, object @event) {
		object f = RT.get(deps, (object)DbKvKey);
		return ((IFn)f).invoke(SystemInfoKey);
	}

	public override bool HasArity(int d) {
		if (d != 2) {
			return false;
		}

		return true;
	}
}
/// <summary>
/// Another :db-kv extractor with the same normalisation, returning a one-element vector.
/// </summary>
public class DbKvValueExtractor : AFunction {
	internal static Keyword DbKvKey;
	internal static Var SeqFn;
	internal static Var SeqPredicateFn;

	static DbKvValueExtractor() {
		DbKvKey = Keyword.intern(null, "db-kv");
		SeqFn = RT.var("clojure.core", "seq");
		SeqPredicateFn = RT.var("clojure.core", "seq?");
	}

	public virtual APersistentVector invokeTyped(object args) {
		object map = args;
		object v = ((IFn)SeqPredicateFn.getRawRoot()).invoke(map);
		object arg_map = (v is bool v_bool ? v_bool : v != null)
			? PersistentHashMap.create((ISeq)((IFn)SeqFn.getRawRoot()).invoke((ISeq)map))
			: map;
		object db_kv = RT.get(arg_map, DbKvKey);
		return (APersistentVector)RT.vector(new object[] { db_kv });
	}

	public override object invoke(object args) {
		return invokeTyped(args);
	}

	public override bool HasArity(int d) {
		if (d != 1) {
			return false;
		}

		return true;
	}
}
/// <summary>
/// Asks the :db-kv callable in deps for the namespaced users key.
/// </summary>
public class UsersLookup : AFunction {
	internal static Keyword DbKvKey;
	internal static Keyword UsersKey;

	static UsersLookup() {
		DbKvKey = Keyword.intern(null, "db-kv");
		UsersKey = Keyword.intern("nornerio.data-sync.sync-source.prop", "users");
	}

	/// <summary>
	/// Ignores the event and requires a callable under :db-kv in deps.
	/// </summary>
	public override object invoke(object deps, object @event) {
		object f = RT.get(deps, (object)DbKvKey);
		return ((IFn)f).invoke(UsersKey);
	}

	public override bool HasArity(int d) {
		if (d != 2) {
			return false;
		}

		return true;
	}
}
/// <summary>
/// Despite the field name, the key used is :db-kv, so the result is [db-kv] from a map or key-value
/// seq.
/// </summary>
public class PropMapReader : AFunction {
	internal static Keyword PropMapKey;
	internal static Var SeqFn;
	internal static Var SeqPredicateFn;

	static PropMapReader() {
		// The interned name here is db-kv, and that is the entry read below.
		PropMapKey = Keyword.intern(null, "db-kv");
		SeqFn = RT.var("clojure.core", "seq");
		SeqPredicateFn = RT.var("clojure.core", "seq?");
	}

	public virtual APersistentVector invokeTyped(object args) {
		object map = args;
		object v = ((IFn)SeqPredicateFn.getRawRoot()).invoke(map);
		object arg_map = (v is bool v_bool ? v_bool : v != null)
			? PersistentHashMap.create((ISeq)((IFn)SeqFn.getRawRoot()).invoke((ISeq)map))
			: map;
		object db_kv = RT.get(arg_map, PropMapKey);
		return (APersistentVector)RT.vector(new object[] { db_kv });
	}

	public override object invoke(object args) {
		return invokeTyped(args);
	}

	public override bool HasArity(int d) {
		if (d != 1) {
			return false;
		}

		return true;
	}
}
/// <summary>
/// Picks the items for one key out of a sync response, returning nil when there is no sync result
/// or no data for the key.
/// </summary>
public class SyncResultSelector : AFunction {
	internal static Keyword PullableBatchKey;
	internal static Keyword SyncDataKey;
	internal static Keyword FromEffectKey;
	internal static Keyword SyncResultKey;
	internal static Var CollPredicateFn;
	internal static Var SeqFn;
	internal static Var GetInFn;
	internal static Var SeqPredicateFn;

	static SyncResultSelector() {
		PullableBatchKey = Keyword.intern("pullable", "batch");
		SyncDataKey = Keyword.intern(null, "sync-data");
		FromEffectKey = Keyword.intern(null, "from-effect");
		SyncResultKey = Keyword.intern(null, "sync-result");
		CollPredicateFn = RT.var("clojure.core", "coll?");
		SeqFn = RT.var("clojure.core", "seq");
		GetInFn = RT.var("clojure.core", "get-in");
		SeqPredicateFn = RT.var("clojure.core", "seq?");
	}

	/// <summary>
	/// The response may be a map or a flat key-value seq; it is normalised the same way as the
	/// extractors above.
	/// </summary>
	public override object invoke(object response, object key) {
		object fresp = response;
		object v = ((IFn)SeqPredicateFn.getRawRoot()).invoke(fresp);
		object result_map = (v is bool v_bool ? v_bool : v != null)
			? PersistentHashMap.create((ISeq)((IFn)SeqFn.getRawRoot()).invoke((ISeq)fresp))
			: fresp;
		// The three entries are read together; missing entries come back as null.
		object fr = RT.get(result_map, (object)SyncResultKey);
		object data = RT.get(result_map, (object)SyncDataKey);
		object from_effect = RT.get(result_map, (object)FromEffectKey);
		// A nil or false :sync-result ends the call with null before :sync-data is looked at.
		if (fr is bool fr_bool ? fr_bool : fr != null) {
			// The path starts with the symbol &? and then the caller's key, so data must be nested
			// under that symbol for anything to be found.
			object result = ((IFn)GetInFn.getRawRoot()).invoke(data,
				(PersistentVector)RT.vector(new object[] { Symbol.intern(null, "&?"), key }));
			// Nothing found at the path, or a stored false, also yields null.
			if (result is bool result_bool ? result_bool : result != null) {
				object items = result;
				// The keyword is invoked as a function on from_effect, so a null or non-map
				// from_effect simply gives nil.
				object t = ((IFn)PullableBatchKey).invoke(from_effect);
				// The conditional groups as t-is-bool ? t : (t != null ? coll?(items) : t).
				// Example: batch true returns items as-is even when they are a single map; batch
				// false or nil wraps them; any other non-nil batch value returns items as-is only
				// when coll? holds.
				object coll_ret = t is bool t_bool ? t_bool : t != null
					? ((IFn)CollPredicateFn.getRawRoot()).invoke(items)
					: t;
				if (coll_ret is bool coll_bool ? coll_bool : coll_ret != null) {
					return items;
				} else {
					// Wrapping a single value keeps the result a collection: items 5 become [5].
					return RT.vector(new object[] { items });
				}
			} else {
				return null;
			}
		} else {
			return null;
		}
	}

	public override bool HasArity(int d) {
		if (d != 2) {
			return false;
		}

		return true;
	}
}
/// <summary>
/// Passes data through unless it carries an :error/data entry.
/// </summary>
public class ErrorFreeFilter : AFunction {
	internal static Keyword ErrorDataKey;

	static ErrorFreeFilter() {
		ErrorDataKey = Keyword.intern("error", "data");
	}

	public override object invoke(object data) {
		// Invoking the keyword looks :error/data up in data; a non-map or null data gives nil, so
		// it is returned unchanged.
		object v = ((IFn)ErrorDataKey).invoke(data);
		// Any truthy :error/data turns the result into null; false or nil under that key lets data
		// through.
		return (v is bool v_bool ? v_bool : v != null)
			? null
			: data;
	}

	public override bool HasArity(int d) {
		if (d != 1) {
			return false;
		}

		return true;
	}
}
/// <summary>
/// Combines two functions from this namespace: fetch-resp produces a collection for an event and
/// key, and some walks it.
/// </summary>
public class FetchResponseCheck : AFunction {
	internal static Var NotErrorFn;
	internal static Var FetchRespFn;
	internal static Var SomeFn;

	static FetchResponseCheck() {
		// Both vars are resolved by name when the type is first used, and their current roots are
		// read at each call.
		NotErrorFn = RT.var("nornerio.data-sync.sync-source.prop", "not-error");
		FetchRespFn = RT.var("nornerio.data-sync.sync-source.prop", "fetch-resp");
		SomeFn = RT.var("clojure.core", "some");
	}

	/// <summary>
	/// some returns the first truthy value that not-error yields over the fetched items, or nil
	/// when none does or the collection is empty.
	/// </summary>
	public override object invoke(object @event, object key) {
		return ((IFn)SomeFn.getRawRoot()).invoke(
			NotErrorFn.getRawRoot(),
			((IFn)FetchRespFn.getRawRoot()).invoke(@event, key));
	}

	public override bool HasArity(int d) {
		if (d != 2) {
			return false;
		}

		return true;
	}
}
