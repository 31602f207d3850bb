/*
 * Schedules local notifications for prop events and keeps two JSON lists on disk: events
 * registered with the notification service, and events judged to have already fired. On login,
 * BuildQueue moves registered events that fell between the last exit and this startup into the
 * fired list, and cancels the old registrations. It then regenerates events for props not yet
 * warned about expiry, drops those in mute hours and caps how many fire per day. Finally it
 * registers and saves the result. Awake must run first, since it loads the lists and the times
 * BuildQueue reads.
 */
using Common;
using Components.Notification;
using Nornerio.Bamboo;
using Nornerio.CoreData.Prop;
using Nornerio.Bamboo.PubSub;
using Nornerio.UI;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Components.Topic;
using LitJson;
using Cheers;

namespace Components.Prop
{

    public class PropEventNotification : MonoBehaviour
    {

        const string regedFile = "local_notf_reg_list.dat";
        const string firedFile = "local_notf_frd_list.dat";

        /// <summary>
        /// Both lists are null until LoadEvents runs. Fire times are milliseconds on the local
        /// DateTime tick scale.
        /// </summary>
        List<Event> regEvents;
        List<Event> firedEvents;


        private void LoadEvents()
        {
            if (regEvents == null)
            {
                regEvents = loadEvents(regedFile);

            }
            if (firedEvents == null)
            {
                firedEvents = loadEvents(firedFile);
            }

            if (lastExitTime == 0)
            {
                lastExitTime = App.gameArchive.LastExitAppTime;
            }
            if (appStartupTime == 0)
            {
                // Startup time is estimated as the current local time in milliseconds minus the
                // time Unity has been running.
                appStartupTime = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond - (long)(UnityEngine.Time.realtimeSinceStartup * 1000);
            }
        }

        private void SaveEvents()
        {
            SaveEvents(regEvents, regedFile);
            SaveEvents(firedEvents, firedFile);
        }

        List<Event> loadEvents(string file)
        {
            string path = GameBase.CacheHelper.GetFullPath(file, "storage");
            List<Event> events = new List<Event>();

            if (File.Exists(path))
            {
                try
                {
                    // A missing or null-parsing file leaves an empty list, and parse errors are
                    // only logged.
                    events = JsonMapper.ToObject<List<Event>>(File.ReadAllText(path, GameBase.SysImport.getDefaultEncoding())) ?? events;
                }
                catch(Exception e)
                {
                    DebugWrapper.LogExceptionWithExtraMessage(e, $"#PropEvent# 解析{path}内容失败！");
                }
            }
            return events;
        }

        void SaveEvents(List<Event> events, string file)
        {
            if (events == null) return;

            string path = GameBase.CacheHelper.GetFullPath(file, "storage");
            try
            {
                File.WriteAllText(path, JsonMapper.ToJson(events), GameBase.SysImport.getDefaultEncoding());
            }
            catch (Exception e)
            {
                DebugWrapper.LogExceptionWithExtraMessage(e, $"写入{path}失败！");
            }
        }

        bool isIn(IEnumerable<TimeRange> timeRanges, long timeMs)
        {
            // The value counts milliseconds from DateTime's zero point, so only the local time of
            // day is compared. A fire time at 07:30 falls inside the default 00:00–08:00 mute
            // range.
            DateTime dt = new DateTime(timeMs * TimeSpan.TicksPerMillisecond);
            var t = new Time(dt.Hour, dt.Minute, dt.Second);
            return timeRanges.Any(tr => tr.IsIn(t));
        }



        /// <summary>
        /// Expiry notifications fire this many minutes before the prop expires.
        /// </summary>
        [Range(1, 120)]
        public float outDateMaxDuration = 30; //分钟内

        [Range(1, 20)]
        public int maxFireCountOneDay = 5;

        public TimeRange[] muteTimes = new TimeRange[] { new TimeRange() { Begin = new Time(0, 0, 0), End = new Time(8, 0, 0) } };

        [SerializeField]
        private int test_data_count = 20;

