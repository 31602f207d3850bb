/*
 * Turns a received direct event into a map of effects. ReceiveDirectEvent reads the event and
 * sends unversioned events to the legacy branch. For a versioned event it merges the
 * effect-as-data-sync result with a :report pruned by FilterPresent and with an opening map, so
 * the report carries only the fields the event supplied.
 */
using System.Linq;
using clojure.lang;

public class FilterPresent : AFunction
{
	internal static Var NthVar = RT.var("clojure.core", "nth");

	internal static Var NotEmptyVar = RT.var("clojure.core", "not-empty");

	internal static Var SomePredicateVar = RT.var("clojure.core", "some?");

	internal static Var FilterVar = RT.var("clojure.core", "filter");
	
	public FilterPresent()
	{
	}
	
	/// <summary>
	/// The entries of m whose value is present; nil when there are none.
	/// </summary>
	public override object invoke(object m)
	{
		// filter walks the map as a seq of entries, and not-empty turns an empty result into nil;
		// for example {:a 1, :b nil} gives ([:a 1]), and {:b nil} gives nil.
		return ((IFn)NotEmptyVar.getRawRoot()).invoke(((IFn)FilterVar.getRawRoot()).invoke(new PresentValue(), m));
	}

	/// <summary>
	/// True for an entry whose value is not nil.
	/// </summary>
	public class PresentValue : AFunction
	{
		public override object invoke(object entry)
		{
			// Element 1 of an entry is its value. some? rejects only nil, so an entry whose value
			// is false is kept.
			return ((IFn)SomePredicateVar.getRawRoot()).invoke(((IFn)NthVar.getRawRoot()).invoke(entry, 1L));
		}
		public override bool HasArity(int arity)
		{
			return arity == 1;
		}
	}
	public override bool HasArity(int arity)
	{
		if(arity != 1)
			return false;
		else
		{
			return true;
		}
	}
}

