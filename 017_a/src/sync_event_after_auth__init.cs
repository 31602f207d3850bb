using clojure.lang;

/// <summary>
/// Two-argument handler whose keys compare an old username with the current one and name a
/// stop-data-sync step and the register-server-events operation id.
/// </summary>
public class UsernameChangeHandler : AFunction {
	internal static Keyword OldUsernameKey = ((Keyword)(Keyword.intern(null, "old-username")));
	internal static Keyword UsernameKey = ((Keyword)(Keyword.intern(null, "username")));
	internal static Keyword RegisterServerEventsKey = ((Keyword)(Keyword.intern("op-id", "register-server-events")));
	internal static Keyword OpIdKey = ((Keyword)(Keyword.intern(null, "op-id")));
	internal static Keyword StopDataSyncKey = ((Keyword)(Keyword.intern(null, "stop-data-sync")));
	internal static Var SomeFn = ((Var)RT.var("clojure.core", "some?"));
	internal static Var SeqFn = ((Var)RT.var("clojure.core", "seq"));
	internal static Var SeqPredicateFn = ((Var)RT.var("clojure.core", "seq?"));
	internal static Var NotEqualsFn = ((Var)RT.var("clojure.core", "not="));
	public override bool HasArity(int n) {
		switch (n) {
		case 2:
			return true;
		}
		return false;
	}
}

/// <summary>
/// Two-argument handler working on the key-value store, websocket config, dynamic config and the
/// data-sync component when the username or config changes.
/// </summary>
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
	internal static Var SeqFn = ((Var)RT.var("clojure.core", "seq"));
	internal static Var SeqPredicateFn = ((Var)RT.var("clojure.core", "seq?"));
	internal static Var NotEqualsFn = ((Var)RT.var("clojure.core", "not="));
	public override bool HasArity(int n) {
		switch (n) {
		case 2:
			return true;
		}
		return false;
	}
}

/// <summary>
/// The captured error string is the haystack and the argument is the needle, so this answers
/// whether error contains text.
/// </summary>
public class ErrorMessageMatcher : AFunction {
	internal static Var IncludesFn = ((Var)RT.var("clojure.string", "includes?"));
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

/// <summary>
/// Two-argument handler built around statistics events: it reads the event content, user name and
/// auth type, and passes the swallow-errors option.
/// </summary>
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
	internal static Var StrFn = ((Var)RT.var("clojure.core", "str"));
	internal static Var SomeFn = ((Var)RT.var("clojure.core", "some"));
	internal static Var SeqFn = ((Var)RT.var("clojure.core", "seq"));
	internal static Var IncludesFn = ((Var)RT.var("clojure.string", "includes?"));
	internal static Var SeqPredicateFn = ((Var)RT.var("clojure.core", "seq?"));
	public override bool HasArity(int n) {
		switch (n) {
		case 2:
			return true;
		}
		return false;
	}
}

