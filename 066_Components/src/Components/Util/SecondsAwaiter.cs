using UnityEngine;
using ViewComponents.Async;

namespace Components.Util
{
    public static class SecondsAwaiter
    {
        /// <summary>
        /// Awaits that many seconds of game time, as awaiting a WaitForSeconds does.
        /// </summary>
        public static SimpleActionAwaiter ToSecondsAwaiter(this float seconds)
        {
            return new WaitForSeconds(seconds).GetAwaiter();
        }
    }
}
