using System.Net;
using System.Net.NetworkInformation;

namespace NetUtilities
{
    /// <summary>
    /// The network interface in use and its addresses.
    /// </summary>
    public struct AdapterInfo
    {
        public NetworkInterface Adapter;
        public IPAddress IPAddress;
        public IPAddress[] DnsServers;
        public IPAddress[] Gateways;
        public IPAddress[] DhcpServers;
    }
}
