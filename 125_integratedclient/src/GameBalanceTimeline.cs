/*
 * Builds the final money-balance timeline for one game step, but only when the input carries a
 * truthy :users-change. The timeline id comes from money-timeline-id and the sort index from
 * sn-sort-coef, both read from their vars on each call. Four small closing hyperlink maps are made
 * first and reused inside the result. The single trigger writes the displayed balances through
 * money-view-db-tx, then opens the game-intro and game-balance bridge views. The game-balance
 * view's exit actions close the new-game-finish perform and this timeline.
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

public class GameBalanceTimeline : AFunction {

internal static Keyword BridgeViewIdKey, BridgeViewTypeKey, HyperlinkTypeKey, PerformIdKey, GameIntroBridgeId, GameMoneyChangeKey, TimelineCloserTypeKey, FastNextGameTypeKey, UsersChangeKey, PerformCloserTypeKey, StateKey, TriggersKey, TimelineIdKey, GameBalanceBridgeId, ExitGameTypeKey, NewGameFinishPerformId, HyperlinksKey, OnNextGameKey, SortIndexKey, OnExitGameKey, FinalTimelineKey, OnFinishKey, GameIntroBalanceKey;
internal static Var SnSortCoefVar, MoneyTimelineIdVar, MoneyViewDbTxVar, PlusVar, MultiplyVar, ListVar;
static GameBalanceTimeline() {
BridgeViewIdKey = Keyword.intern(null, "bridge-view-id");
BridgeViewTypeKey = Keyword.intern("hyperlink.type", "bridge-view");
HyperlinkTypeKey = Keyword.intern("hyperlink", "type");
PerformIdKey = Keyword.intern(null, "perform-id");
GameIntroBridgeId = Keyword.intern("bridge-view-id", "game-intro");
GameMoneyChangeKey = Keyword.intern(null, "game-money-change");
TimelineCloserTypeKey = Keyword.intern("hyperlink.type", "timeline-closer");
FastNextGameTypeKey = Keyword.intern("hyperlink.type", "fast-next-game");
UsersChangeKey = Keyword.intern(null, "users-change");
PerformCloserTypeKey = Keyword.intern("hyperlink.type", "perform-closer");
StateKey = Keyword.intern(null, "state");
TriggersKey = Keyword.intern(null, "triggers");
TimelineIdKey = Keyword.intern(null, "timeline-id");
GameBalanceBridgeId = Keyword.intern("bridge-view-id", "game-balance");
ExitGameTypeKey = Keyword.intern("hyperlink.type", "exit-game");
NewGameFinishPerformId = Keyword.intern("perform-id", "new-game-finish");
HyperlinksKey = Keyword.intern(null, "hyperlinks");
OnNextGameKey = Keyword.intern(null, "on-next-game");
SortIndexKey = Keyword.intern(null, "sort-index");
OnExitGameKey = Keyword.intern(null, "on-exit-game");
FinalTimelineKey = Keyword.intern(null, "final-timeline?");
OnFinishKey = Keyword.intern(null, "on-finish");
GameIntroBalanceKey = Keyword.intern("game-intro", "balance");
SnSortCoefVar = RT.var("nornerio.integrated-client.design.game.game-perform", "sn-sort-coef");
MoneyTimelineIdVar = RT.var("nornerio.integrated-client.design.game.game-perform", "money-timeline-id");
MoneyViewDbTxVar = RT.var("nornerio.integrated-client.design.game.game-perform", "money-view-db-tx");
PlusVar = RT.var("clojure.core", "+");
MultiplyVar = RT.var("clojure.core", "*");
ListVar = RT.var("clojure.core", "list");
}
public GameBalanceTimeline() {
}
/// <summary>
/// Takes the raw money change i, the step number sn and an index idx within that step, and returns
/// either a timeline map or null. Unlike MoneyChangeTimeline and TaxTimeline, the result has no
/// :duration key, and it sets :final-timeline? to true.
/// </summary>
public override object invoke(object i, object sn, object idx) {
// This id is used twice: once as the result's :timeline-id and once inside timelineCloser, so the
// closer always targets the timeline being built here.
object timelineId = ((IFn)MoneyTimelineIdVar.getRawRoot()).invoke(sn, idx);
// One closer map is shared by :on-next-game, :on-exit-game and :on-finish, so every exit path from
// the balance view closes this timeline.
APersistentMap timelineCloser = (APersistentMap)RT.mapUniqueKeys(Keyword.intern("hyperlink", "type"), Keyword.intern("hyperlink.type", "timeline-closer"), Keyword.intern(null, "timeline-id"), timelineId);
// Targets the fixed perform id :perform-id/new-game-finish, not a perform derived from sn or idx.
APersistentMap performCloser = (APersistentMap)RT.mapUniqueKeys(Keyword.intern("hyperlink", "type"), Keyword.intern("hyperlink.type", "perform-closer"), Keyword.intern(null, "perform-id"), Keyword.intern("perform-id", "new-game-finish"));
APersistentMap fastNextGame = (APersistentMap)RT.mapUniqueKeys(Keyword.intern("hyperlink", "type"), Keyword.intern("hyperlink.type", "fast-next-game"));
APersistentMap exitGame = (APersistentMap)RT.mapUniqueKeys(Keyword.intern("hyperlink", "type"), Keyword.intern("hyperlink.type", "exit-game"));
// A keyword called as a function looks itself up in i, so a missing key, a nil i or a non-map i
// all give nil here.
object usersChange = ((IFn)UsersChangeKey).invoke(i);
// The test follows Clojure truthiness: only false and nil skip the timeline, so an empty
// users-change collection still builds one. The sort index is sn times sn-sort-coef plus 20 plus
// idx; with sn 2, a coefficient of 100 and idx 3 it is 223. The same value comes from
// MoneyChangeTimeline and TaxTimeline for equal sn and idx. The trigger lists three hyperlinks in
// this order: the db update from money-view-db-tx, the game-intro view with state
// :game-intro/balance, and the game-balance view. The game-balance view gets i as
// :game-money-change, plus lists for the next-game and exit-game actions, each ending in the
// perform closer and the timeline closer.
return ((usersChange is bool ? (bool)usersChange : usersChange != null)
? (APersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "timeline-id"), timelineId, Keyword.intern(null, "final-timeline?"), Magic.Constants.True, Keyword.intern(null, "sort-index"), ((IFn)(PlusVar.getRawRoot())).invoke(((IFn)(MultiplyVar.getRawRoot())).invoke(sn, SnSortCoefVar.getRawRoot()), 20L, idx), Keyword.intern(null, "triggers"), LazilyPersistentVector.create(new Object[]{RT.mapUniqueKeys(Keyword.intern(null, "hyperlinks"), LazilyPersistentVector.create(new Object[]{((IFn)(MoneyViewDbTxVar.getRawRoot())).invoke(i), RT.mapUniqueKeys(Keyword.intern("hyperlink", "type"), Keyword.intern("hyperlink.type", "bridge-view"), Keyword.intern(null, "bridge-view-id"), Keyword.intern("bridge-view-id", "game-intro"), Keyword.intern(null, "state"), Keyword.intern("game-intro", "balance")), RT.mapUniqueKeys(Keyword.intern("hyperlink", "type"), Keyword.intern("hyperlink.type", "bridge-view"), Keyword.intern(null, "bridge-view-id"), Keyword.intern("bridge-view-id", "game-balance"), Keyword.intern(null, "game-money-change"), i, Keyword.intern(null, "on-next-game"), ((IFn)(ListVar.getRawRoot())).invoke(fastNextGame, performCloser, timelineCloser), Keyword.intern(null, "on-exit-game"), ((IFn)(ListVar.getRawRoot())).invoke(exitGame, performCloser, timelineCloser), Keyword.intern(null, "on-finish"), timelineCloser)}))}))
: null);
}

/// <summary>
/// Only the three-argument form is supported; any other count reports false.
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
