/*
 * Reports speed mode analytics events through GA. Each event name is prefixed with "SpeedMode:"
 * and tagged with the joined server's multiple and the field level.
 */
namespace Common.SpeedMode
{
    public class GAImportSpeedMode
    {
        /// <summary>
        /// Falls back to 0 when no server is joined, so the events are still reported.
        /// </summary>
        static ulong CurrentServerMultiple
        {
            get
            {
                var server = AppController.Instance.JoinServerInfo;
                return server == null ? 0ul : server.m_Multiple;
            }
        }

        static string wrapEvent(string name)
        {
            return "SpeedMode:" + name;
        }

        public static void RequestJump(string gameSign, uint level)
        {
            // Example: with server multiple 10 and level 2, this reports
            // "SpeedMode:RequestJumpToField:10:2".
            GA.Report(gameSign, wrapEvent(string.Format("RequestJumpToField:{0}:{1}", CurrentServerMultiple, level)));
        }

        public static void CancelJump(string gameSign, uint level)
        {
            GA.Report(gameSign, wrapEvent(string.Format("CancelJumpToField:{0}:{1}", CurrentServerMultiple, level)));
        }

        public static void JumpRoom(string gameSign, uint level)
        {
            GA.Report(gameSign, wrapEvent(string.Format("JumpToField:{0}:{1}", CurrentServerMultiple, level)));
        }
    }
}
