/*
 * Handles :game-operation events for update-perform by turning one game operation into an ordered
 * list of timeline entries plus status effects. It unpacks the design context and the operation,
 * then asks the design's end predicates about the new state. From those answers it decides which
 * timelines to append after the countdown-reset and move timelines. The result merges
 * :perform-timeline, an optional :perform-merge for sub-game start acts, and the player-status
 * effect. When the whole game has ended, it also appends the fast-next-game-view link to the
 * effect hyperlinks.
 */
using clojure.lang;


public class UpdatePerformOperation : AFunction {
    
    internal static readonly Keyword OperationGameIdKey = Keyword.intern(null, "game-id");
    
    internal static readonly Keyword OperationHyperlinkTypeKey = Keyword.intern("hyperlink", "type");
    
    internal static readonly Keyword PerformIdKey = Keyword.intern(null, "perform-id");
    
    internal static readonly Keyword PerformTimelineKey = Keyword.intern(null, "perform-timeline");
    
    /// <summary>
    /// Like the other fields here whose names end in Var but are built with Keyword.intern, this is
    /// a key looked up in the design context, not a Var.
    /// </summary>
    internal static readonly Keyword SubGameEndFnVar = Keyword.intern("design", "f-sub-game-end?");
    
    internal static readonly Keyword MoveKey = Keyword.intern(null, "move");
    
    internal static readonly Keyword StateKey = Keyword.intern(null, "state");
    
    internal static readonly Keyword OpKey = Keyword.intern(null, "op");
    
    internal static readonly Keyword OpServerUrlKey = Keyword.intern(null, "server-url");
    
    internal static readonly Keyword ActKey = Keyword.intern(null, "act");
    
    internal static readonly Keyword GameStartInfoVar = Keyword.intern("card-game", "f-game-start-info");
    
    internal static readonly Keyword FGameByIdOpVar = Keyword.intern("card-game", "f-game-by-id");
    
    internal static readonly Keyword OpTimelineIdKey = Keyword.intern(null, "timeline-id");
    
    internal static readonly Keyword PerformHyperlinkTypeKey = Keyword.intern("hyperlink.type", "perform");
    
    internal static readonly Keyword OnStopKey = Keyword.intern(null, "on-stop");
    
    internal static readonly Keyword NewGameFinishPerformIdKey = Keyword.intern("perform-id", "new-game-finish");
    
    internal static readonly Keyword GameEndFnVar = Keyword.intern("design", "f-game-end?");
    
    internal static readonly Keyword OperationHyperlinkKey = Keyword.intern(null, "hyperlink");
    
    internal static readonly Keyword AutoCloseKey = Keyword.intern(null, "auto-close?");
    
    internal static readonly Keyword SnKey = Keyword.intern(null, "sn");
    
    internal static readonly Keyword PerformMergeKey = Keyword.intern(null, "perform-merge");
    
    internal static readonly Keyword OperationEffectKey = Keyword.intern(null, "effect");
    
    internal static readonly Keyword OperationSortIndexKey = Keyword.intern(null, "sort-index");
    
    internal static readonly Keyword CardStateHyperlinkTypeKey = Keyword.intern("hyperlink.type", "card-state");
    
    internal static readonly Var GameEndTimelineVar = RT.var("nornerio.integrated-client.design.game.game-perform", "game-end-timeline");
    
    internal static readonly Var IntoVar = RT.var("clojure.core", "into");
    
    internal static readonly Var OpSnSortCoefVar = RT.var("nornerio.integrated-client.design.game.game-perform", "sn-sort-coef");
    
    internal static readonly Var ContainsVar = RT.var("clojure.core", "contains?");
    
    internal static readonly Var MergeVar = RT.var("clojure.core", "merge");
    
    internal static readonly Var NotVar = RT.var("clojure.core", "not");
    
    internal static readonly Var OpTimelineIdVar = RT.var("nornerio.integrated-client.design.game.game-perform", "timeline-id");
    
    internal static readonly Var SnMoneyTimelinesVar = RT.var("nornerio.integrated-client.design.game.game-perform", "sn-money-timelines");
    
    internal static readonly Var PlayerStatusEffectVar = RT.var("nornerio.integrated-client.design.game.game-perform", "player-status->effect");
    
