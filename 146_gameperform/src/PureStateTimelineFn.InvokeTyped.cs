using System;
using clojure.lang;
public partial class PureStateTimelineFn
{
    /// <summary>
    /// pure-state-timeline: a timeline of no duration whose one trigger opens the card-state
    /// hyperlink, for a move that has nothing to show but the new card state.
    /// </summary>
    public Object invokeTyped(Object card_state_hyperlink)
    {
        return RT.mapUniqueKeys(DurationKey, 0L, TriggersKey, RT.vector(RT.mapUniqueKeys(HyperlinksKey, RT.vector(card_state_hyperlink))));
    }
}
