using clojure.lang;

/// <summary>
/// Backs nornerio.perform/close-timeline: stops a timeline at most once and returns one merged map
/// describing the timeline update and, when a perform is linked, that perform's next record.
/// </summary>
public class CloseTimelineFunction : AFunction {
	/// <summary>
	/// Used both to call db-kv for the timeline table and as the first step of the :db/assoc-in
	/// path, so the record written back lands where the next close reads it.
	/// </summary>
	readonly static internal Keyword TimelineKeyword = Keyword.intern("nornerio.perform", "timeline");
	readonly static internal Keyword HyperlinkTypeKey = Keyword.intern("hyperlink", "type");
	readonly static internal Keyword TimelineStopEventIdKey = Keyword.intern("event-id", "timeline-stop");
	readonly static internal Keyword DbKvKey = Keyword.intern(null, "db-kv");
	readonly static internal Keyword EventIdKey = Keyword.intern(null, "event-id");
	readonly static internal Keyword StartLineKey = Keyword.intern(null, "start-line");
	readonly static internal Keyword PerformIdKey = Keyword.intern(null, "perform-id");
	readonly static internal Keyword SourceSpanKey = Keyword.intern(null, "source-span");
	readonly static internal Keyword RunKey = Keyword.intern(null, "run");
	readonly static internal Keyword TimerIdsKey = Keyword.intern(null, "timer-ids");
	readonly static internal Keyword StopAtKey = Keyword.intern(null, "stop-at");
	readonly static internal Keyword ScriptKey = Keyword.intern(null, "script");
	readonly static internal Keyword TimerIdKey = Keyword.intern(null, "timer-id");
	readonly static internal Keyword EventsKey = Keyword.intern(null, "events");
	readonly static internal Keyword EndColumnKey = Keyword.intern(null, "end-column");
	readonly static internal Keyword ColumnKey = Keyword.intern(null, "column");
	readonly static internal Keyword DbAssocInKey = Keyword.intern("db", "assoc-in");
	readonly static internal Keyword TimelineIdKey = Keyword.intern(null, "timeline-id");
	readonly static internal Keyword GameTimeKey = Keyword.intern(null, "f-game-time");
	readonly static internal Keyword LineKey = Keyword.intern(null, "line");
	readonly static internal Keyword TimelineRecordKey = Keyword.intern(null, "timeline-record");
	readonly static internal Keyword EndLineKey = Keyword.intern(null, "end-line");
	readonly static internal Keyword StartColumnKey = Keyword.intern(null, "start-column");
	readonly static internal Keyword PerformKey = Keyword.intern("nornerio.perform", "perform");
	readonly static internal Keyword HyperlinkKey = Keyword.intern(null, "hyperlink");
	readonly static internal Keyword DbTxKey = Keyword.intern(null, "db-tx");
	readonly static internal Keyword TimerCloserTypeKey = Keyword.intern("hyperlink.type", "timer-closer");


	/// <summary>
	/// Vars are resolved by namespace and name when the class loads, but getRawRoot is read at each
	/// call, so a later bindRoot on any of them takes effect here without reloading.
	/// </summary>
	readonly static internal Var NextPerformRecordVar = RT.var("nornerio.perform", "next-perform-record");
	readonly static internal Var ConcatVar = RT.var("clojure.core", "concat");
	readonly static internal Var AssocVar = RT.var("clojure.core", "assoc");
	readonly static internal Var SeqVar = RT.var("clojure.core", "seq");
	readonly static internal Var MapVar = RT.var("clojure.core", "map");
	readonly static internal Var IsSeqVar = RT.var("clojure.core", "seq?");
	readonly static internal Var AssocInVar = RT.var("clojure.core", "assoc-in");
	readonly static internal Var MergeWithVar = RT.var("clojure.core", "merge-with");

