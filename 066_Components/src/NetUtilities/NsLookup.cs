using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace NetUtilities
{
    public static class NsLookup
    {
        /// <summary>
        /// The host's first IPv4 address (else its first address); null when it does not resolve.
        /// </summary>
        public static async Task<IPAddress> GetIpAsync(string host)
        {
            try
            {
                var addresses = await Dns.GetHostAddressesAsync(host);
                return addresses.FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork)
                       ?? addresses.FirstOrDefault();
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
