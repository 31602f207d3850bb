/*
 * Builds a zero-duration timeline for a tax step. Its single trigger writes the displayed balances
 * through money-view-db-tx and then opens the game-tax bridge view, carrying the fields of i.
 * Apart from the bridge-view-id and the duration, it has the same structure as
 * MoneyChangeTimeline.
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

public class TaxTimeline : AFunction {

internal static Keyword BridgeViewIdKey, GameTaxBridgeId, BridgeViewTypeKey, HyperlinkTypeKey, DurationKey, TriggersKey, TimelineIdKey, HyperlinksKey, SortIndexKey;
internal static Var SnSortCoefVar, MergeVar, MoneyTimelineIdVar, MoneyViewDbTxVar, PlusVar, MultiplyVar;
static TaxTimeline() {
BridgeViewIdKey = Keyword.intern(null, "bridge-view-id");
GameTaxBridgeId = Keyword.intern("bridge-view-id", "game-tax");
BridgeViewTypeKey = Keyword.intern("hyperlink.type", "bridge-view");
HyperlinkTypeKey = Keyword.intern("hyperlink", "type");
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
public TaxTimeline() {
}

/// <summary>
/// The timeline id comes from money-timeline-id with sn and idx, and the sort index is sn times
/// sn-sort-coef plus 20 plus idx. With idx 1, sn 3 and a coefficient of 100, the index is 321. The
/// merge lets the fixed hyperlink type and the :bridge-view-id/game-tax value override matching
/// keys in i, while every other key of i is kept.
/// </summary>
public override APersistentMap invokeTyped(object i, object sn, object idx) {
return (APersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "timeline-id"), ((IFn)(MoneyTimelineIdVar.getRawRoot())).invoke(sn, idx), Keyword.intern(null, "sort-index"), ((IFn)(PlusVar.getRawRoot())).invoke(((IFn)(MultiplyVar.getRawRoot())).invoke(sn, SnSortCoefVar.getRawRoot()), 20L, idx), Keyword.intern(null, "duration"), 0L, Keyword.intern(null, "triggers"), LazilyPersistentVector.create(new Object[]{RT.mapUniqueKeys(Keyword.intern(null, "hyperlinks"), LazilyPersistentVector.create(new Object[]{((IFn)(MoneyViewDbTxVar.getRawRoot())).invoke(i), ((IFn)(MergeVar.getRawRoot())).invoke(i, RT.mapUniqueKeys(Keyword.intern("hyperlink", "type"), Keyword.intern("hyperlink.type", "bridge-view"), Keyword.intern(null, "bridge-view-id"), Keyword.intern("bridge-view-id", "game-tax")))}))}));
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
