/*
 * Registers the handler for :hyperlink.type/replay-player hyperlinks on the open-hyperlink
 * multimethod. The handler reads the running replay from the :db-kv store in the context and picks
 * a branch from the hyperlink's :replay-player value. It returns an effect map that can combine
 * :db-tx assoc or assoc-in steps on the :running-replay entry, an :effect/time-scale value,
 * follow-up :events and a new :hyperlink to open. With no running replay, or an action it does not
 * know, the handler returns nil.
 */
using clojure.lang;
using Magic;

public class ReplayPlayerHyperlink : AFunction
{
  internal static Keyword PlayerPauseKey = Keyword.intern("replay-player", "pause");
  internal static Keyword HyperlinkTypeKey = Keyword.intern("hyperlink", "type");
  internal static Keyword TimeScaleKey = Keyword.intern("effect", "time-scale");
  internal static Keyword DbKvKey = Keyword.intern((string)null, "db-kv");
  internal static Keyword EventIdKey = Keyword.intern((string)null, "event-id");
  internal static Keyword ReplayPlayerKey = Keyword.intern((string)null, "replay-player");
  internal static Keyword PerformIdKey = Keyword.intern((string)null, "perform-id");
  internal static Keyword SpeedKey = Keyword.intern((string)null, "speed");
  internal static Keyword RunningReplayKey = Keyword.intern((string)null, "running-replay");
  internal static Keyword OpenHandEventKey = Keyword.intern("replay-player", "open-hand");
  internal static Keyword EventsKey = Keyword.intern((string)null, "events");
  internal static Keyword RefreshGameViewEvent = Keyword.intern("event-id", "refresh-game-view");
  internal static Keyword PerformCloserType = Keyword.intern("hyperlink.type", "perform-closer");
  internal static Keyword RestartEvent = Keyword.intern("replay-player", "restart");
  internal static Keyword DbAssocInKey = Keyword.intern("db", "assoc-in");
  internal static Keyword InstantMoveKey = Keyword.intern((string)null, "instant-move?");
  internal static Keyword DbAssocKey = Keyword.intern("db", "assoc");
  internal static Keyword StartReplayEvent = Keyword.intern("event-id", "start-replay");
  internal static Keyword HyperlinkTextType = Keyword.intern("hyperlink.type", "text");
  internal static Keyword GameReplayPerformId = Keyword.intern("perform-id", "game-replay");
  internal static Keyword ReplaySpeedKey = Keyword.intern((string)null, "replay-speed");
  internal static Keyword HyperlinkKey = Keyword.intern((string)null, "hyperlink");
  internal static Keyword DbTxKey = Keyword.intern((string)null, "db-tx");
  internal static Keyword FirstPersonEvent = Keyword.intern("replay-player", "first-person");
  internal static Keyword HyperlinkTextKey = Keyword.intern("hyperlink", "text");
  internal static Keyword RefreshCardEvent = Keyword.intern("event-id", "refresh-card");
  internal static Keyword ContinueEvent = Keyword.intern("replay-player", "continue");
  internal static Keyword ReplayPauseKey = Keyword.intern((string)null, "replay-pause?");
  internal static Keyword FirstPersonPosKey = Keyword.intern((string)null, "first-person-pos");
  internal static Keyword PlayerSpeedEvent = Keyword.intern("replay-player", "speed");
  internal static Keyword OpenHandKey = Keyword.intern((string)null, "open-hand");
  internal static Keyword ExitEvent = Keyword.intern("replay-player", "exit");
  internal static Var NthVar = RT.var("clojure.core", "nth");
  internal static Var ModVar = RT.var("clojure.core", "mod");
  internal static Var FirstPersonPosVar = RT.var("nornerio.integrated-client.design.game.game-replay", "first-person-pos");
  internal static Var IncVar = RT.var("clojure.core", "inc");
  internal static Var StrVar = RT.var("clojure.core", "str");
  internal static Var NotVar = RT.var("clojure.core", "not");
  internal static Var AssocVar = RT.var("clojure.core", "assoc");
  internal static Var SeqVar = RT.var("clojure.core", "seq");
  internal static Var ReplayUsersVar = RT.var("nornerio.integrated-client.design.game.game-replay", "replay-users");
  internal static Var CountVar = RT.var("clojure.core", "count");
  internal static Var SeqPVar = RT.var("clojure.core", "seq?");

  /// <summary>
  /// Clojure truthiness: only nil and false count as false. Every other value, including 0 and
  /// empty collections, counts as true.
  /// </summary>
  private static bool IsTruthy(object value)
  {
    return value is bool ? (bool)value : value != null;
  }

