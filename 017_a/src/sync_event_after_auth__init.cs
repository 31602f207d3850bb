/*
 * Functions for the sync-event-after-auth namespace that turn auth changes, errors and sync
 * results into maps of requested operations. The two auth handlers take a context and an auth
 * update and, when the username changed, return a :stop-data-sync or :data-sync map holding one
 * :op-id/register-server-events op. Error reporting builds an :op-id/report op unless the ws
 * config swallows the error, or formats a failed sync event and hands it to report-sync-error,
 * looked up by name in the namespace. Most functions first turn a seq argument into a hash map, so
 * both maps and keyword-argument seqs are accepted.
 */
using clojure.lang;

public class UsernameChangeHandler : AFunction {
	internal static Keyword OldUsernameKey = ((Keyword)(Keyword.intern(null, "old-username")));
	internal static Keyword UsernameKey = ((Keyword)(Keyword.intern(null, "username")));
	internal static Keyword RegisterServerEventsKey = ((Keyword)(Keyword.intern("op-id", "register-server-events")));
	internal static Keyword OpIdKey = ((Keyword)(Keyword.intern(null, "op-id")));
	internal static Keyword StopDataSyncKey = ((Keyword)(Keyword.intern(null, "stop-data-sync")));
	internal static Var SomeFn = RT.var("clojure.core", "some?");
	internal static Var SeqFn = RT.var("clojure.core", "seq");
	internal static Var SeqPredicateFn = RT.var("clojure.core", "seq?");
	internal static Var NotEqualsFn = RT.var("clojure.core", "not=");
	/// <summary>
	/// When the user changes, the old user's server events stop.
	/// </summary>
	public override object invoke(object context, object authUpdate) {
		object updateIsSeq = ((IFn)SeqPredicateFn.getRawRoot()).invoke(authUpdate);
		// A seq argument, such as (:old-username "a" :username "b"), becomes the hash map
		// {:old-username "a", :username "b"}; any other value, including a map or nil, is used as
		// it is, and RT.get on nil yields nil.
		object update = (((updateIsSeq is bool) ? (bool)updateIsSeq : updateIsSeq != null) ? (object)PersistentHashMap.create((ISeq)((IFn)SeqFn.getRawRoot()).invoke((ISeq)authUpdate)) : authUpdate);
		object oldUsername = RT.get(update, OldUsernameKey);
		object username = RT.get(update, UsernameKey);
		object changed = ((IFn)NotEqualsFn.getRawRoot()).invoke(oldUsername, username);
		object hadUser = ((IFn)SomeFn.getRawRoot()).invoke(oldUsername);
		// Both tests must hold: old "a" and new "b" gives the stop map, while old nil and new "b"
		// gives nil because there was no previous user, and equal names also give nil.
		if ((changed is bool ? (bool)changed : changed != null) && (hadUser is bool ? (bool)hadUser : hadUser != null)) {
			// Result is {:stop-data-sync [{:op-id :op-id/register-server-events}]}; the op carries
			// no username.
			return RT.mapUniqueKeys(StopDataSyncKey, RT.vector(RT.mapUniqueKeys(OpIdKey, RegisterServerEventsKey)));
		}
		return null;
	}
	public override bool HasArity(int n) {
		switch (n) {
		case 2:
			return true;
		}
		return false;
	}
}