    internal static readonly Var AssocVar = RT.var("clojure.core", "assoc");
    
    internal static readonly Var SeqOpVar = RT.var("clojure.core", "seq");
    
    internal static readonly Var SubGameReadyTimelineVar = RT.var("nornerio.integrated-client.design.game.game-perform", "sub-game-ready-timeline");
    
    internal static readonly Var GameResultTimelineVar = RT.var("nornerio.integrated-client.design.game.game-perform", "game-result-timeline");
    
    internal static readonly Var SeqPredicateOpVar = RT.var("clojure.core", "seq?");
    
    internal static readonly Var ConjVar = RT.var("clojure.core", "conj");
    
    internal static readonly Var ResetCountdownTimelineVar = RT.var("nornerio.integrated-client.design.game.game-perform", "reset-countdown-timeline");
    
    internal static readonly Var MoveTimelineVar = RT.var("nornerio.integrated-client.design.game.game-perform", "move-timeline");
    
    internal static readonly Var FastNextGameViewVar = RT.var("nornerio.integrated-client.design.game.game-perform", "fast-next-game-view");
    
    internal static readonly Var MultiplyOpVar = RT.var("clojure.core", "*");
    
    internal static readonly Var ClearAllStatusViewVar = RT.var("nornerio.integrated-client.design.game.game-perform", "clear-all-status-view");
    
    internal static readonly Var SubGameStartActsVar = RT.var("nornerio.integrated-client.design.game.game-perform", "sub-game-start-acts");
    
    internal static readonly Var UpdateInVar = RT.var("clojure.core", "update-in");
    
    public UpdatePerformOperation() {
        
    }
    
