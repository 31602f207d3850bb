/// <summary>
/// Builds the animation timeline for a deal move: a map with a total :duration and a vector of
/// :triggers, each holding a :start-offset in the same units and the :hyperlinks to fire at that
/// point. Outside game history it stages four steps on the state link: deck initialisation with the
/// deal audio, showing the hand areas, updating them without one entry, and finally the plain state
/// link. When args flags in-game-history?, it returns pure-state-timeline of the state link
/// instead. The player count comes from a function supplied in ctx, applied to the state link's
/// :state.
/// </summary>
public class DealTimelineFunction : clojure.lang.AFunction
{
    static internal readonly clojure.lang.Keyword HandCardAreaTypeKey;

    static internal readonly clojure.lang.Keyword InGameHistoryKey;

    static internal readonly clojure.lang.Keyword StartLineKey;

    static internal readonly clojure.lang.Keyword SourceSpanKey;

    static internal readonly clojure.lang.Keyword UpdateCardAreaKey;

    static internal readonly clojure.lang.Keyword EndColumnKey;

    static internal readonly clojure.lang.Keyword DurationKey;

    static internal readonly clojure.lang.Keyword StateKey;

    static internal readonly clojure.lang.Keyword AreaIdKey;

    static internal readonly clojure.lang.Keyword TriggersKey;

    static internal readonly clojure.lang.Keyword ColumnKey;

    static internal readonly clojure.lang.Keyword InitDeckAnimKey;

    static internal readonly clojure.lang.Keyword LineKey;

    static internal readonly clojure.lang.Keyword CardAnimKey;

    static internal readonly clojure.lang.Keyword StartOffsetKey;

    static internal readonly clojure.lang.Keyword EndLineKey;

    static internal readonly clojure.lang.Keyword StartColumnKey;

    static internal readonly clojure.lang.Keyword GamePlayerCountKey;

    static internal readonly clojure.lang.Keyword HyperlinksKey;

    static internal readonly clojure.lang.Keyword DealHandCardAreaTypeKey;

    static internal readonly clojure.lang.Keyword UpdateCardAreaAnimKey;

    static internal readonly clojure.lang.Var PureStateTimelineVar;

    static internal readonly clojure.lang.Var SubtractVar;

    static internal readonly clojure.lang.Var ReduceVar;

    static internal readonly clojure.lang.Var AssocVar;

    static internal readonly clojure.lang.Var SeqVar;

    static internal readonly clojure.lang.Var DissocVar;

    static internal readonly clojure.lang.Var AddVar;

    static internal readonly clojure.lang.Var IsSeqVar;

    static internal readonly clojure.lang.Var RangeVar;

    static internal readonly clojure.lang.Var AudioDealCardsVar;