	/// <summary>
	/// Takes a context holding :db-kv and :f-game-time and a timeline holding :timeline-id. Returns
	/// nil if the stored record already has a truthy :stop-at; otherwise it stamps :stop-at with
	/// the current game time and returns a map with :db-tx, :hyperlink and :events keys, merged
	/// with the perform result when the record's script names a perform.
	/// </summary>
	public override object invoke(object context, object timeline)
	{
		// A caller may pass keyword arguments as a flat seq such as (:db-kv f :f-game-time g);
		// seq? detects that case and PersistentHashMap.create pairs the items into a map, as
		// Clojure map destructuring does, while an ordinary map is used unchanged.
		object contextIsSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(context);
		// The "is bool ? flag : != null" test is Clojure truthiness: only nil and false count as
		// false.
		object contextMap = (contextIsSeq is bool contextSeqFlag ? contextSeqFlag : contextIsSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)context)) : context;
		object dbKv = RT.get(contextMap, DbKvKey);
		object gameTime = RT.get(contextMap, GameTimeKey);

		object timelineIsSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(timeline);
		object timelineMap = (timelineIsSeq is bool timelineSeqFlag ? timelineSeqFlag : timelineIsSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)timeline)) : timeline;
		object timelineId = RT.get(timelineMap, TimelineIdKey);

		// db-kv must be callable; called with the timeline keyword it yields a map keyed by
		// timeline id. An unknown id gives a nil record, which passes the stop check and becomes
		// just {:stop-at now}.
		object record = RT.get(((IFn)dbKv).invoke(TimelineKeyword), timelineId);
		object recordIsSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(record);
		object recordMap = (recordIsSeq is bool recordSeqFlag ? recordSeqFlag : recordIsSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)record)) : record;
		object script = RT.get(recordMap, ScriptKey);
		object timerIds = RT.get(recordMap, TimerIdsKey);
		object stopAt = RT.get(recordMap, StopAtKey);

		// A truthy :stop-at means the timeline is already closed; returning nil makes repeat calls
		// produce no second stop event and no second set of timer closers. A :stop-at of false
		// counts as open.
		if (stopAt is bool stoppedFlag ? stoppedFlag : stopAt != null)
			return null;

		// f-game-time is called once with no arguments, and the same value is used for the
		// timeline record and the perform update so both carry the same stop time.
		object now = ((IFn)gameTime).invoke();
		object stoppedRecord = ((IFn)AssocVar.getRawRoot()).invoke(recordMap, StopAtKey, now);
		// map over timer-ids is lazy: each id is passed to a TimerCloserFn instance only when the
		// seq is consumed, and nil timer-ids yields an empty seq. The instance carries
		// source-position metadata. The result is stored under :hyperlink.
		object timerClosers = ((IFn)MapVar.getRawRoot()).invoke(
			((IObj)new TimerCloserFn()).withMeta(
				(IPersistentMap)RT.mapUniqueKeys(
					new object[]
					{
						LineKey,
						146,
						ColumnKey,
						31,
						SourceSpanKey,
						RT.mapUniqueKeys(
							new object[]
							{
								StartLineKey,
								146,
								StartColumnKey,
								31,
								EndLineKey,
								147,
								EndColumnKey,
								60
							}
						)
					}
				)
			),
			timerIds
		);
		// The stop event is the caller's timeline map with :event-id set to
		// :event-id/timeline-stop and the stopped record added, so any other keys of the incoming
		// map are carried into the event.
		object stopEvent = ((IFn)AssocVar.getRawRoot()).invoke(timelineMap, EventIdKey, TimelineStopEventIdKey, TimelineRecordKey, stoppedRecord);
		// The keyword is called on the script to read :perform-id; a nil script or missing key
		// gives nil and skips the perform update below.
		object performId = ((IFn)PerformIdKey).invoke(script);

		// The :db-tx vector holds one operation, [:db/assoc-in [timeline-keyword timelineId]
		// stoppedRecord], which replaces the whole stored record with the stamped copy.
		object timelineTx = RT.mapUniqueKeys(
			new object[]
			{
				DbTxKey,
				RT.vector(
					new object[]
					{
						RT.vector(
							new object[]
							{
								DbAssocInKey,
								RT.vector(
									new object[]
									{
										TimelineKeyword,
										timelineId
									}
								),
								stoppedRecord
							}
						)
					}
				),
				HyperlinkKey,
				timerClosers,
				EventsKey,
				RT.vector(
					new object[]
					{
						stopEvent
					}
				)
			}
		);

		// Under the stored perform record, the stopped timeline record is placed at [:run
		// timelineId], and the result is passed with the same now to next-perform-record. A
		// perform id missing from the perform table makes assoc-in start from nil, giving {:run
		// {timelineId stoppedRecord}}.
		object performTx = (performId is bool performFlag ? performFlag : performId != null)
			? ((IFn)NextPerformRecordVar.getRawRoot()).invoke(
				((IFn)AssocInVar.getRawRoot()).invoke(
					RT.get(((IFn)dbKv).invoke(PerformKey), performId),
					RT.vector(new object[] { RunKey, timelineId }),
					stoppedRecord
				),
				now
			)
			: null;

		// merge-with concat keeps keys found in only one map and concatenates values under shared
		// keys; for example :db-tx [a] and :db-tx [b] become the seq (a b), no longer a vector. A
		// nil performTx leaves timelineTx as it is.
		return ((IFn)MergeWithVar.getRawRoot()).invoke(ConcatVar.getRawRoot(), timelineTx, performTx);
	}

	/// <summary>
	/// Only the two-argument form is implemented.
	/// </summary>
	public override bool HasArity(int arity)
	{
		return arity == 2;
	}
}