/// <summary>
/// Builds "class,message" from an error map, for example {:ex-class Foo :ex-message "bad"} gives
/// "Foo,bad".
/// </summary>
public class ExceptionMessageFormatter : AFunction, Magic.Function<string, object> {
	internal static Keyword ExClassKey = ((Keyword)(Keyword.intern(null, "ex-class")));
	internal static Keyword ExMessageKey = ((Keyword)(Keyword.intern(null, "ex-message")));
	internal static Var StrFn = ((Var)RT.var("clojure.core", "str"));
	internal static Var SeqFn = ((Var)RT.var("clojure.core", "seq"));
	internal static Var SeqPredicateFn = ((Var)RT.var("clojure.core", "seq?"));
	public virtual string invokeTyped(object errorInfo) {
		object infoArg = errorInfo;
		object isSeq = ((IFn)SeqPredicateFn.getRawRoot()).invoke(infoArg);
		// A seq argument, as in keyword-argument destructuring, is turned into a map; a map is
		// used as is. An odd-length seq makes PersistentHashMap.create throw.
		object infoMap = ((((isSeq is bool) ? (bool)isSeq : isSeq != null))?(object)(((object)(IPersistentMap)PersistentHashMap.create((ISeq)((IFn)SeqFn.getRawRoot()).invoke((ISeq)infoArg))))
		:(object)infoArg);
		object exClass = RT.get(infoMap, ExClassKey);
		object exMessage = RT.get(infoMap, ExMessageKey);
		IFn strFn = ((IFn)StrFn.getRawRoot());
		object classPart = exClass;
		string separator = ",";
		object message = exMessage;
		object messageTest = message;
		// A nil or false message becomes "unknown", for example "Foo,unknown". A nil class becomes
		// an empty string, giving ",bad".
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

/// <summary>
/// Reports only when :sync-result is nil or false; any other value returns null and reports
/// nothing.
/// </summary>
public class SyncDataErrorReporter : AFunction {
	internal static Keyword SyncDataKey = ((Keyword)(Keyword.intern(null, "sync-data")));
	internal static Keyword SyncResultKey = ((Keyword)(Keyword.intern(null, "sync-result")));
	internal static Var SyncDataToErrMsgFn = ((Var)RT.var("nornerio.integrated-client.design.sync-event-after-auth", "sync-data->err-msg"));
	internal static Var SeqFn = ((Var)RT.var("clojure.core", "seq"));
	internal static Var ReportSyncErrorFn = ((Var)RT.var("nornerio.integrated-client.design.sync-event-after-auth", "report-sync-error"));
	internal static Var SeqPredicateFn = ((Var)RT.var("clojure.core", "seq?"));
	internal static Var FormatFn = ((Var)RT.var("clojure.core", "format"));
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

/// <summary>
/// Same logic as the sync reporter, and it calls the same report-sync-error var; only the
/// "sub-err," prefix tells the two apart.
/// </summary>
public class SubscriptionErrorReporter : AFunction {
	internal static Keyword SyncDataKey = ((Keyword)(Keyword.intern(null, "sync-data")));
	internal static Keyword SyncResultKey = ((Keyword)(Keyword.intern(null, "sync-result")));
	internal static Var SyncDataToErrMsgFn = ((Var)RT.var("nornerio.integrated-client.design.sync-event-after-auth", "sync-data->err-msg"));
	internal static Var SeqFn = ((Var)RT.var("clojure.core", "seq"));
	internal static Var ReportSubErrorFn = ((Var)RT.var("nornerio.integrated-client.design.sync-event-after-auth", "report-sync-error"));
	internal static Var SeqPredicateFn = ((Var)RT.var("clojure.core", "seq?"));
	internal static Var FormatFn = ((Var)RT.var("clojure.core", "format"));
	public override object invoke(object sys, object syncEvent) {
		object eventArg = syncEvent;
		object isSeq = ((IFn)SeqPredicateFn.getRawRoot()).invoke(eventArg);
		object eventMap = ((((isSeq is bool) ? (bool)isSeq : isSeq != null))?(object)(((object)(IPersistentMap)PersistentHashMap.create((ISeq)((IFn)SeqFn.getRawRoot()).invoke((ISeq)eventArg))))
		:(object)eventArg);
		object syncResult = RT.get(eventMap, SyncResultKey);
		object syncData = RT.get(eventMap, SyncDataKey);
		object resultTest = syncResult;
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

/// <summary>
/// One-argument function over ws-config heartbeat settings: it selects interval, timeout and
/// reconnect-delay, scales them with *, and merges them back.
/// </summary>
public class HeartbeatConfigUpdater : AFunction {
	internal static Keyword WsConfigKey = ((Keyword)(Keyword.intern(null, "ws-config")));
	internal static Keyword HeartbeatKey = ((Keyword)(Keyword.intern(null, "heartbeat")));
	internal static Keyword IntervalKey = ((Keyword)(Keyword.intern(null, "interval")));
	internal static Keyword TimeoutKey = ((Keyword)(Keyword.intern(null, "timeout")));
	internal static Keyword ReconnectDelayKey = ((Keyword)(Keyword.intern(null, "reconnect-delay")));
	internal static Var SelectKeysFn = ((Var)RT.var("clojure.core", "select-keys"));
	internal static Var MergeFn = ((Var)RT.var("clojure.core", "merge"));
	internal static Var PartialFn = ((Var)RT.var("clojure.core", "partial"));
	internal static Var SeqFn = ((Var)RT.var("clojure.core", "seq"));
	internal static Var SeqPredicateFn = ((Var)RT.var("clojure.core", "seq?"));
	internal static Var UpdateValsFn = ((Var)RT.var("nornerio.integrated-client.utils", "update-vals"));
	internal static Var MultiplyFn = ((Var)RT.var("clojure.core", "*"));
	public override bool HasArity(int n) {
		switch (n) {
		case 1:
			return true;
		}
		return false;
	}
}

/// <summary>
/// Rebuilds a value: edits are turned into an editscript script and applied to old. The edits must
/// come from the same editscript library, or edits-&gt;script rejects them.
/// </summary>
public class EditScriptPatcher : AFunction {
	internal static Var PatchFn = ((Var)RT.var("editscript.core", "patch"));
	internal static Var EditsToScriptFn = ((Var)RT.var("editscript.core", "edits->script"));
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