public class ConfigChangeHandler : AFunction {
	internal static Keyword DbKey = ((Keyword)(Keyword.intern(null, "db-kv")));
	internal static Keyword WsKey = ((Keyword)(Keyword.intern(null, "ws")));
	internal static Keyword WsConfigKey = ((Keyword)(Keyword.intern(null, "ws-config")));
	internal static Keyword OldUsernameKey = ((Keyword)(Keyword.intern(null, "old-username")));
	internal static Keyword DynamicConfigKey = ((Keyword)(Keyword.intern(null, "dynamic-config")));
	internal static Keyword FEnableWsKey = ((Keyword)(Keyword.intern(null, "f-enable-ws")));
	internal static Keyword CommKey = ((Keyword)(Keyword.intern(null, "comm")));
	internal static Keyword UsernameKey = ((Keyword)(Keyword.intern(null, "username")));
	internal static Keyword DataSyncKey = ((Keyword)(Keyword.intern(null, "data-sync")));
	internal static Keyword RegisterServerEventsKey = ((Keyword)(Keyword.intern("op-id", "register-server-events")));
	internal static Keyword OpIdKey = ((Keyword)(Keyword.intern(null, "op-id")));
	internal static Var SeqFn = RT.var("clojure.core", "seq");
	internal static Var SeqPredicateFn = RT.var("clojure.core", "seq?");
	internal static Var NotEqualsFn = RT.var("clojure.core", "not=");
	/// <summary>
	/// When the user changes and websockets are enabled, registers the user's server events over
	/// the websocket configured under the dynamic config's [:comm :ws].
	/// </summary>
	public override object invoke(object context, object authUpdate) {
		object ctxIsSeq = ((IFn)SeqPredicateFn.getRawRoot()).invoke(context);
		// Both the context and the auth update are normalised from a seq to a map in the same way
		// as in UsernameChangeHandler.
		object ctx = (((ctxIsSeq is bool) ? (bool)ctxIsSeq : ctxIsSeq != null) ? (object)PersistentHashMap.create((ISeq)((IFn)SeqFn.getRawRoot()).invoke((ISeq)context)) : context);
		object updateIsSeq = ((IFn)SeqPredicateFn.getRawRoot()).invoke(authUpdate);
		object update = (((updateIsSeq is bool) ? (bool)updateIsSeq : updateIsSeq != null) ? (object)PersistentHashMap.create((ISeq)((IFn)SeqFn.getRawRoot()).invoke((ISeq)authUpdate)) : authUpdate);
		object dbKv = RT.get(ctx, DbKey);
		object fEnableWs = RT.get(ctx, FEnableWsKey);
		object oldUsername = RT.get(update, OldUsernameKey);
		object username = RT.get(update, UsernameKey);
		object changed = ((IFn)NotEqualsFn.getRawRoot()).invoke(oldUsername, username);
		// No some? check here, so a first login (old nil, new "b") still goes on; only equal
		// usernames stop at this point.
		if (!(changed is bool ? (bool)changed : changed != null)) {
			return null;
		}
		// f-enable-ws is called with no arguments, and only once the username has changed; a
		// missing function counts as disabled, as does a nil or false result.
		object enabled = fEnableWs == null ? null : ((IFn)fEnableWs).invoke();
		if (!(enabled is bool ? (bool)enabled : enabled != null)) {
			return null;
		}
		// db-kv must be present in the context because it is called as a one-argument function
		// with :dynamic-config; a missing :comm or :ws level just leaves wsConfig nil.
		object wsConfig = RT.get(RT.get(((IFn)dbKv).invoke(DynamicConfigKey), CommKey), WsKey);
		// Result is {:data-sync [{:op-id :op-id/register-server-events, :username username,
		// :ws-config wsConfig}]}, where wsConfig may be nil.
		return RT.mapUniqueKeys(DataSyncKey, RT.vector(RT.mapUniqueKeys(OpIdKey, RegisterServerEventsKey, UsernameKey, username, WsConfigKey, wsConfig)));
	}
	public override bool HasArity(int n) {
		switch (n) {
		case 2:
			return true;
		}
		return false;
	}
}

/// <summary>
/// Predicate handed to clojure.core/some: includes? searches the error field for the given text, so
/// the field must be set before the first call.
/// </summary>
public class ErrorMessageMatcher : AFunction {
	internal static Var IncludesFn = RT.var("clojure.string", "includes?");
	/// <summary>
	/// Set by StatisticsEventFilter to the str form of the error being reported.
	/// </summary>
	internal string error;
	public override object invoke(object text) {
		return ((IFn)IncludesFn.getRawRoot()).invoke(error, text);
	}
	public override bool HasArity(int n) {
		switch (n) {
		case 1:
			return true;
		}
		return false;
	}
}