namespace nornerio
{
    /// <summary>
    /// Installs close-timeline; eval has to run before callers or the timeline-closer handler
    /// invoke it.
    /// </summary>
    static public class perform_expr_6
    {
        static public void eval()
        {
            // RT.var interns the var if it does not exist yet, so this works before anything else
            // has referenced the name.
            Var closeTimelineVar = RT.var("nornerio.perform", "close-timeline");
            // bindRoot replaces any previous root, and handlers reading getRawRoot pick up this
            // instance on their next call.
            closeTimelineVar.bindRoot(new CloseTimelineFunction());
            // setMeta replaces the var's metadata as a whole; arglists records the two
            // destructured arguments (context keys db-kv and f-game-time, and a timeline needing
            // timeline-id) along with the source position.
            closeTimelineVar.setMeta(
				       (IPersistentMap)RT.mapUniqueKeys(
				       		new object[]
				       		{
				               Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new object[]
				       		    {
				                   RT.vector(
				                   	new object[]
				                   	{
				                      RT.mapUniqueKeys(
				                      	new object[]
				                      	{
				                          Keyword.intern(null, "keys"), RT.vector(
				                         	new object[]
				                         	{
				                                Symbol.intern(null, "db-kv"),
				                                Symbol.intern(null, "f-game-time")
				                         	})
				                      	}),
				                      RT.mapUniqueKeys(
				                     		new object[]
				                     		{
				                             Keyword.intern(null, "keys"), RT.vector(
				                            	new object[]
				                            	{
				                                   Symbol.intern(null, "timeline-id")
				                            	}),
				                             Keyword.intern(null, "as"), Symbol.intern(null, "timeline")
				                     		})
				                   	})
				       		    }),
				               Keyword.intern(null, "source-span"), RT.mapUniqueKeys(
				               		new object[]
				               		{
				                       Keyword.intern(null, "start-line"), 140,
				                       Keyword.intern(null, "start-column"), 2,
				                       Keyword.intern(null, "end-line"), 159,
				                       Keyword.intern(null, "end-column"), 59
				               		}),
				               Keyword.intern(null, "column"), 2,
				               Keyword.intern(null, "line"), 140,
				               Keyword.intern(null, "file"), @"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/perform-master/src/nornerio/perform.clj"
				       		}));
        }
    }
}

/// <summary>
/// Backs nornerio.perform/close-perform: begins closing a perform by stamping :pre-stop-at and
/// handing the record to next-perform-record, only when neither stop time is set yet.
/// </summary>
public class ClosePerformFunction : AFunction {
	readonly static internal Keyword PreStopAtKey = Keyword.intern(null, "pre-stop-at");
	readonly static internal Keyword DbKvKeyword = Keyword.intern(null, "db-kv");
	readonly static internal Keyword PerformRecordIdKey = Keyword.intern(null, "perform-id");
	readonly static internal Keyword StopAtTimeKey = Keyword.intern(null, "stop-at");
	readonly static internal Keyword GameTimeFieldKey = Keyword.intern(null, "f-game-time");
	readonly static internal Keyword PerformTagKey = Keyword.intern("nornerio.perform", "perform");


	readonly static internal Var PerformRecordStepVar = RT.var("nornerio.perform", "next-perform-record");
	readonly static internal Var AssocFn = RT.var("clojure.core", "assoc");
	readonly static internal Var SeqFn = RT.var("clojure.core", "seq");
	readonly static internal Var IsSeqFn = RT.var("clojure.core", "seq?");

