/*
 * Turns a countdown value into a zero-duration timeline entry. The entry's single trigger writes
 * the countdown into the client database at [:game-view :countdown] and also pushes it to the
 * countdown bridge view. The entry's id and sort index come from the countdown's :sn through
 * timeline-id and sn-sort-coef, so it is ordered among other timelines built for the same sequence
 * number.
 */
using clojure.lang;


public class CountdownTimeline : AFunction {
    
    internal static readonly Keyword CountdownBridgeViewIdKey = Keyword.intern(null, "bridge-view-id");
    
    internal static readonly Keyword CountdownBridgeViewHyperlinkTypeKey = Keyword.intern("hyperlink.type", "bridge-view");
    
    internal static readonly Keyword CountdownHyperlinkTypeKey = Keyword.intern("hyperlink", "type");
    
    internal static readonly Keyword DbHyperlinkTypeKey = Keyword.intern("hyperlink.type", "db");
    
    internal static readonly Keyword CountdownDurationKey = Keyword.intern(null, "duration");
    
    internal static readonly Keyword CountdownTriggersKey = Keyword.intern(null, "triggers");
    
    internal static readonly Keyword DbAssocInKey = Keyword.intern("db", "assoc-in");
    
    internal static readonly Keyword CountdownTimelineIdKey = Keyword.intern(null, "timeline-id");
    
    internal static readonly Keyword CountdownKey = Keyword.intern(null, "countdown");
    
    internal static readonly Keyword CountdownSnKey = Keyword.intern(null, "sn");
    
    internal static readonly Keyword CountdownHyperlinksKey = Keyword.intern(null, "hyperlinks");
    
    internal static readonly Keyword DbTxKey = Keyword.intern(null, "db-tx");
    
    internal static readonly Keyword CountdownSortIndexKey = Keyword.intern(null, "sort-index");
    
    internal static readonly Keyword CountdownViewKey = Keyword.intern("bridge-view-id", "countdown-view");
    
    internal static readonly Keyword GameViewKey = Keyword.intern(null, "game-view");
    
    /// <summary>
    /// Read on every call, so a new root bound to this Var takes effect without reloading the
    /// class.
    /// </summary>
    internal static readonly Var CountdownSnSortCoefVar = RT.var("nornerio.integrated-client.design.game.game-perform", "sn-sort-coef");
    
    internal static readonly Var CountdownTimelineIdVar = RT.var("nornerio.integrated-client.design.game.game-perform", "timeline-id");
    
    internal static readonly Var CountdownSeqVar = RT.var("clojure.core", "seq");
    
    internal static readonly Var CountdownAddVar = RT.var("clojure.core", "+");
    
    internal static readonly Var CountdownSeqPredicateVar = RT.var("clojure.core", "seq?");
    
    internal static readonly Var CountdownMultiplyVar = RT.var("clojure.core", "*");
    
    public CountdownTimeline() {
        
    }
    
    public override APersistentMap invokeTyped(object countdown) {
        // A seq argument, such as keyword arguments passed as a list, is turned into a hash map of
        // alternating keys and values, as map destructuring does. Any other value, including a map
        // or nil, is used as it is; with nil every lookup below yields nil.
        object isSeq = ((IFn)(CountdownSeqPredicateVar.getRawRoot())).invoke(countdown);
        object countdownMap = (isSeq is bool ? (bool)isSeq : isSeq != null) ? (object)PersistentHashMap.create((ISeq)((IFn)(CountdownSeqVar.getRawRoot())).invoke((ISeq)countdown)) : countdown;
        // sn must be a number because it feeds the multiplication for :sort-index. For example,
        // with sn 3 and a coefficient of 100, the index is 3 * 100 + 1 = 301, one step above the
        // sn-times-coefficient base.
        object sn = RT.get(countdownMap, CountdownSnKey);
        // Both hyperlinks carry the same countdownMap, so the stored value and the displayed value
        // match. They sit in one trigger, listed with the database write first and the bridge view
        // second.
        return ((APersistentMap)(RT.mapUniqueKeys(new object[] {
            CountdownTimelineIdKey,
            ((IFn)(CountdownTimelineIdVar.getRawRoot())).invoke(sn, CountdownKey),
            CountdownSortIndexKey,
            ((IFn)(CountdownAddVar.getRawRoot())).invoke(((IFn)(CountdownMultiplyVar.getRawRoot())).invoke(sn, CountdownSnSortCoefVar.getRawRoot()), (object)1L),
            CountdownDurationKey,
            (object)0L,
            CountdownTriggersKey,
            RT.vector(new object[] {
                RT.mapUniqueKeys(new object[] {
                    CountdownHyperlinksKey,
                    RT.vector(new object[] {
                        RT.mapUniqueKeys(new object[] {
                            CountdownHyperlinkTypeKey, DbHyperlinkTypeKey,
                            DbTxKey,
                            RT.vector(new object[] {
                                RT.vector(new object[] {
                                    DbAssocInKey,
                                    RT.vector(new object[] { GameViewKey, CountdownKey }),
                                    countdownMap})})}),
                        RT.mapUniqueKeys(new object[] {
                            CountdownHyperlinkTypeKey, CountdownBridgeViewHyperlinkTypeKey,
                            CountdownBridgeViewIdKey, CountdownViewKey,
                            CountdownKey, countdownMap})})})})})));
    }
    
    public override object invoke(object countdown) {
        return this.invokeTyped(countdown);
    }
    
    public override bool HasArity(int i) {
        if ((i == 1)) {
            return true;
        }
        return false;
    }
}
