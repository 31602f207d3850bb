/*
 * Holds one task event name as a shared static string.
 */
namespace Components.ServerEvent
{
    public static class TaskEventName
    {
        public static string MiniGames = "app.mini-games-duiju-task";
    }
}