	/// <summary>
	/// Looks up the perform record by the :perform-id in the second argument and returns nil when
	/// it is missing or already stopping; otherwise it returns the result of next-perform-record.
	/// </summary>
	public override object invoke(object context, object perform)
	{
		object contextIsSeq = ((IFn)IsSeqFn.getRawRoot()).invoke(context);
		object contextMap = (contextIsSeq is bool contextSeqFlag ? contextSeqFlag : contextIsSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqFn.getRawRoot()).invoke((ISeq)context)) : context;
		object dbKv = RT.get(contextMap, DbKvKeyword);
		object gameTime = RT.get(contextMap, GameTimeFieldKey);

		object performIsSeq = ((IFn)IsSeqFn.getRawRoot()).invoke(perform);
		object performMap = (performIsSeq is bool performSeqFlag ? performSeqFlag : performIsSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqFn.getRawRoot()).invoke((ISeq)perform)) : perform;

		object performId = RT.get(performMap, PerformRecordIdKey);
		// db-kv called with the perform keyword yields a map keyed by perform id; an unknown id
		// gives a nil record.
		object record = RT.get(((IFn)dbKv).invoke(PerformTagKey), performId);
		object recordIsSeq = ((IFn)IsSeqFn.getRawRoot()).invoke(record);
		object recordMap = (recordIsSeq is bool recordSeqFlag ? recordSeqFlag : recordIsSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqFn.getRawRoot()).invoke((ISeq)record)) : record;
		object stopAt = RT.get(recordMap, StopAtTimeKey);
		object preStopAt = RT.get(recordMap, PreStopAtKey);

		// Util.identical against null treats only nil as unset, unlike close-timeline's truthiness
		// test, so a :stop-at of false still blocks closing here.
		bool notStopped = Util.identical(stopAt, null);
		object shouldClose;
		if (!notStopped)
		{
		    shouldClose = Magic.Constants.False;
		}
		else
		{
		    bool notPreStopped = Util.identical(preStopAt, null);
		    // shouldClose is (and (nil? stop-at) (nil? pre-stop-at) record). For example,
		    // {:pre-stop-at 12} gives false, and an empty map {} gives the map itself, which is
		    // truthy.
		    shouldClose = notPreStopped ? recordMap : (object)Magic.Constants.False;
		}

		// A nil record yields nil here, so an unknown perform id returns nil without calling
		// f-game-time.
		if (!(shouldClose is bool closeFlag ? closeFlag : shouldClose != null))
			return null;

		object now = ((IFn)gameTime).invoke();
		// Only :pre-stop-at is set here; :stop-at is left as it was, and the same now is passed as
		// next-perform-record's second argument.
		return ((IFn)PerformRecordStepVar.getRawRoot()).invoke(((IFn)AssocFn.getRawRoot()).invoke(recordMap, PreStopAtKey, now), now);
	}

	public override bool HasArity(int arity)
	{
		return arity == 2;
	}
}

namespace nornerio
{
    /// <summary>
    /// Installs close-perform; the perform-closer hyperlink handler calls it through the var root,
    /// so eval must have run by then.
    /// </summary>
    static public class perform_expr_7
    {
        static public void eval()
        {
            Var closePerformVar = RT.var("nornerio.perform", "close-perform");
            // Replaces any existing root, and later getRawRoot reads see this instance.
            closePerformVar.bindRoot(new ClosePerformFunction());
            // The arglists metadata records a context with db-kv and f-game-time and a perform
            // argument that needs perform-id.
            closePerformVar.setMeta(
				       (IPersistentMap)RT.mapUniqueKeys(
				       		new object[]
				       		{
				               Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new object[]
				       		    {
				                   RT.vector(
				                   	new object[]
				                   	{
				                      RT.mapUniqueKeys(
				                      	new object[]
				                      	{
				                          Keyword.intern(null, "keys"), RT.vector(
				                         	new object[]
				                         	{
				                                Symbol.intern(null, "db-kv"),
				                                Symbol.intern(null, "f-game-time")
				                         	})
				                      	}),
				                      RT.mapUniqueKeys(
				                     		new object[]
				                     		{
				                             Keyword.intern(null, "keys"), RT.vector(
				                            	new object[]
				                            	{
				                                   Symbol.intern(null, "perform-id")
				                            	})
				                     		})
				                   	})
				       		    }),
				               Keyword.intern(null, "source-span"), RT.mapUniqueKeys(
				               		new object[]
				               		{
				                       Keyword.intern(null, "start-line"), 161,
				                       Keyword.intern(null, "start-column"), 2,
				                       Keyword.intern(null, "end-line"), 168,
				                       Keyword.intern(null, "end-column"), 43
				               		}),
				               Keyword.intern(null, "column"), 2,
				               Keyword.intern(null, "line"), 161,
				               Keyword.intern(null, "file"), @"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/perform-master/src/nornerio/perform.clj"
				       		}));
        }
    }
}

