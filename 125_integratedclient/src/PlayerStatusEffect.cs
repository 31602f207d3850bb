/*
 * Builds an :effect map holding one bridge-view hyperlink for the player status view. The
 * hyperlink is filled with the :offline, :managed and :timeout values of the game named by the
 * event. The game is found by calling the lookup function that the context keeps under
 * :card-game/f-game-by-id.
 */
using clojure.lang;


public class PlayerStatusEffect : AFunction {
    
    internal static readonly Keyword PlayerGameIdKey = Keyword.intern(null, "game-id");
    
    internal static readonly Keyword BridgeViewIdKey = Keyword.intern(null, "bridge-view-id");
    
    internal static readonly Keyword BridgeViewHyperlinkTypeKey = Keyword.intern("hyperlink.type", "bridge-view");
    
    internal static readonly Keyword StatusHyperlinkTypeKey = Keyword.intern("hyperlink", "type");
    
    internal static readonly Keyword OfflineKey = Keyword.intern(null, "offline");
    
    internal static readonly Keyword PlayerStatusViewKey = Keyword.intern("bridge-view-id", "player-status-view");
    
    /// <summary>
    /// Holds a keyword, not a Var: it is the key under which the context stores the game lookup
    /// function.
    /// </summary>
    internal static readonly Keyword FGameByIdVar = Keyword.intern("card-game", "f-game-by-id");
    
    internal static readonly Keyword ManagedKey = Keyword.intern(null, "managed");
    
    internal static readonly Keyword StatusHyperlinkKey = Keyword.intern(null, "hyperlink");
    
    internal static readonly Keyword EffectKey = Keyword.intern(null, "effect");
    
    internal static readonly Keyword TimeoutKey = Keyword.intern(null, "timeout");
    
    internal static readonly Var SeqVar = RT.var("clojure.core", "seq");
    
    internal static readonly Var SeqPredicateVar = RT.var("clojure.core", "seq?");
    
    public PlayerStatusEffect() {
        
    }
    
    /// <summary>
    /// The third argument is never read. It is there so the function matches the three-argument
    /// shape its callers use.
    /// </summary>
    public override APersistentMap invokeTyped(object ctx, object @event, object _perform) {
        object ctxIsSeq = ((IFn)(SeqPredicateVar.getRawRoot())).invoke(ctx);
        // The context and the event may each arrive as a seq of alternating keys and values. Both
        // are turned into maps before any key is read, so either form gives the same lookups.
        object design = (ctxIsSeq is bool ? (bool)ctxIsSeq : ctxIsSeq != null) ? (object)PersistentHashMap.create((ISeq)((IFn)(SeqVar.getRawRoot())).invoke((ISeq)ctx)) : ctx;
        object gameById = RT.get(design, FGameByIdVar);
        object eventIsSeq = ((IFn)(SeqPredicateVar.getRawRoot())).invoke(@event);
        object eventMap = (eventIsSeq is bool ? (bool)eventIsSeq : eventIsSeq != null) ? (object)PersistentHashMap.create((ISeq)((IFn)(SeqVar.getRawRoot())).invoke((ISeq)@event)) : @event;
        object gameId = RT.get(eventMap, PlayerGameIdKey);
        // The context must hold a lookup function, because a null cast to IFn cannot be invoked.
        // If the lookup returns nil for the game id, each of the three keyword lookups below
        // yields nil, so the hyperlink carries nil flags.
        object game = ((IFn)gameById).invoke(gameId);
        return ((APersistentMap)(RT.mapUniqueKeys(new object[] {
            EffectKey,
            RT.mapUniqueKeys(new object[] {
                StatusHyperlinkKey,
                RT.vector(new object[] {
                    RT.mapUniqueKeys(new object[] {
                        StatusHyperlinkTypeKey, BridgeViewHyperlinkTypeKey,
                        BridgeViewIdKey, PlayerStatusViewKey,
                        OfflineKey, ((IFn)OfflineKey).invoke(game),
                        ManagedKey, ((IFn)ManagedKey).invoke(game),
                        TimeoutKey, ((IFn)TimeoutKey).invoke(game)})})})})));
    }
    
    public override object invoke(object ctx, object @event, object _perform) {
        return this.invokeTyped(ctx, @event, _perform);
    }
    
    public override bool HasArity(int i) {
        if ((i == 3)) {
            return true;
        }
        return false;
    }
}