        public void BuildQueue(IEnumerable<Property> data)
        {

            if (!FeatureConfig.IsSupportLocalNotification())
                return;

            var generator = PropEventGenerator.Current;
            if (generator == null) return;

            long today = DateTime.Today.Ticks / TimeSpan.TicksPerMillisecond;

            // A registered event counts as fired if its time lies after the last exit and before
            // this startup. Fired records older than seven days before today's midnight are then
            // pruned.
            Predicate<Event> p1 = e => e.fireTime < appStartupTime && e.fireTime > lastExitTime;
            firedEvents.AddRange(regEvents.Where(e => p1(e)));
            firedEvents.RemoveAll(e => e.fireTime < today - 7L * 24 * 3600 * 1000);

            //获取 今天 启动游戏前 的提示
            Predicate<Event> p2 = e => e.fireTime < appStartupTime && e.fireTime > today;
            // Only events fired between today's midnight and startup count against today's cap.
            int firedCountToday = firedEvents.Count(e => p2(e));

            // Every previously registered notification is cancelled, since regEvents is replaced
            // below.
            ClearNotifications(regEvents);

            //即将过期的道具需要去掉
            var fired_props = firedEvents.Where(e => (e.eventType != PropEventType.available))
                                         .SelectMany(e => e.targetProps)
                                         .ToArray();

            // Props that already had an expiry notification fire are left out, so each expiring
            // prop is warned about once.
            List<IPropEvent> currentEvents = generator.Generate(data.Where(d => !fired_props.Contains(d.propId)), App.database.DeltaMsWithPropSvr).ToList();

            PropEventGenerator.Log(currentEvents);

            int id_start = 2000;

            int earilerMs = (int)(outDateMaxDuration * 60 * 1000);

            // Available events fire when the prop becomes usable, and expiry events fire earilerMs
            // before expiry. Events whose delay rounds down to zero seconds, or whose time is
            // muted, are dropped.
            List<Event> todayEvents = currentEvents.Select(e =>
            {
                return Event.FromPropEvent(e, id_start++, e.EventType == PropEventType.available ? 0 : earilerMs);
            })
                        .Where(e => e.fireLastTime > 0 && !isIn(muteTimes, e.fireTime)).ToList();

            //每天可用5个
            int canFireCount = maxFireCountOneDay - firedCountToday;
            // The daily cap is applied in order. The first day allows maxFireCountOneDay minus
            // today's fired count. When an event passes the current period end, the window moves
            // forward one day and the count resets. With a cap of 5 and 3 already fired today,
            // only 2 more are queued before the next midnight.
            double period = TimeSpan.FromDays(1).TotalMilliseconds;
            double periodEndTime = today + period;
            regEvents = new List<Event>();
            foreach (var e in todayEvents)
            {
                if (e.fireTime > periodEndTime)
                {
                    periodEndTime += period;
                    canFireCount = maxFireCountOneDay;
                }
                if (canFireCount >= 1)
                {
                    regEvents.Add(e);
                    canFireCount--;
                }
            }

            SetNotifications(regEvents);

            // Both lists are written so the next login can tell which registered events have
            // fired.
            SaveEvents();
        }

        void ClearNotifications(IEnumerable<Event> events)
        {
            if (events == null) return;

            var service = NotificationService.Instance;
            events.ForEach(e => service.Remove(e.id));
        }

        void SetNotifications(IEnumerable<Event> events)
        {
            if (events == null) return;

            var service = NotificationService.Instance;

            // The id stored here is what the next ClearNotifications uses to remove the
            // notification.
            events.ForEach(e => service.Add(LocalNotification.CreateOnce(e.id, $"PropEvent:{e.eventType}", e.title, e.content, e.fireLastTime)));
        }

        [Serializable]
        class Event
        {
            public int id;
            public PropEventType eventType;

            public string title;
            public string content;

            public long fireTime; //fire time
            public long fireLastTime; //fire Time

            public string[] targetProps; //忽略即将过期的道具

            /// <summary>
            /// The delay is the time left minus earlierMs, floored at zero. Content is built for
            /// that delay, fireLastTime stores it in seconds, and fireTime adds it to the current
            /// local milliseconds. A prop expiring in 50 minutes with earlierMs of 30 minutes gets
            /// a 20-minute delay, stored as 1200 seconds.
            /// </summary>
            public static Event FromPropEvent(IPropEvent propEvent, int id, int earlierMs)
            {
                long fireLastTime = Math.Max(0, propEvent.LastTimeMs - earlierMs);

                return new Event()
                {
                    title = propEvent.GetEventTitle(),
                    content = propEvent.GetEventContent(fireLastTime),
                    eventType = propEvent.EventType,
                    targetProps = propEvent.GetTargetIds().ToArray(),
                    fireLastTime = fireLastTime / 1000, //精确到秒
                    fireTime = fireLastTime + DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond,
                    id = id
                };
            }
        }

        [Serializable]
        public struct Time
        {
            [Range(0, 23)]
            public int Hour;
            [Range(0, 59)]
            public int Minute;
            [Range(0, 59)]
            public int Second;

            public Time(int hour, int minute, int second)
            {
                Hour = hour;
                Minute = minute;
                Second = second;
            }

            public int TotalSeconds()
            {
                // Seconds since midnight; 08:00:00 gives 28800.
                return Hour * 3600 + Minute * 60 + Second;
            }
        }

        [Serializable]
        public struct TimeRange
        {
            public Time Begin;
            public Time End;
            /// <summary>
            /// Both ends are inclusive and the range does not wrap past midnight, so a range with
            /// Begin after End matches nothing.
            /// </summary>
            public bool IsIn(Time time)
            {
                return time.TotalSeconds() >= Begin.TotalSeconds() && time.TotalSeconds() <= End.TotalSeconds();
            }
        }

        /// <summary>
        /// 当前组件对象
        /// </summary>
        public static PropEventNotification Current { get; private set; }
        /// <summary>
        /// Zero marks these values as unset. Being static, they are computed once per process even
        /// if the component is recreated.
        /// </summary>
        static long lastExitTime = 0;
        static long appStartupTime = 0;

        /// <summary>
        /// On each login success, rebuilds the queue from the current instance's usable props. Any
        /// failure is logged, wrapped with context, instead of being thrown.
        /// </summary>
        public static IDisposable Subscribe(PubSub topics)
        {
            return topics.Subscribe<LoginSuccessTopic>(topic =>
            {
                if (Current != null)
                      try
                      {
                        Current.BuildQueue(App.database.UseableProps);
                      }
                      catch (Exception e)
                      {
                        DebugWrapper.LogException(new Exception("初始化道具本地推送事件失败！", e));
                      }
            });
        }

        private void Awake()
        {
            Current = this;
            if (!FeatureConfig.IsSupportLocalNotification())
                return;

            LoadEvents();
        }

        [ClickMe]
        public void Test()
        {
            var test_data = PropEventGenerator.BuildTestData(test_data_count).ToList();
            BuildQueue(test_data);
        }

    }

}