/// <summary>
/// Backs nornerio.perform/register-timeline: produces one db transaction that stores a timeline
/// under its perform's script.
/// </summary>
public class RegisterTimelineFunction : AFunction {
	readonly static internal Keyword PerformIdentifierKey = Keyword.intern(null, "perform-id");
	readonly static internal Keyword ScriptNameKey = Keyword.intern(null, "script");
	readonly static internal Keyword DbAssocInPath = Keyword.intern("db", "assoc-in");
	readonly static internal Keyword TimelineIdentifierKey = Keyword.intern(null, "timeline-id");
	readonly static internal Keyword PerformTypeKey = Keyword.intern("nornerio.perform", "perform");
	readonly static internal Keyword DbTransactionKey = Keyword.intern(null, "db-tx");
	readonly static internal Keyword TimelinesKey = Keyword.intern(null, "timelines");


	readonly static internal Var SequenceVar = RT.var("clojure.core", "seq");
	readonly static internal Var IsSequenceVar = RT.var("clojure.core", "seq?");

	/// <summary>
	/// The first argument is ignored; only the timeline's :perform-id and :timeline-id are read.
	/// </summary>
	public override object invoke(object context, object timeline)
	{
		object timelineIsSeq = ((IFn)IsSequenceVar.getRawRoot()).invoke(timeline);
		object timelineMap = (timelineIsSeq is bool timelineSeqFlag ? timelineSeqFlag : timelineIsSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SequenceVar.getRawRoot()).invoke((ISeq)timeline)) : timeline;
		object performId = RT.get(timelineMap, PerformIdentifierKey);
		object timelineId = RT.get(timelineMap, TimelineIdentifierKey);
		// This is (and performId timelineId): a falsy perform id is returned as is, otherwise the
		// timeline id decides.
		object bothIds = (performId is bool performFlag ? performFlag : performId != null) ? timelineId : performId;
		// With {:perform-id 3 :timeline-id 7} the operation is [:db/assoc-in [perform-keyword 3
		// :script :timelines 7] timelineMap], storing the whole timeline map; if either id is
		// missing the result is nil.
		return (bothIds is bool bothFlag ? bothFlag : bothIds != null)
			? (object)RT.mapUniqueKeys(new object[]{DbTransactionKey, RT.vector(new object[]{RT.vector(new object[]{DbAssocInPath, RT.vector(new object[]{PerformTypeKey, performId, ScriptNameKey, TimelinesKey, timelineId}), timelineMap})})})
			: null;
	}

	public override bool HasArity(int arity)
	{
		return arity == 2;
	}
}

namespace nornerio
{
    static public class perform_expr_8
    {
        static public void eval()
        {
            // Installs register-timeline, which the timeline-register hyperlink handler calls
            // through the var root.
            Var registerTimelineVar = RT.var("nornerio.perform", "register-timeline");
            registerTimelineVar.bindRoot(new RegisterTimelineFunction());
            // The arglists metadata names the ignored first argument "_" and the timeline
            // destructured for perform-id and timeline-id.
            registerTimelineVar.setMeta(
				       (IPersistentMap)RT.mapUniqueKeys(
				       		new object[]
				       		{
				               Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new object[]
				       		    {
				                   RT.vector(
				                   	new object[]
				                   	{
				                      Symbol.intern(null, "_"),
				                      RT.mapUniqueKeys(
				                      		new object[]
				                      		{
				                             Keyword.intern(null, "keys"), RT.vector(
				                            	new object[]
				                            	{
				                                   Symbol.intern(null, "perform-id"),
				                                   Symbol.intern(null, "timeline-id")
				                            	}),
				                             Keyword.intern(null, "as"), Symbol.intern(null, "timeline")
				                      		})
				                   	})
				       		    }),
				               Keyword.intern(null, "source-span"), RT.mapUniqueKeys(
				               		new object[]
				               		{
				                       Keyword.intern(null, "start-line"), 170,
				                       Keyword.intern(null, "start-column"), 2,
				                       Keyword.intern(null, "end-line"), 173,
				                       Keyword.intern(null, "end-column"), 95
				               		}),
				               Keyword.intern(null, "column"), 2,
				               Keyword.intern(null, "line"), 170,
				               Keyword.intern(null, "file"), @"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/perform-master/src/nornerio/perform.clj"
				       		}));
        }
    }
}

