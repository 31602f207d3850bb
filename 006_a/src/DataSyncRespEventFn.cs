using clojure.lang;

/// <summary>
/// The event fn of :raw-op-id/data-sync-resp: the effects the response's op makes
/// (ev/sync-resp-event-&gt;effects) together with its api event (ev/sync-resp-event-&gt;sync-event-effect),
/// effect lists of the same key joined.
/// </summary>
public class DataSyncRespEventFn : AFunction
{
    static DataSyncRespEventFn()
    {
        SyncRespEventToEffectsVar = RT.var("nornerio.data-sync.event", "sync-resp-event->effects");
        SyncRespEventToSyncEventEffectVar = RT.var("nornerio.data-sync.event", "sync-resp-event->sync-event-effect");
        MergeWithVar = RT.var("clojure.core", "merge-with");
        IntoVar = RT.var("clojure.core", "into");
    }
    internal static Var SyncRespEventToEffectsVar, SyncRespEventToSyncEventEffectVar, MergeWithVar, IntoVar;
    public override object invoke(object system, object @event)
    {
        return ((IFn)MergeWithVar.getRawRoot()).invoke(IntoVar.getRawRoot(),
            ((IFn)SyncRespEventToEffectsVar.getRawRoot()).invoke(system, @event),
            ((IFn)SyncRespEventToSyncEventEffectVar.getRawRoot()).invoke(system, @event));
    }
    public override bool HasArity(int arity)
    {
        if (arity != 2)
            return false;
        return true;
    }
}
