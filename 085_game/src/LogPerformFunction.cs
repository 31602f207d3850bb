/*
 * Folds one replay log entry into an accumulator vector of perform, state and start timestamp, and
 * returns the next accumulator in the same layout. An entry whose :event/type is :game-operation
 * moves the game state forward, either through advanceState or by taking a state supplied in its
 * :opts, and yields a :game-flow/new-game-state event. Every other entry yields a
 * :game-flow/new-game-data event and leaves the state unchanged. The event then goes through the
 * caller's performEffect and updatePerform functions, with a start time shifted onto gameNow. The
 * static constructor interns every keyword and resolves every var before any call.
 */
using clojure.lang;
/// <summary>
/// <para>Source: /Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_replay.clj</para></summary>
public class LogPerformFunction : AFunction {
    /// <summary>
    /// Interned once in the static constructor. Only :event/type, :game-flow/new-game-state and
    /// :game-flow/new-game-data are namespaced.
    /// </summary>
    internal static Keyword GameIdKey;
    internal static Keyword NewPerformKey;
    internal static Keyword StateQueryKey;
    internal static Keyword EventIdKey;
    internal static Keyword GameAdvanceErrorKey;
    internal static Keyword EventTypeKey;
    internal static Keyword OperationKey;
    internal static Keyword MoveKey;
    internal static Keyword StateKey;
    internal static Keyword UpdateTypeKey;
    internal static Keyword OpKey;
    internal static Keyword ReasonKey;
    internal static Keyword NewGameStateKey;
    internal static Keyword OptionsKey;
    internal static Keyword DeltaKey;
    internal static Keyword GameOperationKey;
    internal static Keyword SequenceNumberKey;
    internal static Keyword NewGameDataKey;
    internal static Keyword TimestampKey;
    internal static Keyword LogKey;
    /// <summary>
    /// Each call reads these vars through getRawRoot, so a new root value takes effect on the next
    /// call.
    /// </summary>
    internal static Var NthVar;
    internal static Var WithTimeStartCondVar;
    internal static Var SubtractVar;
    internal static Var ExInfoVar;
    internal static Var IsSomeVar;
    internal static Var SeqVar;
    internal static Var AddVar;
    internal static Var IsSeqVar;
    static LogPerformFunction(){
        GameIdKey = Keyword.intern((string)null, "game-id");
        NewPerformKey = Keyword.intern((string)null, "new-perform");
        StateQueryKey = Keyword.intern((string)null, "state?");
        EventIdKey = Keyword.intern((string)null, "event-id");
        GameAdvanceErrorKey = Keyword.intern((string)null, "game-advance-error");
        EventTypeKey = Keyword.intern("event", "type");
        OperationKey = Keyword.intern((string)null, "operation");
        MoveKey = Keyword.intern((string)null, "move");
        StateKey = Keyword.intern((string)null, "state");
        UpdateTypeKey = Keyword.intern((string)null, "update-type");
        OpKey = Keyword.intern((string)null, "op");
        ReasonKey = Keyword.intern((string)null, "reason");
        NewGameStateKey = Keyword.intern("game-flow", "new-game-state");
        OptionsKey = Keyword.intern((string)null, "opts");
        DeltaKey = Keyword.intern((string)null, "delta");
        GameOperationKey = Keyword.intern((string)null, "game-operation");
        SequenceNumberKey = Keyword.intern((string)null, "sn");
        NewGameDataKey = Keyword.intern("game-flow", "new-game-data");
        TimestampKey = Keyword.intern((string)null, "timestamp");
        LogKey = Keyword.intern((string)null, "log");
        NthVar = RT.var("clojure.core", "nth");
        WithTimeStartCondVar = RT.var("nornerio.integrated-client.design.game.game-replay", "with-time-start-cond");
        SubtractVar = RT.var("clojure.core", "-");
        ExInfoVar = RT.var("clojure.core", "ex-info");
        IsSomeVar = RT.var("clojure.core", "some?");
        SeqVar = RT.var("clojure.core", "seq");
        AddVar = RT.var("clojure.core", "+");
        IsSeqVar = RT.var("clojure.core", "seq?");
    }
    /// <summary>
    /// acc holds perform, state and start timestamp at positions 0 to 2. log is a map, or a seq of
    /// alternating keys and values. advanceState takes the state and the opts. performEffect takes
    /// the event and the perform. updatePerform takes the timed effect and the old perform.
    /// </summary>
    public override APersistentVector invokeTyped(object gameNow, object advanceState, object performEffect, object updatePerform, object acc, object log){
        // nth is given a null default, so a shorter acc yields null for each missing slot. For
        // example, a two-element acc gives a null startTs.
        object perform = ((IFn)NthVar.getRawRoot()).invoke(acc, 0L, null);
        object state = ((IFn)NthVar.getRawRoot()).invoke(acc, 1L, null);
        object startTs = ((IFn)NthVar.getRawRoot()).invoke(acc, 2L, null);
        object isSeqLog = ((IFn)IsSeqVar.getRawRoot()).invoke(log);
        // A seq log is read as alternating keys and values, so (:event/type :x :game-id 7) becomes
        // a map. Any other value is looked up as it is.
        object logMap = (isSeqLog is bool ? (bool)isSeqLog : isSeqLog != null) ? (object)PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(log)) : log;
        object eventType = RT.get(logMap, EventTypeKey);
        object gameId = RT.get(logMap, GameIdKey);
        object timestamp = RT.get(logMap, TimestampKey);
        APersistentVector result;
        // Keywords are interned, so this identity test matches :game-operation exactly.
        if(eventType == (object)GameOperationKey){
            object operation = ((IFn)OperationKey).invoke(logMap);
            object isSeqOperation = ((IFn)IsSeqVar.getRawRoot()).invoke(operation);
            object operationMap = (isSeqOperation is bool ? (bool)isSeqOperation : isSeqOperation != null) ? (object)PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(operation)) : operation;
            object sn = RT.get(operationMap, SequenceNumberKey);
            object op = RT.get(operationMap, OpKey);
            object opts = RT.get(operationMap, OptionsKey);
            // A keyword lookup on a null opts yields null, which sends control to advanceState.
            object givenState = ((IFn)StateKey).invoke(opts);
            object stateNow;
            // advanceState runs only when :state in opts is nil or false. A supplied state skips
            // it entirely.
            if(!(givenState is bool ? (bool)givenState : givenState != null)){
                try{
                    stateNow = ((IFn)advanceState).invoke(state, opts);
                }
                catch(global::System.Exception e){
                    // Any exception from advanceState is rethrown as ex-info "advance-error" with
                    // the original as its cause. Its data holds :reason :game-advance-error, the
                    // normalized entry under :log, and under :state? whether the prior state was
                    // non-nil.
                    IFn exInfo = (IFn)ExInfoVar.getRawRoot();
                    object[] data = new object[6];
                    data[0] = ReasonKey;
                    data[1] = GameAdvanceErrorKey;
                    data[2] = LogKey;
                    data[3] = logMap;
                    data[4] = StateQueryKey;
                    object hasState = ((IFn)IsSomeVar.getRawRoot()).invoke(state);
                    data[5] = (hasState is bool ? (bool)hasState : hasState != null) ? (object)global::Magic.Constants.True : (object)global::Magic.Constants.False;
                    throw (global::System.Exception)exInfo.invoke("advance-error", RT.mapUniqueKeys(data), e);
                }
            }
            else{
                stateNow = givenState;
            }
            // The opts are stored under :move, and the new state becomes the second vector
            // element.
            result = (APersistentVector)(object)RT.vector(new object[]{RT.mapUniqueKeys(new object[]{EventIdKey, NewGameStateKey, GameIdKey, gameId, SequenceNumberKey, sn, OpKey, op, MoveKey, opts, StateKey, stateNow}), stateNow});
        }
        else{
            // The prior state passes through untouched, and the whole normalized entry becomes
            // :delta.
            result = (APersistentVector)(object)RT.vector(new object[]{RT.mapUniqueKeys(new object[]{EventIdKey, NewGameDataKey, GameIdKey, gameId, UpdateTypeKey, eventType, DeltaKey, logMap}), state});
        }
        object newEvent = ((IFn)NthVar.getRawRoot()).invoke(result, 0L, null);
        object newState = ((IFn)NthVar.getRawRoot()).invoke(result, 1L, null);
        object performStart;
        // Once set, startTs is kept on every later call. While it is unset, it takes this entry's
        // timestamp only if the new state is truthy, so entries before any state exists don't
        // start the clock.
        if(!(startTs is bool ? (bool)startTs : startTs != null)){
            performStart = (newState is bool ? (bool)newState : newState != null) ? timestamp : null;
        }
        else{
            performStart = startTs;
        }
        // For example, gameNow 1000, timestamp 5300 and performStart 5000 give 1000 + 300 = 1300.
        // On the call that first sets performStart, the result equals gameNow. With no
        // performStart, the result is null.
        object timeStart = (performStart is bool ? (bool)performStart : performStart != null) ? ((IFn)AddVar.getRawRoot()).invoke(gameNow, ((IFn)SubtractVar.getRawRoot()).invoke(timestamp, performStart)) : null;
        // performEffect builds the effect from the new event and the current perform.
        // with-time-start-cond then receives that effect with timeStart. Finally, updatePerform
        // applies the result against the old perform.
        object updated = ((IFn)updatePerform).invoke(((IFn)WithTimeStartCondVar.getRawRoot()).invoke(((IFn)performEffect).invoke(newEvent, perform), timeStart), perform);
        object isSeqUpdated = ((IFn)IsSeqVar.getRawRoot()).invoke(updated);
        // A seq result is read as alternating keys and values, the same way the log entry is.
        object updatedMap = (isSeqUpdated is bool ? (bool)isSeqUpdated : isSeqUpdated != null) ? (object)PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(updated)) : updated;
        object newPerform = RT.get(updatedMap, NewPerformKey);
        object[] values = new object[3];
        // A nil or false :new-perform keeps the previous perform.
        values[0] = (newPerform is bool ? (bool)newPerform : newPerform != null) ? newPerform : perform;
        values[1] = newState;
        values[2] = performStart;
        // The vector keeps the layout read at the top, so it can serve as acc for the next entry.
        return (APersistentVector)(object)RT.vector(values);
    }
    /// <summary>
    /// The untyped entry point forwards its arguments unchanged.
    /// </summary>
    public override object invoke(object gameNow, object advanceState, object performEffect, object updatePerform, object acc, object log)
    {return invokeTyped(gameNow, advanceState, performEffect, updatePerform, acc, log);}
    /// <summary>
    /// Only six arguments are accepted.
    /// </summary>
    public override bool HasArity(int arity) {
        if(arity != 6){ return false; }
        return true;
    }
}