/// <summary>
/// Handles :hyperlink.type/perform links by passing the link's :hyperlink payload to open-perform.
/// </summary>
public class OpenPerformHyperlinkHandler : AFunction {
	readonly static internal Keyword HyperlinkFieldKey = Keyword.intern(null, "hyperlink");


	readonly static internal Var OpenPerformVar = RT.var("nornerio.perform", "open-perform");
	readonly static internal Var SequenceFnVar = RT.var("clojure.core", "seq");
	readonly static internal Var IsSequenceFnVar = RT.var("clojure.core", "seq?");

	/// <summary>
	/// ctx goes through unchanged; the link is accepted as a map or as a flat key-value seq.
	/// </summary>
	public override object invoke(object ctx, object link)
	{
		object linkIsSeq = ((IFn)IsSequenceFnVar.getRawRoot()).invoke(link);
		object linkMap = (linkIsSeq is bool linkSeqFlag ? linkSeqFlag : linkIsSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SequenceFnVar.getRawRoot()).invoke((ISeq)link)) : link;
		object hyperlink = RT.get(linkMap, HyperlinkFieldKey);
		// open-perform is fetched from its var at call time, so it only has to be bound before the
		// first dispatch.
		return ((IFn)OpenPerformVar.getRawRoot()).invoke(ctx, hyperlink);
	}

	public override bool HasArity(int arity)
	{
		return arity == 2;
	}
}

namespace nornerio
{
    static public class perform_expr_9
    {
        /// <summary>
        /// addMethod replaces any method already registered under the same dispatch value, so
        /// running eval again leaves one handler.
        /// </summary>
        static public void eval()
        {
			((MultiFn)RT.var("nornerio.hyperlink", "open-hyperlink").getRawRoot()).addMethod(Keyword.intern("hyperlink.type", "perform"), new OpenPerformHyperlinkHandler());
        }
    }
}

/// <summary>
/// Handles :hyperlink.type/perform-closer links; the :hyperlink payload is used directly as
/// close-perform's perform argument, so it must carry :perform-id.
/// </summary>
public class ClosePerformHyperlinkHandler : AFunction {
	readonly static internal Keyword HyperlinkRefKey = Keyword.intern(null, "hyperlink");


	readonly static internal Var ClosePerformVar = RT.var("nornerio.perform", "close-perform");
	readonly static internal Var SeqSourceVar = RT.var("clojure.core", "seq");
	readonly static internal Var SeqPredicateVar = RT.var("clojure.core", "seq?");

	/// <summary>
	/// Returns whatever close-perform returns, including nil when the perform is missing or already
	/// stopping.
	/// </summary>
	public override object invoke(object ctx, object link)
	{
		object linkIsSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(link);
		object linkMap = (linkIsSeq is bool linkSeqFlag ? linkSeqFlag : linkIsSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqSourceVar.getRawRoot()).invoke((ISeq)link)) : link;
		object hyperlink = RT.get(linkMap, HyperlinkRefKey);
		return ((IFn)ClosePerformVar.getRawRoot()).invoke(ctx, hyperlink);
	}

	public override bool HasArity(int arity)
	{
		return arity == 2;
	}
}

namespace nornerio
{
    static public class perform_expr_10
    {
        /// <summary>
        /// Registers the perform-closer handler on open-hyperlink under
        /// :hyperlink.type/perform-closer.
        /// </summary>
        static public void eval()
        {
			((MultiFn)RT.var("nornerio.hyperlink", "open-hyperlink").getRawRoot()).addMethod(Keyword.intern("hyperlink.type", "perform-closer"), new ClosePerformHyperlinkHandler());
        }
    }
}

