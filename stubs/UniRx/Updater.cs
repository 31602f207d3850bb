// Stand-in for UniRx's frame hook: until the engine runs a hidden updater, nothing drains the main-thread queue.
namespace UniRx
{
    internal static class Updater
    {
        public static void Ensure() { }
    }
}