    /// <summary>
    /// A keyword's namespace is part of its identity. So :card-anim/init-deck and the plain
    /// :card-anim are different keywords: here the first is stored as a value under the second.
    /// </summary>
    static DealTimelineFunction() {
        HandCardAreaTypeKey = clojure.lang.Keyword.intern("card-area-type", "hand");
        InGameHistoryKey = clojure.lang.Keyword.intern(null, "in-game-history?");
        StartLineKey = clojure.lang.Keyword.intern(null, "start-line");
        SourceSpanKey = clojure.lang.Keyword.intern(null, "source-span");
        UpdateCardAreaKey = clojure.lang.Keyword.intern(null, "update-card-area");
        EndColumnKey = clojure.lang.Keyword.intern(null, "end-column");
        DurationKey = clojure.lang.Keyword.intern(null, "duration");
        StateKey = clojure.lang.Keyword.intern(null, "state");
        AreaIdKey = clojure.lang.Keyword.intern(null, "area-id");
        TriggersKey = clojure.lang.Keyword.intern(null, "triggers");
        ColumnKey = clojure.lang.Keyword.intern(null, "column");
        InitDeckAnimKey = clojure.lang.Keyword.intern("card-anim", "init-deck");
        LineKey = clojure.lang.Keyword.intern(null, "line");
        CardAnimKey = clojure.lang.Keyword.intern(null, "card-anim");
        StartOffsetKey = clojure.lang.Keyword.intern(null, "start-offset");
        EndLineKey = clojure.lang.Keyword.intern(null, "end-line");
        StartColumnKey = clojure.lang.Keyword.intern(null, "start-column");
        GamePlayerCountKey = clojure.lang.Keyword.intern("design", "f-game-player-count");
        HyperlinksKey = clojure.lang.Keyword.intern(null, "hyperlinks");
        DealHandCardAreaTypeKey = clojure.lang.Keyword.intern("card-area-type", "deal-hand");
        UpdateCardAreaAnimKey = clojure.lang.Keyword.intern("card-anim", "update-card-area");
        PureStateTimelineVar = clojure.lang.RT.var("nornerio.integrated-client.design.game.game-perform", "pure-state-timeline");
        SubtractVar = clojure.lang.RT.var("clojure.core", "-");
        ReduceVar = clojure.lang.RT.var("clojure.core", "reduce");
        AssocVar = clojure.lang.RT.var("clojure.core", "assoc");
        SeqVar = clojure.lang.RT.var("clojure.core", "seq");
        DissocVar = clojure.lang.RT.var("clojure.core", "dissoc");
        AddVar = clojure.lang.RT.var("clojure.core", "+");
        IsSeqVar = clojure.lang.RT.var("clojure.core", "seq?");
        RangeVar = clojure.lang.RT.var("clojure.core", "range");
        AudioDealCardsVar = clojure.lang.RT.var("nornerio.integrated-client.design.game.game-audio", "audio-deal-cards");
    }

    public DealTimelineFunction() {
    }