    public override object invoke(object ctx, object @event, object perform) {
        object ctxIsSeq = ((IFn)(SeqPredicateOpVar.getRawRoot())).invoke(ctx);
        // ctx and event may each be a seq of alternating keys and values. Both become maps so the
        // keyword lookups below work either way.
        object design = (ctxIsSeq is bool ? (bool)ctxIsSeq : ctxIsSeq != null) ? (object)PersistentHashMap.create((ISeq)((IFn)(SeqOpVar.getRawRoot())).invoke((ISeq)ctx)) : ctx;
        // subGameEnd and gameEnd are always invoked, so they must be functions. gameById and
        // gameStartInfo are invoked only when a ready timeline is built.
        object subGameEnd = RT.get(design, SubGameEndFnVar);
        object gameEnd = RT.get(design, GameEndFnVar);
        object gameById = RT.get(design, FGameByIdOpVar);
        object gameStartInfo = RT.get(design, GameStartInfoVar);
        object eventIsSeq = ((IFn)(SeqPredicateOpVar.getRawRoot())).invoke(@event);
        object operation = (eventIsSeq is bool ? (bool)eventIsSeq : eventIsSeq != null) ? (object)PersistentHashMap.create((ISeq)((IFn)(SeqOpVar.getRawRoot())).invoke((ISeq)@event)) : @event;
        object sn = RT.get(operation, SnKey);
        object state = RT.get(operation, StateKey);
        object move = RT.get(operation, MoveKey);
        object gameId = RT.get(operation, OperationGameIdKey);
        // A new map: the operation tagged with the card-state hyperlink type. The untagged
        // operation is still what move-timeline receives as its second argument.
        object cardState = ((IFn)(AssocVar.getRawRoot())).invoke(operation, OperationHyperlinkTypeKey, CardStateHyperlinkTypeKey);
        // Any :timeline-id and :sort-index returned by move-timeline are replaced. The id comes
        // from timeline-id with :op, and the index is sn times the coefficient with no offset,
        // lower than the +1 of countdown-timeline and the +90 of sub-game-ready-timeline.
        object moveTimeline = ((IFn)(AssocVar.getRawRoot())).invoke(((IFn)(MoveTimelineVar.getRawRoot())).invoke(design, operation, cardState), OpTimelineIdKey, ((IFn)(OpTimelineIdVar.getRawRoot())).invoke(sn, OpKey), OperationSortIndexKey, ((IFn)(MultiplyOpVar.getRawRoot())).invoke(sn, OpSnSortCoefVar.getRawRoot()));
        object subGameEnded = ((IFn)subGameEnd).invoke(state);
        object gameEnded = ((IFn)gameEnd).invoke(state);
        // sendReady works as (and subGameEnded (not gameEnded)). A falsy sub-game result is kept
        // as it is; otherwise sendReady is true only when the game has not ended, so the final
        // sub-game never sends ready.
        object sendReady;
        if (!(subGameEnded is bool ? (bool)subGameEnded : subGameEnded != null)) {
            sendReady = subGameEnded;
        }
        else {
            sendReady = !(gameEnded is bool ? (bool)gameEnded : gameEnded != null) ? (object)Magic.Constants.True : (object)Magic.Constants.False;
        }
        // Tests whether the move's :act is in the sub-game-start-acts collection; a truthy answer
        // adds the :perform-merge entry below.
        object startAct = ((IFn)(ContainsVar.getRawRoot())).invoke(SubGameStartActsVar.getRawRoot(), ((IFn)ActKey).invoke(move));
        IFn intoFn = (IFn)IntoVar.getRawRoot();
        // The timeline order is built by appending: reset countdown, move, then game result if the
        // sub-game ended, game end if the game ended, and sub-game ready if sendReady. Every money
        // timeline for sn is added last through into. For a sub-game that ends mid-game this gives
        // reset, move, result, ready, money.
        APersistentVector timelines = (APersistentVector)RT.vector(new object[] {
            ((IFn)(ResetCountdownTimelineVar.getRawRoot())).invoke(sn),
            moveTimeline});
        object withResult = (subGameEnded is bool ? (bool)subGameEnded : subGameEnded != null) ? ((IFn)(ConjVar.getRawRoot())).invoke(timelines, ((IFn)(GameResultTimelineVar.getRawRoot())).invoke(design, operation)) : timelines;
        object withGameEnd = (gameEnded is bool ? (bool)gameEnded : gameEnded != null) ? ((IFn)(ConjVar.getRawRoot())).invoke(withResult, ((IFn)(GameEndTimelineVar.getRawRoot())).invoke(sn)) : withResult;
        // The server URL comes from calling the start-info function with the game found by gameId
        // and the :server-url keyword.
        object performTimeline = intoFn.invoke((sendReady is bool ? (bool)sendReady : sendReady != null) ? ((IFn)(ConjVar.getRawRoot())).invoke(withGameEnd, ((IFn)(SubGameReadyTimelineVar.getRawRoot())).invoke(sn, gameId, ((IFn)gameStartInfo).invoke(((IFn)gameById).invoke(gameId), OpServerUrlKey))) : withGameEnd, ((IFn)(SnMoneyTimelinesVar.getRawRoot())).invoke(design, sn));
        IFn mergeFn = (IFn)MergeVar.getRawRoot();
        APersistentMap performMap = (APersistentMap)RT.mapUniqueKeys(new object[] {
            PerformTimelineKey,
            performTimeline});
        // merge skips the nil map used when startAct is falsy, and on a shared key the later map
        // wins. :on-stop receives the value of clear-all-status-view's root at this call, not the
        // Var itself.
        object result = mergeFn.invoke(performMap, (startAct is bool ? (bool)startAct : startAct != null) ? (object)RT.mapUniqueKeys(new object[] {
            PerformMergeKey,
            RT.mapUniqueKeys(new object[] {
                OperationHyperlinkTypeKey, PerformHyperlinkTypeKey,
                PerformIdKey, NewGameFinishPerformIdKey,
                AutoCloseKey, Magic.Constants.False,
                OnStopKey, ClearAllStatusViewVar.getRawRoot()})}) : null, ((IFn)(PlayerStatusEffectVar.getRawRoot())).invoke(design, operation, perform));
        // When the game has ended, conj appends the fast-next-game-view value to the vector at
        // [:effect :hyperlink], after the player status link.
        return (gameEnded is bool ? (bool)gameEnded : gameEnded != null)
            ? ((IFn)(UpdateInVar.getRawRoot())).invoke(result, RT.vector(new object[] {
                OperationEffectKey,
                OperationHyperlinkKey}), ConjVar.getRawRoot(), FastNextGameViewVar.getRawRoot()) : result;
    }
    
    public override bool HasArity(int i) {
        if ((i == 3)) {
            return true;
        }
        return false;
    }
}
