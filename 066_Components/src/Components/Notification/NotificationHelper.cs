/*
 * Turns configured notification entries into scheduled notifications. Init checks permission,
 * reports a launch caused by a notification, and clears every scheduled notification. It then
 * pulls the home config and, for each entry, removes disabled ids and adds enabled ones through
 * JsonConfig.toNotification. Because of the clear before the pull, only the enabled entries from
 * the fetched config end up scheduled.
 */
using Components.Notification;
using Home;
using UniRx;

namespace Components.Notification
{
    /// <summary>
    /// One entry of the config's localnotification list; fire_time is a local time of day in HH:mm
    /// form.
    /// </summary>
    public class JsonConfig
    {
        public bool enable;
        public int id;
        public string type;
        public string repeat;

        public string title;
        public string content;
        public string fire_time;

        public LocalNotification toNotification()
        {
            
            // Repeat is matched case-insensitively; a missing or unknown value means Repeat.None.
            if(!System.Enum.TryParse(repeat, true, out Repeat ri)) ri = Repeat.None;
            return new LocalNotification
            {
                Id = id,
                Type = type,
                Title = title,
                Content = content,
                RepeatInterval = ri,
                DelaySec = calcDelay(fire_time, ri),
            };
        }

        static long calcDelay(string time, Repeat interval)
        {
            // ParseExact fills in today's date, so fire is today at that time; a value not in
            // HH:mm form throws.
            var fire = System.DateTime.ParseExact(time, "HH:mm", System.Globalization.CultureInfo.CurrentCulture);
            var now = System.DateTime.Now.ToLocalTime();
            return RepeatToDelayLong(now, fire, interval);
        }

        /// <summary>
        /// A future fire time gives the seconds until then. For a past time with Day, fire 20:00
        /// and now 21:30 give -5400 + 86400 = 81000 s, which is tomorrow at 20:00. Minute waits for
        /// the next whole minute, and None or an unknown interval gives long.MaxValue.
        /// </summary>
        static long RepeatToDelayLong(System.DateTime now, System.DateTime fire, Repeat interval)
        {
            System.TimeSpan t = fire - now;

            if (t.TotalSeconds > 0)
            {
                return (long)t.TotalSeconds;
            }

            switch (interval)
            {
                case Repeat.Minute:
                    return 60 - now.Second;
                case Repeat.Hour:
                    return (60 + t.Minutes) * 60;
                case Repeat.Day:
                    return (long)t.TotalSeconds + 60 * 60 * 24;
                case Repeat.Week:
                    return (long)t.TotalSeconds + 60 * 60 * 24 * 7;
                case Repeat.Month:
                    return (long)t.TotalSeconds + 60 * 60 * 24 * 30;
                case Repeat.None:
                    return long.MaxValue;
                default:
                    return long.MaxValue;
            }
        }
    }
}

namespace Components.Notification
{
    public class NotificationHelper
    {
        public static void Init()
        {
            if (!NotificationService.Instance.CheckPermission())
            {
                NotificationService.Instance.EnsurePermission();
            }

            var type = NotificationService.Instance.WakeUpNotification();
            
            if (!string.IsNullOrEmpty(type))
            {
                GA.Report("3DHJD", new[] { "LaunchFrom", "Notification", type });
            }

            NotificationService.Instance.Clear();


            HomeConfigComm.Pull().Subscribe(c =>
            {
                var j = c?.localnotification;
                if (j == null) return;

                foreach (var i in j)
                {
                    if (!i.enable)
                    {
                        NotificationService.Instance.Remove(i.id);
                    }
                    else
                    {
                        NotificationService.Instance.Add(i.toNotification());
                    }
                }
            });
        }
    }

}