public class StatisticsEventFilter : AFunction {
	internal static Keyword ReportOpIdKey = ((Keyword)(Keyword.intern("op-id", "report")));
	internal static Keyword StatisticIdKey = ((Keyword)(Keyword.intern("event", "statistic-id")));
	internal static Keyword DbKey = ((Keyword)(Keyword.intern(null, "db-kv")));
	internal static Keyword WsKey = ((Keyword)(Keyword.intern(null, "ws")));
	internal static Keyword DynamicConfigKey = ((Keyword)(Keyword.intern(null, "dynamic-config")));
	internal static Keyword StatisticsActionKey = ((Keyword)(Keyword.intern("action", "statistics")));
	internal static Keyword CommKey = ((Keyword)(Keyword.intern(null, "comm")));
	internal static Keyword UsernameKey = ((Keyword)(Keyword.intern(null, "username")));
	internal static Keyword TypeKey = ((Keyword)(Keyword.intern(null, "type")));
	internal static Keyword AuthKey = ((Keyword)(Keyword.intern(null, "auth")));
	internal static Keyword ContentKey = ((Keyword)(Keyword.intern("event", "content")));
	internal static Keyword UserNameKey = ((Keyword)(Keyword.intern("user", "name")));
	internal static Keyword DataSyncKey = ((Keyword)(Keyword.intern(null, "data-sync")));
	internal static Keyword LibKey = ((Keyword)(Keyword.intern(null, "lib")));
	internal static Keyword OpIdKey = ((Keyword)(Keyword.intern(null, "op-id")));
	internal static Keyword SwallowErrorsKey = ((Keyword)(Keyword.intern(null, "swallow-errors")));
	internal static Var StrFn = RT.var("clojure.core", "str");
	internal static Var SomeFn = RT.var("clojure.core", "some");
	internal static Var SeqFn = RT.var("clojure.core", "seq");
	internal static Var IncludesFn = RT.var("clojure.string", "includes?");
	internal static Var SeqPredicateFn = RT.var("clojure.core", "seq?");
	/// <summary>
	/// Reports error as a statistics event of the websocket library in use, unless it contains one
	/// of the errors the ws config swallows.
	/// </summary>
	public override object invoke(object context, object error) {
		object ctxIsSeq = ((IFn)SeqPredicateFn.getRawRoot()).invoke(context);
		object ctx = (((ctxIsSeq is bool) ? (bool)ctxIsSeq : ctxIsSeq != null) ? (object)PersistentHashMap.create((ISeq)((IFn)SeqFn.getRawRoot()).invoke((ISeq)context)) : context);
		object dbKv = RT.get(ctx, DbKey);
		// Same db-kv lookup of [:comm :ws] under :dynamic-config as in ConfigChangeHandler; :lib
		// and :swallow-errors are read from that map.
		object wsConfig = RT.get(RT.get(((IFn)dbKv).invoke(DynamicConfigKey), CommKey), WsKey);
		object lib = RT.get(wsConfig, LibKey);
		// A collection of substrings; when it is nil or empty, some returns nil and the error is
		// reported.
		object swallowErrors = RT.get(wsConfig, SwallowErrorsKey);
		ErrorMessageMatcher matcher = new ErrorMessageMatcher();
		// str turns the error, whatever its type, into text that includes? can search.
		matcher.error = (string)((IFn)StrFn.getRawRoot()).invoke(error);
		// A fresh matcher is built for each call; e.g. swallowErrors ["timeout"] with error text
		// "read timeout" makes some return true, so nil is returned and nothing is reported.
		object swallowed = ((IFn)SomeFn.getRawRoot()).invoke(matcher, swallowErrors);
		if (swallowed is bool ? (bool)swallowed : swallowed != null) {
			return null;
		}
		// The username comes from a second call to db-kv, with :auth, and not from the context.
		object username = RT.get(((IFn)dbKv).invoke(AuthKey), UsernameKey);
		// The statistic id joins "ws," with the lib, e.g. lib "a" gives "ws,a"; :event/content
		// holds the error itself, not its string form.
		return RT.mapUniqueKeys(DataSyncKey, RT.vector(RT.mapUniqueKeys(OpIdKey, ReportOpIdKey, UserNameKey, username, TypeKey, StatisticsActionKey, StatisticIdKey, ((IFn)StrFn.getRawRoot()).invoke("ws,", lib), ContentKey, error)));
	}
	public override bool HasArity(int n) {
		switch (n) {
		case 2:
			return true;
		}
		return false;
	}
}

/// <summary>
/// Formats error info as class and message joined by a comma: {:ex-class "E" :ex-message "boom"}
/// gives "E,boom", and a nil, false or missing message gives "E,unknown". invoke forwards to
/// invokeTyped, which returns the string.
/// </summary>
public class ExceptionMessageFormatter : AFunction, Magic.Function<string, object> {
	internal static Keyword ExClassKey = ((Keyword)(Keyword.intern(null, "ex-class")));
	internal static Keyword ExMessageKey = ((Keyword)(Keyword.intern(null, "ex-message")));
	internal static Var StrFn = RT.var("clojure.core", "str");
	internal static Var SeqFn = RT.var("clojure.core", "seq");
	internal static Var SeqPredicateFn = RT.var("clojure.core", "seq?");
	public virtual string invokeTyped(object errorInfo) {
		object infoArg = errorInfo;
		object isSeq = ((IFn)SeqPredicateFn.getRawRoot()).invoke(infoArg);
		object infoMap = ((((isSeq is bool) ? (bool)isSeq : isSeq != null))?(object)(((object)(IPersistentMap)PersistentHashMap.create((ISeq)((IFn)SeqFn.getRawRoot()).invoke((ISeq)infoArg))))
		:(object)infoArg);
		object exClass = RT.get(infoMap, ExClassKey);
		object exMessage = RT.get(infoMap, ExMessageKey);
		IFn strFn = ((IFn)StrFn.getRawRoot());
		object classPart = exClass;
		string separator = ",";
		object message = exMessage;
		object messageTest = message;
		return (string)(object)(strFn).invoke(classPart, separator, ((((messageTest is bool) ? (bool)messageTest : messageTest != null))?(object)(message)
		:(object)("unknown")));
	}
	public override object invoke(object errorInfo) {
		return invokeTyped(errorInfo);
	}
	public override bool HasArity(int n) {
		switch (n) {
		case 1:
			return true;
		}
		return false;
	}
}