/// <summary>
/// Handles :hyperlink.type/timeline links by passing the :timeline entry of the payload to
/// open-timeline.
/// </summary>
public class OpenTimelineHyperlinkHandler : AFunction {
	readonly static internal Keyword HyperlinkArgKey = Keyword.intern(null, "hyperlink");
	readonly static internal Keyword TimelineKeyArg = Keyword.intern(null, "timeline");


	readonly static internal Var OpenTimelineVar = RT.var("nornerio.perform", "open-timeline");
	readonly static internal Var SeqReaderVar = RT.var("clojure.core", "seq");
	readonly static internal Var SeqCheckVar = RT.var("clojure.core", "seq?");

	public override object invoke(object ctx, object link)
	{
		object linkIsSeq = ((IFn)SeqCheckVar.getRawRoot()).invoke(link);
		object linkMap = (linkIsSeq is bool linkSeqFlag ? linkSeqFlag : linkIsSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqReaderVar.getRawRoot()).invoke((ISeq)link)) : link;
		object hyperlink = RT.get(linkMap, HyperlinkArgKey);
		// Calling the :timeline keyword on the payload gives nil if the payload lacks it or is
		// nil, and open-timeline then receives nil.
		return ((IFn)OpenTimelineVar.getRawRoot()).invoke(ctx, ((IFn)TimelineKeyArg).invoke(hyperlink));
	}

	public override bool HasArity(int arity)
	{
		return arity == 2;
	}
}

namespace nornerio
{
    static public class perform_expr_11
    {
        /// <summary>
        /// Registers the timeline handler on open-hyperlink under :hyperlink.type/timeline.
        /// </summary>
        static public void eval()
        {
			((MultiFn)RT.var("nornerio.hyperlink", "open-hyperlink").getRawRoot()).addMethod(Keyword.intern("hyperlink.type", "timeline"), new OpenTimelineHyperlinkHandler());
        }
    }
}

/// <summary>
/// Handles :hyperlink.type/timeline-closer links; the whole :hyperlink payload is the timeline
/// argument of close-timeline, so it needs :timeline-id, and its other keys carry into the stop
/// event.
/// </summary>
public class CloseTimelineHyperlinkHandler : AFunction {
	readonly static internal Keyword HyperlinkMapKey = Keyword.intern(null, "hyperlink");


	readonly static internal Var SeqReaderFnVar = RT.var("clojure.core", "seq");
	readonly static internal Var SeqCheckFnVar = RT.var("clojure.core", "seq?");
	readonly static internal Var CloseTimelineVar = RT.var("nornerio.perform", "close-timeline");

	public override object invoke(object ctx, object link)
	{
		object linkIsSeq = ((IFn)SeqCheckFnVar.getRawRoot()).invoke(link);
		object linkMap = (linkIsSeq is bool linkSeqFlag ? linkSeqFlag : linkIsSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqReaderFnVar.getRawRoot()).invoke((ISeq)link)) : link;
		object hyperlink = RT.get(linkMap, HyperlinkMapKey);
		// Returns nil when the timeline is already stopped, because close-timeline does.
		return ((IFn)CloseTimelineVar.getRawRoot()).invoke(ctx, hyperlink);
	}

	public override bool HasArity(int arity)
	{
		return arity == 2;
	}
}

namespace nornerio
{
    static public class perform_expr_12
    {
        /// <summary>
        /// Registers the timeline-closer handler on open-hyperlink under
        /// :hyperlink.type/timeline-closer.
        /// </summary>
        static public void eval()
        {
			((MultiFn)RT.var("nornerio.hyperlink", "open-hyperlink").getRawRoot()).addMethod(Keyword.intern("hyperlink.type", "timeline-closer"), new CloseTimelineHyperlinkHandler());
        }
    }
}

/// <summary>
/// Handles :hyperlink.type/timeline-register links by passing the payload's :timeline entry to
/// register-timeline.
/// </summary>
public class RegisterTimelineHyperlinkHandler : AFunction {
	readonly static internal Keyword HyperlinkSourceKey = Keyword.intern(null, "hyperlink");
	readonly static internal Keyword TimelineSourceKey = Keyword.intern(null, "timeline");


	readonly static internal Var RegisterTimelineVar = RT.var("nornerio.perform", "register-timeline");
	readonly static internal Var SeqCollectVar = RT.var("clojure.core", "seq");
	readonly static internal Var SeqTestVar = RT.var("clojure.core", "seq?");