  public override object invoke(object context, object event_message)
  {
    // Both the context and the message may come as seqs of alternating keys and values. These are
    // turned into hash maps before the lookups; maps are used as they are.
    object contextMap = IsTruthy(((IFn)SeqPVar.getRawRoot()).invoke(context))
        ? (object)PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)context))
        : context;
    object dbKv = RT.get(contextMap, DbKvKey);
    object messageMap = IsTruthy(((IFn)SeqPVar.getRawRoot()).invoke(event_message))
        ? (object)PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)event_message))
        : event_message;
    object hyperlink = RT.get(messageMap, HyperlinkKey);
    // The :db-kv value is called as a function with the key, so it must be callable. A nil store
    // throws here, before any branch runs.
    object running_replay = ((IFn)dbKv).invoke(RunningReplayKey);
    object paused = ((IFn)ReplayPauseKey).invoke(running_replay);
    // Without a running replay the action is nil, no branch matches, and the result is nil.
    object action = IsTruthy(running_replay) ? ((IFn)ReplayPlayerKey).invoke(hyperlink) : null;

    object replayPlayer;
    // Actions are compared by reference. This works because keywords are interned: two equal
    // keywords are the same object.
    if (action == (object)OpenHandEventKey)
    {
      // Toggles :open-hand: a truthy value becomes false, and nil or false becomes true. The
      // refresh-card event carries the current pause flag as :instant-move?.
      object openHand = ((IFn)OpenHandKey).invoke(running_replay);
      replayPlayer = RT.mapUniqueKeys(
          DbTxKey,
          RT.vector(RT.vector(DbAssocInKey, RT.vector(RunningReplayKey, OpenHandKey), IsTruthy(openHand) ? (object)Constants.False : (object)Constants.True)),
          EventsKey,
          RT.vector(RT.mapUniqueKeys(EventIdKey, RefreshCardEvent, InstantMoveKey, paused)));
    }
    else if (action == (object)ContinueEvent)
    {
      // Resuming clears :replay-pause? and restores the stored speed as the time scale. If no
      // speed was stored, it falls back to 1.
      object replaySpeed = ((IFn)ReplaySpeedKey).invoke(running_replay);
      replayPlayer = RT.mapUniqueKeys(
          DbTxKey,
          RT.vector(RT.vector(DbAssocInKey, RT.vector(RunningReplayKey, ReplayPauseKey), Constants.False)),
          TimeScaleKey,
          IsTruthy(replaySpeed) ? replaySpeed : (object)1L);
    }
    else if (action == (object)FirstPersonEvent)
    {
      // This is the same wrapping step as UpdateFirstPersonPos: with three users, position 2 moves
      // to 0. nth then picks that user, and its string form followed by a fixed suffix becomes the
      // text of a new text hyperlink.
      object users = ((IFn)ReplayUsersVar.getRawRoot()).invoke(running_replay);
      object pos = ((IFn)FirstPersonPosVar.getRawRoot()).invoke(running_replay, users);
      object nextPos = ((IFn)ModVar.getRawRoot()).invoke(((IFn)IncVar.getRawRoot()).invoke(pos), RT.count(users));
      object user = ((IFn)NthVar.getRawRoot()).invoke(users, nextPos);
      // The new position is stored, and the card and the game view are both refreshed; the card
      // refresh carries the pause flag.
      replayPlayer = RT.mapUniqueKeys(
          DbTxKey,
          RT.vector(RT.vector(DbAssocInKey, RT.vector(RunningReplayKey, FirstPersonPosKey), nextPos)),
          HyperlinkKey,
          RT.mapUniqueKeys(HyperlinkTypeKey, HyperlinkTextType, HyperlinkTextKey, (string)((IFn)StrVar.getRawRoot()).invoke(user, "的视角")),
          EventsKey,
          RT.vector(
              RT.mapUniqueKeys(EventIdKey, RefreshCardEvent, InstantMoveKey, paused),
              RT.mapUniqueKeys(EventIdKey, RefreshGameViewEvent)));
    }
    else if (action == (object)RestartEvent)
    {
      // Restart writes nothing to the store. It re-emits the whole running-replay map with
      // :event-id set to :event-id/start-replay, so every key of the replay travels with the start
      // event.
      replayPlayer = RT.mapUniqueKeys(
          EventsKey,
          RT.vector(((IFn)AssocVar.getRawRoot()).invoke(running_replay, EventIdKey, StartReplayEvent)));
    }
    else if (action == (object)PlayerPauseKey)
    {
      // Pausing sets the flag and freezes time with scale 0. The stored :replay-speed is left
      // alone, so continue can restore it.
      replayPlayer = RT.mapUniqueKeys(
          DbTxKey,
          RT.vector(RT.vector(DbAssocInKey, RT.vector(RunningReplayKey, ReplayPauseKey), Constants.True)),
          TimeScaleKey,
          0L);
    }
    else if (action == (object)PlayerSpeedEvent)
    {
      // The requested speed is always stored, and a missing :speed stores nil. It becomes the time
      // scale only when not paused, so a paused replay stays frozen until continue applies the
      // stored value.
      object speed = ((IFn)SpeedKey).invoke(hyperlink);
      object speedTx = RT.mapUniqueKeys(
          DbTxKey,
          RT.vector(RT.vector(DbAssocInKey, RT.vector(RunningReplayKey, ReplaySpeedKey), speed)));
      replayPlayer = IsTruthy(paused) ? speedTx : ((IFn)AssocVar.getRawRoot()).invoke(speedTx, TimeScaleKey, speed);
    }
    else if (action == (object)ExitEvent)
    {
      // Exit sets :running-replay to nil in the store and resets the time scale to 1. It then
      // opens a perform-closer hyperlink for :perform-id/game-replay.
      replayPlayer = RT.mapUniqueKeys(
          DbTxKey,
          RT.vector(RT.vector(DbAssocKey, RunningReplayKey, null)),
          TimeScaleKey,
          1L,
          HyperlinkKey,
          RT.mapUniqueKeys(HyperlinkTypeKey, PerformCloserType, PerformIdKey, GameReplayPerformId));
    }
    else
    {
      // Any other :replay-player value, including nil, leaves the handler with no effects to
      // return.
      replayPlayer = null;
    }
    return replayPlayer;
  }

  public override bool HasArity(int arity)
  {
    return arity == 2;
  }
}

namespace nornerio.integrated_client.design.game
{
  public static class game_replay_expr_9
  {

    /// <summary>
    /// Running this again replaces the handler stored under :hyperlink.type/replay-player.
    /// </summary>
    public static void eval()
    {
        ((MultiFn)RT.var("nornerio.hyperlink", "open-hyperlink").getRawRoot()).addMethod(
            (object)Keyword.intern("hyperlink.type", "replay-player"),
            (IFn)new ReplayPlayerHyperlink());
    }
  }
}
