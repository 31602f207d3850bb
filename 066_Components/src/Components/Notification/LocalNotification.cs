/*
 * Data for one scheduled notification: its identity, its text, the delay in seconds before it
 * fires, and how it repeats. CreateDaily and CreateOnce differ only in setting Repeat.Day or
 * Repeat.None.
 */
namespace Components.Notification
{
    public class LocalNotification : INotification
    {
        public int Id { get; set; }
        public string Type { get; set; }
        public string Title { get; set; }
        public string Content { get; set; }
        /// <summary>
        /// Seconds until the notification fires; for configured entries this is computed by
        /// JsonConfig.calcDelay.
        /// </summary>
        public long DelaySec;
        public Repeat RepeatInterval;

        public static LocalNotification CreateDaily(int id, string type, string title, string content, long delaySec)
        {
            return new LocalNotification
            {
                Type = type,
                Id = id,
                Title = title,
                Content = content,
                DelaySec = delaySec,
                RepeatInterval = Repeat.Day
            };
        }

        public static LocalNotification CreateOnce(int id, string type, string title, string content, long delaySec)
        {
            return new LocalNotification
            {
                Type = type,
                Id = id,
                Title = title,
                Content = content,
                DelaySec = delaySec,
                RepeatInterval = Repeat.None
            };
        }

        public override string ToString()
        {
            // Content is labelled Body in this text.
            return string.Format("Id:{0}, Type:{1}, Title:{2}, Body:{3}, DelaySec:{4}, Repeat:{5}", Id, Type, Title, Content, DelaySec, RepeatInterval);
        }
    }
}
