/*
 * Exposes timing to Clojure. The :effect/time-scale effect sets Unity's Time.timeScale, with 1 as
 * the fallback value, and returns the value it applied. The exposed functions provide new timer
 * ids, game time and real time in milliseconds.
 */
using clojure.lang;
using Components;
using static Components.App;
using Nornerio.ClojureTool;
using UnityEngine;
using static Nornerio.ClojureTool.Clj;

namespace AppIntegrated
{
    public static class TimerContext
    {
        private static readonly Keyword KeyEventId = Keyword("event-id");
        private static readonly Keyword KeyGameTime = Keyword("game-time");
        private static readonly Keyword KeyRealTime = Keyword("real-time");
        private static readonly Keyword KeyEIdTriggerTimer = Keyword("event-id", "trigger-timer");
        public static readonly object TimerTriggerEvent = Map(KeyEventId, KeyEIdTriggerTimer);

        public static object BuildContext() =>
            Map(Keyword("effect-fns"), Map(
                    Keyword("effect", "time-scale"), Fn(new FFunc<object, object, object>((_, ts) =>
                    {
                        var f = ts.CastFloat(1);
                        Time.timeScale = f;
                        return f;
                    }))
                ),
                Keyword("f-new-timer-id"), Fn(new FFunc<object>(() => new object())),
                Keyword("f-game-time"), Fn(new FFunc<object>(() => GameTime)),
                Keyword("f-real-time"), Fn(new FFunc<object>(() => RealTime)),
                Keyword("f-now"), Fn(new FFunc<object>(() => RealTime))
            );

        /// <summary>
        /// Game time is Time.time in whole milliseconds, so it follows the time-scale effect. For
        /// example, a Time.time of 2.5 gives 2500. :f-real-time and :f-now both return the same
        /// RealTime value.
        /// </summary>
        public static long GameTime => (long) (Time.time * 1000);
        public static long RealTime => database.NowMsInPropSvr;
    }
}
