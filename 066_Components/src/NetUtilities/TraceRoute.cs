using System.Net;
using System.Net.NetworkInformation;

namespace NetUtilities
{
    public static class TraceRoute
    {
        public struct Hop
        {
            public IPAddress Address;
            /// <summary>
            /// Round trip in milliseconds.
            /// </summary>
            public long RTT;
            public IPStatus Status;
        }

        /// <summary>
        /// Target stays null for a trace that was not run; Succeed when the target answered.
        /// </summary>
        public struct Result
        {
            public IPAddress Target;
            public bool Succeed;
            public Hop[] Hops;
        }
    }
}