	public override object invoke(object ctx, object link)
	{
		object linkIsSeq = ((IFn)SeqTestVar.getRawRoot()).invoke(link);
		object linkMap = (linkIsSeq is bool linkSeqFlag ? linkSeqFlag : linkIsSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqCollectVar.getRawRoot()).invoke((ISeq)link)) : link;
		object hyperlink = RT.get(linkMap, HyperlinkSourceKey);
		// The timeline pulled from the payload must carry both :perform-id and :timeline-id, or
		// register-timeline returns nil.
		return ((IFn)RegisterTimelineVar.getRawRoot()).invoke(ctx, ((IFn)TimelineSourceKey).invoke(hyperlink));
	}

	public override bool HasArity(int arity)
	{
		return arity == 2;
	}
}

namespace nornerio
{
    static public class perform_expr_13
    {
        /// <summary>
        /// Registers the timeline-register handler on open-hyperlink under
        /// :hyperlink.type/timeline-register.
        /// </summary>
        static public void eval()
        {
			((MultiFn)RT.var("nornerio.hyperlink", "open-hyperlink").getRawRoot()).addMethod(Keyword.intern("hyperlink.type", "timeline-register"), new RegisterTimelineHyperlinkHandler());
        }
    }
}

/// <summary>
/// Returns the whole perform table by calling db-kv with the perform keyword.
/// </summary>
public class PerformFromDbLookup : AFunction {
	readonly static internal Keyword DbKvLookupKey = Keyword.intern(null, "db-kv");
	readonly static internal Keyword PerformLookupKey = Keyword.intern("nornerio.perform", "perform");

	/// <summary>
	/// The second argument is never read, and the first is read with RT.get directly, without the
	/// seq-to-map step used elsewhere.
	/// </summary>
	public override object invoke(object fnMap, object ignored)
	{
		object dbKv = RT.get(fnMap, DbKvLookupKey);
		return ((IFn)dbKv).invoke(PerformLookupKey);
	}

	public override bool HasArity(int arity)
	{
		return arity == 2;
	}
}

/// <summary>
/// Extracts db-kv from a context and returns it wrapped in a one-element vector.
/// </summary>
public class DbKvSelector : AFunction {
	readonly static internal Keyword DbKvSelectKey = Keyword.intern(null, "db-kv");


	readonly static internal Var SeqSelectVar = RT.var("clojure.core", "seq");
	readonly static internal Var SeqSelectCheckVar = RT.var("clojure.core", "seq?");

	/// <summary>
	/// Accepts a map or a flat key-value seq; a context without :db-kv gives the vector [nil].
	/// </summary>
	public override APersistentVector invokeTyped(object context)
	{
		object contextIsSeq = ((IFn)SeqSelectCheckVar.getRawRoot()).invoke(context);
		object contextMap = (contextIsSeq is bool contextSeqFlag ? contextSeqFlag : contextIsSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqSelectVar.getRawRoot()).invoke((ISeq)context)) : context;
		object dbKv = RT.get(contextMap, DbKvSelectKey);
		return (APersistentVector)RT.vector(new object[] { dbKv });
	}

	/// <summary>
	/// The untyped one-argument entry point delegates to invokeTyped, so both return the same
	/// vector.
	/// </summary>
	public override object invoke(object context)
	{
		return invokeTyped(context);
	}

	public override bool HasArity(int arity)
	{
		return arity == 1;
	}
}

/// <summary>
/// Returns the whole timeline table by calling db-kv with the timeline keyword, the same table
/// close-timeline reads.
/// </summary>
public class TimelineFromDbLookup : AFunction {
	readonly static internal Keyword TimelineSelectKey = Keyword.intern("nornerio.perform", "timeline");
	readonly static internal Keyword DbKvTimelineKey = Keyword.intern(null, "db-kv");

	/// <summary>
	/// Like the perform lookup, it ignores the second argument and reads :db-kv from the first with
	/// RT.get.
	/// </summary>
	public override object invoke(object fnMap, object ignored)
	{
		object dbKv = RT.get(fnMap, DbKvTimelineKey);
		return ((IFn)dbKv).invoke(TimelineSelectKey);
	}

	public override bool HasArity(int arity)
	{
		return arity == 2;
	}
}