/// <summary>
/// Takes two arguments: the data system, which is passed on to effect-as-data-sync, and the call's
/// arguments as a map or as a seq of keys and values.
/// </summary>
public class ReceiveDirectEvent : AFunction {
    internal static Keyword StatisticIdKeyword = Keyword.intern("event", "statistic-id");
    internal static Keyword LocationKeyword = Keyword.intern("event", "location");
    internal static Keyword RawStrKeyword = Keyword.intern(null, "raw-str");
    internal static Keyword StartLineKeyword = Keyword.intern(null, "start-line");
    internal static Keyword ReportKeyword = Keyword.intern(null, "report");
    internal static Keyword SourceSpanKeyword = Keyword.intern(null, "source-span");
    internal static Keyword ElseKeyword = Keyword.intern(null, "else");
    internal static Keyword EndColumnKeyword = Keyword.intern(null, "end-column");
    internal static Keyword TypeKeyword = Keyword.intern(null, "type");
    internal static Keyword ReceiveDirectEventKeyword = Keyword.intern("action", "receive-direct-event");
    internal static Keyword FromKeyword = Keyword.intern("event", "from");
    internal static Keyword SyncKeyword = Keyword.intern(null, "sync");
    internal static Keyword ColumnKeyword = Keyword.intern(null, "column");
    internal static Keyword EventKeyword = Keyword.intern(null, "event");
    internal static Keyword RawEventKeyword = Keyword.intern(null, "raw-event");
    internal static Keyword LineKeyword = Keyword.intern(null, "line");
    internal static Keyword NewLegacySseEventKeyword = Keyword.intern(null, "new-legacy-sse-event");
    internal static Keyword EndLineKeyword = Keyword.intern(null, "end-line");
    internal static Keyword StartColumnKeyword = Keyword.intern(null, "start-column");
    internal static Keyword VersionKeyword = Keyword.intern("event", "version");
    internal static Keyword EnsureKeyword = Keyword.intern(null, "ensure");
    internal static Keyword EventSyncKeyword = Keyword.intern("event", "sync");
    internal static Keyword SyncHyperlinkKeyword = Keyword.intern(null, "sync-hyperlink");
    internal static Var NthVar = RT.var("clojure.core", "nth");
    internal static Var IntoVar = RT.var("clojure.core", "into");
    internal static Var EffectAsDataSyncVar = RT.var("nornerio.data-sync.sync-source.server-event", "effect-as-data-sync");
    internal static Var MergeVar = RT.var("clojure.core", "merge");
    internal static Var OpenWhenReceivedVar = RT.var("nornerio.data-sync.sync-source.server-event", "open-when-received");
    internal static Var NotEmptyVar = RT.var("clojure.core", "not-empty");
    internal static Var ReadStringVar = RT.var("clojure.edn", "read-string");
    internal static Var SomePredicateVar = RT.var("clojure.core", "some?");
    internal static Var NumberPredicateVar = RT.var("clojure.core", "number?");
    internal static Var SeqVar = RT.var("clojure.core", "seq");
    internal static Var MapVar = RT.var("clojure.core", "map");
    internal static Var FilterVar = RT.var("clojure.core", "filter");
    internal static Var SeqPredicateVar = RT.var("clojure.core", "seq?");
    public ReceiveDirectEvent() {
    }
    /// <summary>
    /// A direct event (EDN text under :raw-str, or read already): a versioned one is handled here,
    /// its own data-sync effects merged with a :report of its receipt and either the hyperlinks to
    /// sync first (opened when synced) or its when-received hyperlink; any other goes to the
    /// legacy C# handler.
    /// </summary>
    public override object invoke(object dataSys, object args) {
        object isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(args);
        // A seq of alternating keys and values becomes a hash map, as Clojure keyword arguments
        // do; a map is used as it is.
        object argMap = (isSeq is bool ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)args)) : args;
        object rawEvent = RT.get(argMap, RawEventKeyword);
        object rawStr = RT.get(rawEvent, RawStrKeyword);
        // When :raw-str is present it is parsed with clojure.edn/read-string; otherwise the raw
        // event is taken as already read, and a nil raw event gives a nil event.
        object @event = rawStr != null ? ((IFn)ReadStringVar.getRawRoot()).invoke(rawStr) : rawEvent;
        object version = RT.get(@event, VersionKeyword);
        // Only a numeric :event/version selects the new path. A missing version, or a string such
        // as "2", yields {:new-legacy-sse-event {:event event}} and nothing else runs.
        if (!RT.booleanCast(((IFn)NumberPredicateVar.getRawRoot()).invoke(version))) {
            return RT.mapUniqueKeys(NewLegacySseEventKeyword, RT.mapUniqueKeys(EventKeyword, @event));
        }
        // The :type entry is always non-nil, so the filtered seq is never empty, and into {}
        // rebuilds a map from the kept entries. For an event with only :event/from "x", the report
        // is {:type :action/receive-direct-event, :event/from "x"}.
        object report = ((IFn)IntoVar.getRawRoot()).invoke(PersistentArrayMap.EMPTY, new FilterPresent().invoke(RT.mapUniqueKeys(TypeKeyword, ReceiveDirectEventKeyword, StatisticIdKeyword, RT.get(@event, StatisticIdKeyword), FromKeyword, RT.get(@event, FromKeyword), LocationKeyword, RT.get(@event, LocationKeyword))));
        // not-empty makes an empty :event/sync collection count as absent, so such an event falls
        // to the when-received branch.
        object sync = ((IFn)NotEmptyVar.getRawRoot()).invoke(RT.get(@event, EventSyncKeyword));
        // The :sync and :ensure values are read with unqualified keys from the sync map and
        // bundled with the whole event under :sync-hyperlink.
        object opening = RT.booleanCast(sync)
            ? RT.mapUniqueKeys(SyncHyperlinkKeyword, RT.mapUniqueKeys(SyncKeyword, RT.get(sync, SyncKeyword), EnsureKeyword, RT.get(sync, EnsureKeyword), RawEventKeyword, @event))
            : ((IFn)OpenWhenReceivedVar.getRawRoot()).invoke(@event);
        // merge lets later maps win, so :report and the opening replace any same-named keys from
        // the multimethod result. A nil result from the :default method still yields a map,
        // because the later arguments are non-nil.
        return ((IFn)MergeVar.getRawRoot()).invoke(((IFn)EffectAsDataSyncVar.getRawRoot()).invoke(dataSys, @event), RT.mapUniqueKeys(ReportKeyword, report), opening);
    }
    public override bool HasArity(int arity) {
        if (arity != 2)
            return false;
        else {
            return true;
        }
    }
}