public class SyncDataErrorReporter : AFunction {
	internal static Keyword SyncDataKey = ((Keyword)(Keyword.intern(null, "sync-data")));
	internal static Keyword SyncResultKey = ((Keyword)(Keyword.intern(null, "sync-result")));
	/// <summary>
	/// Both vars are looked up by name in the namespace, so they must be defined there before
	/// invoke runs.
	/// </summary>
	internal static Var SyncDataToErrMsgFn = RT.var("nornerio.integrated-client.design.sync-event-after-auth", "sync-data->err-msg");
	internal static Var SeqFn = RT.var("clojure.core", "seq");
	internal static Var ReportSyncErrorFn = RT.var("nornerio.integrated-client.design.sync-event-after-auth", "report-sync-error");
	internal static Var SeqPredicateFn = RT.var("clojure.core", "seq?");
	internal static Var FormatFn = RT.var("clojure.core", "format");
	/// <summary>
	/// A truthy :sync-result means success and returns nil; nil or false calls report-sync-error
	/// with sys and "sync-err," followed by the text that sync-data-&gt;err-msg makes from
	/// :sync-data.
	/// </summary>
	public override object invoke(object sys, object syncEvent) {
		object eventArg = syncEvent;
		object isSeq = ((IFn)SeqPredicateFn.getRawRoot()).invoke(eventArg);
		object eventMap = ((((isSeq is bool) ? (bool)isSeq : isSeq != null))?(object)(((object)(IPersistentMap)PersistentHashMap.create((ISeq)((IFn)SeqFn.getRawRoot()).invoke((ISeq)eventArg))))
		:(object)eventArg);
		object syncResult = RT.get(eventMap, SyncResultKey);
		object syncData = RT.get(eventMap, SyncDataKey);
		object resultTest = syncResult;
		return ((((resultTest is bool) ? (bool)resultTest : resultTest != null))?(object)(null)
		:(object)(((IFn)ReportSyncErrorFn.getRawRoot()).invoke(sys, ((IFn)FormatFn.getRawRoot()).invoke("sync-err,%s", ((IFn)SyncDataToErrMsgFn.getRawRoot()).invoke(syncData)))));
	}
	public override bool HasArity(int n) {
		switch (n) {
		case 2:
			return true;
		}
		return false;
	}
}

public class SubscriptionErrorReporter : AFunction {
	internal static Keyword SyncDataKey = ((Keyword)(Keyword.intern(null, "sync-data")));
	internal static Keyword SyncResultKey = ((Keyword)(Keyword.intern(null, "sync-result")));
	internal static Var SyncDataToErrMsgFn = RT.var("nornerio.integrated-client.design.sync-event-after-auth", "sync-data->err-msg");
	internal static Var SeqFn = RT.var("clojure.core", "seq");
	/// <summary>
	/// This field also names report-sync-error, so the same function receives both kinds of report
	/// and only the "sub-err," prefix tells them apart.
	/// </summary>
	internal static Var ReportSubErrorFn = RT.var("nornerio.integrated-client.design.sync-event-after-auth", "report-sync-error");
	internal static Var SeqPredicateFn = RT.var("clojure.core", "seq?");
	internal static Var FormatFn = RT.var("clojure.core", "format");
	public override object invoke(object sys, object syncEvent) {
		object eventArg = syncEvent;
		object isSeq = ((IFn)SeqPredicateFn.getRawRoot()).invoke(eventArg);
		object eventMap = ((((isSeq is bool) ? (bool)isSeq : isSeq != null))?(object)(((object)(IPersistentMap)PersistentHashMap.create((ISeq)((IFn)SeqFn.getRawRoot()).invoke((ISeq)eventArg))))
		:(object)eventArg);
		object syncResult = RT.get(eventMap, SyncResultKey);
		object syncData = RT.get(eventMap, SyncDataKey);
		object resultTest = syncResult;
		// Same flow as SyncDataErrorReporter: a truthy :sync-result returns nil, otherwise the
		// formatted message and sys go to report-sync-error.
		return ((((resultTest is bool) ? (bool)resultTest : resultTest != null))?(object)(null)
		:(object)(((IFn)ReportSubErrorFn.getRawRoot()).invoke(sys, ((IFn)FormatFn.getRawRoot()).invoke("sub-err,%s", ((IFn)SyncDataToErrMsgFn.getRawRoot()).invoke(syncData)))));
	}
	public override bool HasArity(int n) {
		switch (n) {
		case 2:
			return true;
		}
		return false;
	}
}

