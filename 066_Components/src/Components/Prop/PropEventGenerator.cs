/*
 * Turns a set of props into an ordered sequence of notification events. Each prop waiting to
 * become usable yields one available event, sorted by time until it starts. Each usable prop that
 * can expire yields an expiry event, sorted by time left, and nearby expiries are then clustered
 * into groups. The iterator returns the expiry groups first, ordered by earliest expiry, then the
 * available events. None of this runs until the result is enumerated.
 */
using System;
using Nornerio.Bamboo;
using Nornerio.CoreData.Prop;
using UnityEngine;
using LitJson;
using System.Collections.Generic;
using Cheers;
using System.Linq;

namespace Components.Prop
{
    public class PropEventGenerator : MonoBehaviour
    {

        /// <summary>
        /// Width in minutes of the window used to merge nearby expiries into one group.
        /// </summary>
        [Range(1, 60)]
        public float outDateMaxConcatDuration = 15; //分钟

        /// <summary>
        /// 所以道具剩余有效时间
        /// </summary>
        /// <param name="data"></param>
        /// <param name="deltaMs"></param>
        /// <returns></returns>
        public IEnumerable<IPropEvent> Generate(IEnumerable<Property> data, long deltaMs)
        {
            //UTC
            long now = EpochTime.ToEpochTime(DateTime.UtcNow);
            // 即将生效
            var waitings = from d in data
                           where d.IsPropWaiting(deltaMs, EpochTime.ToEpochTime(DateTime.Now))
                           select new PropEvent() { EventType = PropEventType.available, LastTimeMs = d.validFrom - now, target = d };

            waitings = from d in waitings
                       orderby d.LastTimeMs
                       select d;

            // 即将过期
            var willouts = from d in data where d.isCanUse && !d.IsNeverExpired()
                           select new PropEvent() { EventType = PropEventType.willOutdate, LastTimeMs = d.validTo - now, target = d };


            willouts = from d in willouts
                       orderby d.LastTimeMs
                       select d;

            if (willouts.Any())
            {
                // Converted to milliseconds, so 15 minutes gives 900000.
                int maxConcatMs = (int)(outDateMaxConcatDuration * 60 * 1000);
                long first = willouts.First().LastTimeMs;

                int gid = 0;
                // The key selector keeps state across calls and relies on seeing events in
                // ascending order. A new group starts when an event lies more than the window
                // beyond the first event of the current group. With times of 5, 12, 25 and 27
                // minutes and a 15-minute window, 5 and 12 share group 0, 25 opens group 1, and 27
                // joins it.
                var groups_ = willouts.GroupBy(d =>
                              {
                                  if (d.LastTimeMs > maxConcatMs + first)
                                  {
                                      gid++;
                                      first = d.LastTimeMs;
                                  }
                                  return gid;
                              })
                              .Select(g => new PropEventGroup(g));

                var groups = from d in groups_
                             orderby d.lastTimeMsMin
                             select d;

                foreach (var g in groups)
                {
                    yield return g;
                }
            }

            foreach (var w in waitings)
            {
                yield return w;
            }
        }

        /// <summary>
        /// 当前组件对象
        /// </summary>
        public static PropEventGenerator Current { get; private set; }

        private void Awake()
        {
            // Exposes the latest awakened instance to PropEventNotification, which skips queueing
            // when no instance exists.
            Current = this;
        }

        public void Test(IEnumerable<Property> data)
        {
            Generate(data, 0L);
        }

        [ClickMe]
        private void Test()
        {
        }

        public static void Log(IEnumerable<IPropEvent> events)
        {
            foreach (var e in events)
            {
            }
        }

        /// <summary>
        /// Test props start from 120 minutes before now to under 60 minutes after, and expire 60 to
        /// under 90 minutes ahead. Those already started get ok status and the rest get waiting.
        /// </summary>
        public static IEnumerable<Property> BuildTestData(int count)
        {

            //UTC
            long now = EpochTime.ToEpochTime(DateTime.UtcNow);
            for (int i = 0; i < count; i++)
            {

                long validFrom = UnityEngine.Random.Range(-120, 60) * 60 * 1000 + now;
                long validTo = UnityEngine.Random.Range(60, 90) * 60 * 1000 + now;
                PropertyStatus status = validFrom < now ? PropertyStatus.ok : PropertyStatus.waiting;

                yield return new Property()
                {
                    name = "道具" + i,
                    propId = "test_" + (now + i),
                    validFrom = validFrom,
                    validTo = validTo,
                    status = status
                };
            }
        }

    }

}
