/*
 * Builds the timeline entry that tells the server a player is ready for the next sub-game. It is a
 * zero-duration entry whose one trigger holds a data-sync hyperlink carrying a :op-id/ready
 * operation with the given game id, server URL and :ready? set to true. It is bound as
 * sub-game-ready-timeline and used by the game-operation handler when a sub-game ends but the
 * whole game does not.
 */
using clojure.lang;


public class SubGameReadyTimeline : AFunction {
    
    internal static readonly Keyword GameIdKey = Keyword.intern(null, "game-id");
    
    internal static readonly Keyword HyperlinkTypeKey = Keyword.intern("hyperlink", "type");
    
    internal static readonly Keyword SubGameReadyKey = Keyword.intern(null, "sub-game-ready");
    
    internal static readonly Keyword ReadyOpIdKey = Keyword.intern("op-id", "ready");
    
    internal static readonly Keyword DurationKey = Keyword.intern(null, "duration");
    
    internal static readonly Keyword ServerUrlKey = Keyword.intern(null, "server-url");
    
    internal static readonly Keyword TriggersKey = Keyword.intern(null, "triggers");
    
    internal static readonly Keyword TimelineIdKey = Keyword.intern(null, "timeline-id");
    
    internal static readonly Keyword DataSyncHyperlinkTypeKey = Keyword.intern("hyperlink.type", "data-sync");
    
    internal static readonly Keyword DataSyncKey = Keyword.intern(null, "data-sync");
    
    internal static readonly Keyword HyperlinksKey = Keyword.intern(null, "hyperlinks");
    
    internal static readonly Keyword SortIndexKey = Keyword.intern(null, "sort-index");
    
    internal static readonly Keyword OpIdKey = Keyword.intern(null, "op-id");
    
    internal static readonly Keyword ReadyQuestionKey = Keyword.intern(null, "ready?");
    
    internal static readonly Var SnSortCoefVar = RT.var("nornerio.integrated-client.design.game.game-perform", "sn-sort-coef");
    
    internal static readonly Var PerformTimelineIdVar = RT.var("nornerio.integrated-client.design.game.game-perform", "timeline-id");
    
    internal static readonly Var AddVar = RT.var("clojure.core", "+");
    
    internal static readonly Var MultiplyVar = RT.var("clojure.core", "*");
    
    public SubGameReadyTimeline() {
        
    }
    
    /// <summary>
    /// No argument is checked. gameId and serverUrl are placed into the payload as given, and sn
    /// feeds only the timeline id and the sort index, so sn must be a number.
    /// </summary>
    public override APersistentMap invokeTyped(object sn, object gameId, object serverUrl) {
        // The offset of 90 places this entry above the offsets used for the same sn by the move
        // timeline (0) and the countdown timeline (1). For example, with sn 2 and a coefficient of
        // 100 the index is 2 * 100 + 90 = 290.
        return ((APersistentMap)(RT.mapUniqueKeys(new object[] {
            TimelineIdKey,
            ((IFn)(PerformTimelineIdVar.getRawRoot())).invoke(sn, SubGameReadyKey),
            SortIndexKey,
            ((IFn)(AddVar.getRawRoot())).invoke(((IFn)(MultiplyVar.getRawRoot())).invoke(sn, SnSortCoefVar.getRawRoot()), (object)90L),
            DurationKey,
            (object)0L,
            TriggersKey,
            RT.vector(new object[] {
                RT.mapUniqueKeys(new object[] {
                    HyperlinksKey,
                    RT.vector(new object[] {
                        RT.mapUniqueKeys(new object[] {
                            HyperlinkTypeKey, DataSyncHyperlinkTypeKey,
                            DataSyncKey,
                            RT.vector(new object[] {
                                RT.mapUniqueKeys(new object[] {
                                    OpIdKey, ReadyOpIdKey,
                                    GameIdKey, gameId,
                                    ServerUrlKey, serverUrl,
                                    ReadyQuestionKey, Magic.Constants.True})})})})})})})));
    }
    
    public override object invoke(object sn, object gameId, object serverUrl) {
        return this.invokeTyped(sn, gameId, serverUrl);
    }
    
    /// <summary>
    /// Only three-argument calls are reported as supported, matching the single invoke overload.
    /// </summary>
    public override bool HasArity(int i) {
        if ((i == 3)) {
            return true;
        }
        return false;
    }
}
