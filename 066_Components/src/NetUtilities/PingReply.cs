using System;
using System.Net;
using System.Net.NetworkInformation;

namespace NetUtilities
{
    public enum PingStatus
    {
        Success,
        Failed,
        Exception,
    }

    /// <summary>
    /// The outcome of one probe; Target stays null for a probe that was not run.
    /// </summary>
    public struct PingReply
    {
        public IPAddress Target;
        public PingStatus Status;
        /// <summary>
        /// The ICMP status, for the failure detail.
        /// </summary>
        public IPStatus PingStatus;
        /// <summary>
        /// Round trip in milliseconds.
        /// </summary>
        public long Time;
        public Exception Exception;
    }
}
