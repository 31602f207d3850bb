/*
 * Handles countdown events for update-perform. It wraps the event's :delta in a one-element
 * :perform-timeline vector built by countdown-timeline, then merges in the player-status effect
 * map for the same context and event.
 */
using clojure.lang;


public class CountdownPerformHandler : AFunction {
    
    internal static readonly Keyword HandlerPerformTimelineKey = Keyword.intern(null, "perform-timeline");
    
    internal static readonly Keyword DeltaKey = Keyword.intern(null, "delta");
    
    internal static readonly Var CountdownTimelineVar = RT.var("nornerio.integrated-client.design.game.game-perform", "countdown-timeline");
    
    internal static readonly Var HandlerMergeVar = RT.var("clojure.core", "merge");
    
    internal static readonly Var HandlerPlayerStatusEffectVar = RT.var("nornerio.integrated-client.design.game.game-perform", "player-status->effect");
    
    public CountdownPerformHandler() {
        
    }
    
    /// <summary>
    /// Both Vars are read through getRawRoot on every call, so their roots must be bound before
    /// this runs. On a shared key, merge lets the effect map win, but player-status-&gt;effect adds
    /// only :effect.
    /// </summary>
    public override object invoke(object ctx, object @event, object perform) {
        return ((IFn)(HandlerMergeVar.getRawRoot())).invoke(RT.mapUniqueKeys(new object[] {
            HandlerPerformTimelineKey,
            RT.vector(new object[] {
                ((IFn)(CountdownTimelineVar.getRawRoot())).invoke(((IFn)DeltaKey).invoke(@event))})}), ((IFn)(HandlerPlayerStatusEffectVar.getRawRoot())).invoke(ctx, @event, perform));
    }
    
    public override bool HasArity(int i) {
        if ((i == 3)) {
            return true;
        }
        return false;
    }
}
