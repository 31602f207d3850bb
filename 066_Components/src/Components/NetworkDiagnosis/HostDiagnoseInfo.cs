/*
 * Per-host diagnosis holding the host name, an IP address, ping and TCP-connect replies, and a
 * traceroute result.
 */
using System.Net;
using NetUtilities;

namespace Components.NetworkDiagnosis
{
    public struct HostDiagnoseInfo
    {
        public string Host;
        
        public IPAddress Ip;

        public PingReply PingResult;
        
        public PingReply TcpConnectResult;
        
        public NetUtilities.TraceRoute.Result TraceRouteResult;
    }
}
