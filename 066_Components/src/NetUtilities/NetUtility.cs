/*
 * Wraps platform network queries for diagnosis so that they return results instead of throwing.
 * Reachability comes from Unity and the adapter from NetworkInterface. Ping and TcpConnectPing
 * both fill a PingReply whose Status is Success, Failed or Exception. TraceRoute repeats ICMP
 * pings with a rising TTL and records one hop for each answer.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;

namespace NetUtilities
{
    /// <summary>
    /// Network checks for the diagnosis: reachability, the active adapter, ICMP and TCP pings and
    /// a trace route.
    /// </summary>
    public static class NetUtility
    {
        /// <summary>
        /// True whenever Unity reports any reachability other than NotReachable, whether over a
        /// carrier or a local network.
        /// </summary>
        public static bool IsNetworkAvailable => NetworkType != NetworkReachability.NotReachable;

        public static NetworkReachability NetworkType => Application.internetReachability;

        /// <summary>
        /// The first interface that is up, not loopback and has an IPv4 address.
        /// </summary>
        public static AdapterInfo GetActiveAdapter()
        {
            // Any failure while listing interfaces ends the search and yields the default value.
            try
            {
                foreach (var adapter in NetworkInterface.GetAllNetworkInterfaces())
                {
                    // Interfaces that are down and loopback interfaces are skipped.
                    if (adapter.OperationalStatus != OperationalStatus.Up ||
                        adapter.NetworkInterfaceType == NetworkInterfaceType.Loopback)
                        continue;
                    var props = adapter.GetIPProperties();
                    // Takes the first IPv4 unicast address, so an interface with only IPv6
                    // addresses is skipped.
                    var ip = props.UnicastAddresses.Select(a => a.Address)
                        .FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork);
                    if (ip == null)
                        continue;
                    return new AdapterInfo
                    {
                        Adapter = adapter,
                        IPAddress = ip,
                        DnsServers = props.DnsAddresses.ToArray(),
                        Gateways = props.GatewayAddresses.Select(g => g.Address).ToArray(),
                        DhcpServers = OperatingSystem.IsWindows() || OperatingSystem.IsLinux()
                            ? props.DhcpServerAddresses.ToArray()
                            : new IPAddress[0],
                    };
                }
            }
            catch (Exception)
            {
                // Platforms without interface information give an empty adapter.
            }

            // Reached when no interface qualified or the query threw; the caller gets the default
            // AdapterInfo.
            return default;
        }

        public static async Task<PingReply> Ping(IPAddress ip, int timeoutMs, int ttl)
        {
            var reply = new PingReply { Target = ip };
            try
            {
                using var ping = new System.Net.NetworkInformation.Ping();
                // Sends 32 zero bytes with the given TTL and the don't-fragment flag set.
                var r = await ping.SendPingAsync(ip, timeoutMs, new byte[32], new PingOptions(ttl, true));
                reply.PingStatus = r.Status;
                reply.Time = r.RoundtripTime;
                // PingStatus keeps the raw IPStatus, and Status reduces it to Success or Failed.
                reply.Status = r.Status == IPStatus.Success ? PingStatus.Success : PingStatus.Failed;
            }
            catch (Exception e)
            {
                reply.Status = PingStatus.Exception;
                reply.Exception = e;
            }

            return reply;
        }

        /// <summary>
        /// Times a TCP connect to the port, within timeoutMs.
        /// </summary>
        public static async Task<PingReply> TcpConnectPing(IPAddress ip, int port, int timeoutMs = 4000)
        {
            var reply = new PingReply { Target = ip };
            // Started before the socket is created, so Time includes the setup as well as the
            // handshake.
            var watch = Stopwatch.StartNew();
            try
            {
                using var client = new TcpClient(ip.AddressFamily);
                // Cancels the connect after timeoutMs; the OperationCanceledException that follows
                // is reported as TimedOut.
                using var cts = new CancellationTokenSource(timeoutMs);
                await client.ConnectAsync(ip, port, cts.Token);
                reply.Time = watch.ElapsedMilliseconds;
                reply.PingStatus = IPStatus.Success;
                reply.Status = PingStatus.Success;
            }
            catch (OperationCanceledException)
            {
                reply.PingStatus = IPStatus.TimedOut;
                reply.Status = PingStatus.Failed;
            }
            catch (Exception e)
            {
                // Other errors, such as a refused connection, are reported as Exception rather
                // than Failed.
                reply.Status = PingStatus.Exception;
                reply.Exception = e;
            }

            return reply;
        }

        /// <summary>
        /// Pings with growing TTL until the target answers, maxHops (30 when null) is reached or
        /// the token is cancelled.
        /// </summary>
        public static async Task<TraceRoute.Result> TraceRoute(IPAddress ip, int? maxHops,
            int timeoutMs = 3000, CancellationToken cancellationToken = default)
        {
            var result = new TraceRoute.Result { Target = ip };
            var hops = new List<TraceRoute.Hop>();
            using var ping = new System.Net.NetworkInformation.Ping();
            // With maxHops null the TTLs run from 1 to 30; cancellation is checked only before
            // each ping, so a ping in flight still finishes.
            for (var ttl = 1; ttl <= (maxHops ?? 30) && !cancellationToken.IsCancellationRequested; ttl++)
            {
                var watch = Stopwatch.StartNew();
                System.Net.NetworkInformation.PingReply r;
                try
                {
                    // With a TTL too small to reach the target, the reply is usually TtlExpired
                    // and its Address is the router that dropped the packet.
                    r = await ping.SendPingAsync(ip, timeoutMs, new byte[32], new PingOptions(ttl, true));
                }
                catch (Exception)
                {
                    // A ping exception ends the trace; the hops gathered so far are returned with
                    // Succeed left false.
                    break;
                }

                // RTT comes from the stopwatch rather than from the reply's RoundtripTime.
                hops.Add(new TraceRoute.Hop { Address = r.Address, RTT = watch.ElapsedMilliseconds, Status = r.Status });
                // Only success stops early; timeouts and expired-TTL replies are recorded and the
                // loop goes on.
                if (r.Status == IPStatus.Success)
                {
                    result.Succeed = true;
                    break;
                }
            }

            result.Hops = hops.ToArray();
            return result;
        }
    }
}
