/*
 * Sets the root of game-replay/system-map to a map with two entries. :design/running-replay is the
 * running-replay lookup stacked inside fun-wrapper, trace-wrapper and cache-wrapper. :event-fns
 * maps the start-replay event id and the game-joined-and-scene-ready flow id to the start-replay
 * and play-record functions. The var then receives source-location metadata.
 */
using clojure.lang;

namespace nornerio.integrated_client.design.game
{
  public static class game_replay_expr_11
  {

    public static void eval()
    {
        Var systemMap = RT.var("nornerio.integrated-client.design.game.game-replay", "system-map");

        // Wrapping goes from the inside out. The plain lookup goes to fun-wrapper, that result
        // goes to trace-wrapper with a nil second argument, and that result goes to cache-wrapper
        // together with DbKvDependencies.
        object funWrapped = ((IFn)RT.var("zalnotia.fun-map.wrapper", "fun-wrapper").getRawRoot()).invoke(new RunningReplayLookup());
        object traceWrapped = ((IFn)RT.var("zalnotia.fun-map.wrapper", "trace-wrapper").getRawRoot()).invoke(funWrapped, null);
        object runningReplay = ((IFn)RT.var("zalnotia.fun-map.wrapper", "cache-wrapper").getRawRoot()).invoke(traceWrapped, new DbKvDependencies());

        // getRawRoot is read now, so the table holds the functions bound to start-replay and
        // play-record at this moment, not the vars. Rebinding those vars later is not seen through
        // this map.
        systemMap.bindRoot(
            RT.mapUniqueKeys(
                Keyword.intern("design", "running-replay"),
                runningReplay,
                Keyword.intern((string)null, "event-fns"),
                (object)RT.mapUniqueKeys(
                    Keyword.intern("event-id", "start-replay"),
                    RT.var("nornerio.integrated-client.design.game.game-replay", "start-replay").getRawRoot(),
                    Keyword.intern("game-flow", "game-joined-and-scene-ready"),
                    RT.var("nornerio.integrated-client.design.game.game-replay", "play-record").getRawRoot())));

        // This metadata only records where the definition sits in the source; it does not change
        // the bound map.
        systemMap.setMeta(
            RT.mapUniqueKeys(
                Keyword.intern((string)null, "source-span"),
                (object)RT.mapUniqueKeys(
                    Keyword.intern((string)null, "start-line"),
                    (object)174,
                    Keyword.intern((string)null, "start-column"),
                    (object)2,
                    Keyword.intern((string)null, "end-line"),
                    (object)178,
                    Keyword.intern((string)null, "end-column"),
                    (object)69),
                Keyword.intern((string)null, "column"),
                (object)2,
                Keyword.intern((string)null, "line"),
                (object)174,
                Keyword.intern((string)null, "file"),
                (object)"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_replay.clj"));
    }
  }
}