    /// <summary>
    /// ctx and args may each arrive either as a map or as a seq of alternating keys and values. A
    /// seq is turned into a hash map before any lookup, and any other value is used as a map
    /// directly.
    /// </summary>
    public override object invoke(object ctx, object args, object stateLink) {
        object ctxIsSeq = ((global::clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(ctx);
        object ctxMap = (ctxIsSeq is bool ? (bool)ctxIsSeq : ctxIsSeq != null) ?
            ((global::clojure.lang.IPersistentMap)clojure.lang.PersistentHashMap.create((global::clojure.lang.ISeq)((global::clojure.lang.IFn)SeqVar.getRawRoot()).invoke((object)((global::clojure.lang.ISeq)ctx)))) : ctx;
        // The player-count function is read on every call but invoked only on the non-history
        // path. There it must be callable.
        object playerCountFn = clojure.lang.RT.get((object)ctxMap, GamePlayerCountKey);
        object argsIsSeq = ((global::clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(args);
        object argsMap = (argsIsSeq is bool ? (bool)argsIsSeq : argsIsSeq != null) ? ((global::clojure.lang.IPersistentMap)clojure.lang.PersistentHashMap.create((global::clojure.lang.ISeq)((global::clojure.lang.IFn)SeqVar.getRawRoot()).invoke((object)((global::clojure.lang.ISeq)args)))) : args;
        // Any truthy in-game-history? value skips all staging.
        object inGameHistory = clojure.lang.RT.get((object)argsMap, InGameHistoryKey);
        object timeline;
        if (!(inGameHistory is bool ? (bool)inGameHistory : inGameHistory != null))
        {
            // These constants give trigger offsets of 1800 (deck init), 2300 (hand areas shown),
            // 3300 (hand areas updated) and 4400 (plain state). The total duration is 2300 + 1000
            // + max(1100, 500) = 4400.
            long dealStart = 2300L;
            long dealDuration = 1000L;
            long arrangeDuration = 1100L;
            // minTail only matters when arrangeDuration drops below it. For example, with
            // arrangeDuration 300 the duration would be 2300 + 1000 + 500 = 3800, while the last
            // trigger would sit at 3600.
            long minTail = 500L;
            // The count returned here is used as the range bound, so 4 players reduce over (0 1 2
            // 3).
            object playerCount = ((global::clojure.lang.IFn)playerCountFn).invoke((object)((global::clojure.lang.IFn)(object)StateKey).invoke((object)stateLink));
            // The reduce starts from nil. With zero players the range is empty, so reduce returns
            // nil without calling HandAreaAssocFunction. The attached map only records a source
            // position as metadata.
            object handAreas = ((global::clojure.lang.IFn)ReduceVar.getRawRoot()).invoke((object)
                ((clojure.lang.IObj)(object)new HandAreaAssocFunction()).withMeta((clojure.lang.IPersistentMap)(clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[]{LineKey, 76, ColumnKey, 35, SourceSpanKey, (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[]{StartLineKey, 76, StartColumnKey, 35, EndLineKey, 78, EndColumnKey, 87})})), null, ((global::clojure.lang.IFn)RangeVar.getRawRoot()).invoke((object)playerCount));
            // Each hyperlink is a new state-link map made with assoc on the persistent input. At
            // 1800 the link gets :card-anim set to :card-anim/init-deck, and the audio-deal-cards
            // root is placed beside it as a value, not called. At 2300 it gets
            // :card-anim/update-card-area with the full hand areas. At 3300 it gets the same minus
            // the entry whose key is the vector [:card-area-type/hand 0]. At 4400 the unchanged
            // state link closes the sequence.
            timeline = ((clojure.lang.IPersistentMap)clojure.lang.RT.mapUniqueKeys(checked(new object[]{DurationKey, (object)(dealStart + (dealDuration + global::System.Math.Max(arrangeDuration, minTail))), TriggersKey, (clojure.lang.IPersistentVector)clojure.lang.RT.vector(new object[]{
            (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[]{StartOffsetKey, (object)(dealStart - 500L), HyperlinksKey, (clojure.lang.IPersistentVector)clojure.lang.RT.vector(new object[]{((global::clojure.lang.IFn)AssocVar.getRawRoot()).invoke(stateLink, CardAnimKey, InitDeckAnimKey), AudioDealCardsVar.getRawRoot()})}),
            (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[]{StartOffsetKey, (object)dealStart, HyperlinksKey, (clojure.lang.IPersistentVector)clojure.lang.RT.vector(new object[]{((global::clojure.lang.IFn)AssocVar.getRawRoot()).invoke(stateLink, CardAnimKey, UpdateCardAreaAnimKey, UpdateCardAreaKey, handAreas)})}),
            (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[]{StartOffsetKey, (object)(dealStart + dealDuration), HyperlinksKey, (clojure.lang.IPersistentVector)clojure.lang.RT.vector(new object[]{((global::clojure.lang.IFn)AssocVar.getRawRoot()).invoke(stateLink, CardAnimKey, UpdateCardAreaAnimKey, UpdateCardAreaKey, ((global::clojure.lang.IFn)DissocVar.getRawRoot()).invoke((object)handAreas, (object)clojure.lang.RT.vector(new object[]{HandCardAreaTypeKey, 0L})))})}),
                        (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[]{StartOffsetKey, (object)(dealStart + (dealDuration + arrangeDuration)), HyperlinksKey, (clojure.lang.IPersistentVector)clojure.lang.RT.vector(new object[]{(object)stateLink})})})})));
        }
        else
        {
            // Replayed history gets no staging; pure-state-timeline decides the timeline from the
            // state link alone.
            timeline = ((global::clojure.lang.IFn)PureStateTimelineVar.getRawRoot()).invoke((object)stateLink);
        }
        return timeline;
    }

    /// <summary>
    /// Only the three-argument form (ctx, args, stateLink) is declared.
    /// </summary>
    public override bool HasArity(int i) {
        switch (i) {
            case 3:
                return true;
            default:
                return false;
        }
    }
}