public class HeartbeatConfigUpdater : AFunction {
	internal static Keyword WsConfigKey = ((Keyword)(Keyword.intern(null, "ws-config")));
	internal static Keyword HeartbeatKey = ((Keyword)(Keyword.intern(null, "heartbeat")));
	internal static Keyword IntervalKey = ((Keyword)(Keyword.intern(null, "interval")));
	internal static Keyword TimeoutKey = ((Keyword)(Keyword.intern(null, "timeout")));
	internal static Keyword ReconnectDelayKey = ((Keyword)(Keyword.intern(null, "reconnect-delay")));
	internal static Var SelectKeysFn = RT.var("clojure.core", "select-keys");
	internal static Var MergeFn = RT.var("clojure.core", "merge");
	internal static Var PartialFn = RT.var("clojure.core", "partial");
	internal static Var SeqFn = RT.var("clojure.core", "seq");
	internal static Var SeqPredicateFn = RT.var("clojure.core", "seq?");
	internal static Var UpdateValsFn = RT.var("nornerio.integrated-client.utils", "update-vals");
	internal static Var MultiplyFn = RT.var("clojure.core", "*");
	/// <summary>
	/// The ws config with its heartbeat's interval, timeout and reconnect delay turned from seconds
	/// into milliseconds.
	/// </summary>
	public override object invoke(object config) {
		object confIsSeq = ((IFn)SeqPredicateFn.getRawRoot()).invoke(config);
		object conf = (((confIsSeq is bool) ? (bool)confIsSeq : confIsSeq != null) ? (object)PersistentHashMap.create((ISeq)((IFn)SeqFn.getRawRoot()).invoke((ISeq)config)) : config);
		// Reads :ws-config from the argument and returns only that map, updated, rather than the
		// whole config.
		object wsConfig = RT.get(conf, WsConfigKey);
		object heartbeat = RT.get(wsConfig, HeartbeatKey);
		// select-keys keeps only those of :interval, :timeout and :reconnect-delay that are
		// present, so absent ones are not added as nil.
		object times = ((IFn)SelectKeysFn.getRawRoot()).invoke(heartbeat, RT.vector(IntervalKey, TimeoutKey, ReconnectDelayKey));
		// (partial * 1000) multiplies its argument by 1000, e.g. an interval of 5 becomes 5000; it
		// is handed to update-vals from the utils namespace together with the selected times.
		object scaled = ((IFn)UpdateValsFn.getRawRoot()).invoke(times, ((IFn)PartialFn.getRawRoot()).invoke(MultiplyFn.getRawRoot(), 1000L));
		// merge lets the scaled values replace the originals while any other heartbeat keys stay
		// as they were.
		return RT.assoc(wsConfig, HeartbeatKey, ((IFn)MergeFn.getRawRoot()).invoke(heartbeat, scaled));
	}
	public override bool HasArity(int n) {
		switch (n) {
		case 1:
			return true;
		}
		return false;
	}
}

public class EditScriptPatcher : AFunction {
	internal static Var PatchFn = RT.var("editscript.core", "patch");
	internal static Var EditsToScriptFn = RT.var("editscript.core", "edits->script");
	/// <summary>
	/// edits-&gt;script builds an editscript from the edits, and patch applies it to old, returning
	/// the new value.
	/// </summary>
	public override object invoke(object old, object edits) {
		return ((IFn)PatchFn.getRawRoot()).invoke(old, ((IFn)EditsToScriptFn.getRawRoot()).invoke(edits));
	}
	public override bool HasArity(int n) {
		switch (n) {
		case 2:
			return true;
		}
		return false;
	}
}
