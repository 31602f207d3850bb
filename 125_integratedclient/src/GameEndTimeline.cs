/*
 * Builds the final timeline that marks the end of the game for step sn. It has zero duration and a
 * single empty trigger. Its id comes from the shared timeline-id function with the :game-end
 * keyword.
 */
using System;
using Var = clojure.lang.Var;
using RT = clojure.lang.RT;
using AFunction = clojure.lang.AFunction;
using IObj = clojure.lang.IObj;
using APersistentMap = clojure.lang.APersistentMap;
using Keyword = clojure.lang.Keyword;
using IPersistentVector = clojure.lang.IPersistentVector;
using LazilyPersistentVector = clojure.lang.LazilyPersistentVector;
using IFn = clojure.lang.IFn;
using ISeq = clojure.lang.ISeq;
using IPersistentMap = clojure.lang.IPersistentMap;
using PersistentHashMap = clojure.lang.PersistentHashMap;
using APersistentVector = clojure.lang.APersistentVector;
using PersistentArrayMap = clojure.lang.PersistentArrayMap;

public class GameEndTimeline : AFunction {

internal static Keyword DurationKey, TriggersKey, TimelineIdKey, GameEndKey, SortIndexKey, FinalTimelineKey;
internal static Var SnSortCoefVar, TimelineIdVar, PlusVar, MultiplyVar;
static GameEndTimeline() {
DurationKey = Keyword.intern(null, "duration");
TriggersKey = Keyword.intern(null, "triggers");
TimelineIdKey = Keyword.intern(null, "timeline-id");
GameEndKey = Keyword.intern(null, "game-end");
SortIndexKey = Keyword.intern(null, "sort-index");
FinalTimelineKey = Keyword.intern(null, "final-timeline?");
SnSortCoefVar = RT.var("nornerio.integrated-client.design.game.game-perform", "sn-sort-coef");
TimelineIdVar = RT.var("nornerio.integrated-client.design.game.game-perform", "timeline-id");
PlusVar = RT.var("clojure.core", "+");
MultiplyVar = RT.var("clojure.core", "*");
}
public GameEndTimeline() {
}

/// <summary>
/// The sort index is sn times sn-sort-coef plus 15, five lower than the base used by the money
/// timelines. For example, with sn 2 and a coefficient of 100 this gives 215, while a money
/// timeline with idx 0 gets 220. For any idx of 0 or more, this timeline therefore sorts before
/// them within the same step. The trigger vector holds one empty map, so the trigger carries no
/// hyperlinks.
/// </summary>
public override APersistentMap invokeTyped(object sn) {
return (APersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "timeline-id"), ((IFn)(TimelineIdVar.getRawRoot())).invoke(sn, Keyword.intern(null, "game-end")), Keyword.intern(null, "final-timeline?"), Magic.Constants.True, Keyword.intern(null, "sort-index"), ((IFn)(PlusVar.getRawRoot())).invoke(((IFn)(MultiplyVar.getRawRoot())).invoke(sn, SnSortCoefVar.getRawRoot()), 15L), Keyword.intern(null, "duration"), 0L, Keyword.intern(null, "triggers"), LazilyPersistentVector.create(new Object[]{PersistentArrayMap.EMPTY}));
}

public override object invoke(object sn) {
return ((object)(invokeTyped(sn)));
}

/// <summary>
/// Only the one-argument form is supported.
/// </summary>
public override bool HasArity(int i) {
switch((int)i) {
case 1:
{
return true;
}
default:
{
return false;
}
}
}

}
