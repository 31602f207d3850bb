/*
 * Builds a three-second timeline that shows a money change for one step and index. Its single
 * trigger first writes the displayed balances through money-view-db-tx and then opens the
 * game-money-change bridge view, passing along the change's own fields. The id and sort index use
 * the same money-timeline-id and sn-sort-coef vars as the balance and tax timelines.
 */
using System;
using Var = clojure.lang.Var;
using RT = clojure.lang.RT;
using AFunction = clojure.lang.AFunction;
using IObj = clojure.lang.IObj;
using APersistentMap = clojure.lang.APersistentMap;
using APersistentVector = clojure.lang.APersistentVector;
using Keyword = clojure.lang.Keyword;
using IPersistentVector = clojure.lang.IPersistentVector;
using LazilyPersistentVector = clojure.lang.LazilyPersistentVector;
using IFn = clojure.lang.IFn;
using IPersistentMap = clojure.lang.IPersistentMap;

public class MoneyChangeTimeline : AFunction {

internal static Keyword BridgeViewIdKey, BridgeViewTypeKey, HyperlinkTypeKey, GameMoneyChangeBridgeId, DurationKey, TriggersKey, TimelineIdKey, HyperlinksKey, SortIndexKey;
internal static Var SnSortCoefVar, MergeVar, MoneyTimelineIdVar, MoneyViewDbTxVar, PlusVar, MultiplyVar;
static MoneyChangeTimeline() {
BridgeViewIdKey = Keyword.intern(null, "bridge-view-id");
BridgeViewTypeKey = Keyword.intern("hyperlink.type", "bridge-view");
HyperlinkTypeKey = Keyword.intern("hyperlink", "type");
GameMoneyChangeBridgeId = Keyword.intern("bridge-view-id", "game-money-change");
DurationKey = Keyword.intern(null, "duration");
TriggersKey = Keyword.intern(null, "triggers");
TimelineIdKey = Keyword.intern(null, "timeline-id");
HyperlinksKey = Keyword.intern(null, "hyperlinks");
SortIndexKey = Keyword.intern(null, "sort-index");
SnSortCoefVar = RT.var("nornerio.integrated-client.design.game.game-perform", "sn-sort-coef");
MergeVar = RT.var("clojure.core", "merge");
MoneyTimelineIdVar = RT.var("nornerio.integrated-client.design.game.game-perform", "money-timeline-id");
MoneyViewDbTxVar = RT.var("nornerio.integrated-client.design.game.game-perform", "money-view-db-tx");
PlusVar = RT.var("clojure.core", "+");
MultiplyVar = RT.var("clojure.core", "*");
}
public MoneyChangeTimeline() {
}

/// <summary>
/// The sort index is sn times sn-sort-coef plus 20 plus idx, so idx orders several money timelines
/// within one step. Duration is 3000, while TaxTimeline uses 0 with otherwise the same shape. In
/// the merge, the hyperlink type and bridge-view-id written last replace any same-named keys
/// already in i. Every other key of i is carried into the hyperlink. If i is nil, merge yields just
/// the two-key map.
/// </summary>
public override APersistentMap invokeTyped(object i, object sn, object idx) {
return (APersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "timeline-id"), ((IFn)(MoneyTimelineIdVar.getRawRoot())).invoke(sn, idx), Keyword.intern(null, "sort-index"), ((IFn)(PlusVar.getRawRoot())).invoke(((IFn)(MultiplyVar.getRawRoot())).invoke(sn, SnSortCoefVar.getRawRoot()), 20L, idx), Keyword.intern(null, "duration"), 3000L, Keyword.intern(null, "triggers"), LazilyPersistentVector.create(new Object[]{RT.mapUniqueKeys(Keyword.intern(null, "hyperlinks"), LazilyPersistentVector.create(new Object[]{((IFn)(MoneyViewDbTxVar.getRawRoot())).invoke(i), ((IFn)(MergeVar.getRawRoot())).invoke(i, RT.mapUniqueKeys(Keyword.intern("hyperlink", "type"), Keyword.intern("hyperlink.type", "bridge-view"), Keyword.intern(null, "bridge-view-id"), Keyword.intern("bridge-view-id", "game-money-change")))}))}));
}

public override object invoke(object i, object sn, object idx) {
return ((object)(invokeTyped(i, sn, idx)));
}

/// <summary>
/// Only the three-argument form is supported.
/// </summary>
public override bool HasArity(int i) {
switch((int)i) {
case 3:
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
