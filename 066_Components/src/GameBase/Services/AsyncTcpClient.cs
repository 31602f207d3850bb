/*
 * Sends and receives length-prefixed TCP packets, with connecting and reading done by a background
 * task that talks to the polling thread only through two concurrent queues. connect starts that
 * task, which connects, sets m_Stream and then runs receiveLoop until the link ends. pushState and
 * receiveLoop fill the queues; readData drains them, applies each state change to m_Stream and
 * forwards it to the delegate, so a disconnect is only seen once readData is polled. Every
 * background task keeps its own TcpClient and compares it with m_Client, so a task that outlives
 * close or a newer connect drops its packets and states.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace GameBase.Services
{
    /// <summary>
    /// One packet as it came off the wire, with the ticks at which it arrived.
    /// </summary>
    public struct TNetData
    {
        /// <summary>
        /// The packet body only; the 4-byte length prefix has already been stripped.
        /// </summary>
        public byte[] data;
        /// <summary>
        /// Local DateTime.Now ticks, in 100-ns units, taken once the whole body had been read.
        /// </summary>
        public long receivedTimeTicks;
    }

    /// <summary>
    /// TCP link of the card clients. Connecting and receiving run in the background; every packet
    /// travels with a 4-byte little-endian length ahead of it. Received packets and state changes
    /// wait in queues and are handed out on the polling thread: state changes go to the delegate
    /// from readData, so the comms see them in their own update.
    /// </summary>
    public class AsyncTcpClient
    {
        /// <summary>
        /// Its identity is what background tasks compare against to tell whether they still belong
        /// to the current connection.
        /// </summary>
        private TcpClient m_Client;
        /// <summary>
        /// Set by the connect task and cleared by close or by readData on any state other than
        /// nsConnected; connected depends only on this field.
        /// </summary>
        private NetworkStream m_Stream;
        private INetIODelegate m_Delegate;
        /// <summary>
        /// Keeps two callers of sendData from interleaving one packet's header with another
        /// packet's body.
        /// </summary>
        private readonly object m_SendLock = new object();
        private readonly ConcurrentQueue<TNetData> m_Received = new ConcurrentQueue<TNetData>();
        private readonly ConcurrentQueue<TNetStateInfo> m_States = new ConcurrentQueue<TNetStateInfo>();

        public bool connected => m_Stream != null;

        public void setDelegate(INetIODelegate ioDelegate)
        {
            m_Delegate = ioDelegate;
        }

        public void connect(string hostName, int port)
        {
            // Disposes any previous client and empties both queues, so the old task fails its
            // m_Client checks and its leftovers are gone.
            close();
            var client = new TcpClient { NoDelay = true };
            m_Client = client;
            // connect returns at once; its outcome comes back later as a queued state.
            Task.Run(async () =>
            {
                try
                {
                    await client.ConnectAsync(hostName, port);
                }
                catch (Exception ex)
                {
                    pushState(client, TNetState.nsConnectError, ex.Message);
                    return;
                }
                // close or another connect ran while ConnectAsync was pending, so this client is
                // disposed and nothing is published.
                if (client != m_Client)
                {
                    client.Dispose();
                    return;
                }
                // The stream is set before nsConnected is queued, so connected turns true before
                // the delegate hears of it.
                m_Stream = client.GetStream();
                pushState(client, TNetState.nsConnected, "");
                await receiveLoop(client, m_Stream);
            });
        }

        private async Task receiveLoop(TcpClient client, NetworkStream stream)
        {
            // One header buffer is reused for every packet.
            var head = new byte[4];
            try
            {
                while (true)
                {
                    // A false return means the peer closed the stream, even partway through a
                    // header.
                    if (!await readFully(stream, head))
                    {
                        pushState(client, TNetState.nsDisConnected, "connection closed by server");
                        return;
                    }
                    // For example, on a little-endian machine the header bytes 10 00 00 00 give a
                    // 16-byte body.
                    var body = new byte[BitConverter.ToInt32(head, 0)];
                    if (!await readFully(stream, body))
                    {
                        pushState(client, TNetState.nsDisConnected, "connection closed by server");
                        return;
                    }
                    // Packets read by a client that is no longer current are thrown away.
                    if (client == m_Client)
                    {
                        m_Received.Enqueue(new TNetData { data = body, receivedTimeTicks = DateTime.Now.Ticks });
                    }
                }
            }
            catch (Exception ex) when (ex is IOException || ex is ObjectDisposedException || ex is SocketException)
            {
                // Disposing the client in close also ends up here, but pushState drops that state
                // because m_Client has already changed.
                pushState(client, TNetState.nsRecvError, ex.Message);
            }
        }

        private static async Task<bool> readFully(NetworkStream stream, byte[] buffer)
        {
            var read = 0;
            // ReadAsync may return fewer bytes than asked, so the loop reads until the buffer is
            // full; an empty buffer returns true without reading.
            while (read < buffer.Length)
            {
                var n = await stream.ReadAsync(buffer, read, buffer.Length - read);
                // A zero-byte read means end of stream; any partly filled buffer is abandoned.
                if (n == 0)
                {
                    return false;
                }
                read += n;
            }
            return true;
        }

        private void pushState(TcpClient client, TNetState state, string info)
        {
            // States from a stale client are dropped, which keeps old connections from disturbing
            // the new one.
            if (client == m_Client)
            {
                m_States.Enqueue(new TNetStateInfo { state = state, info = info });
            }
        }

        public bool sendData(byte[] data, int length)
        {
            // Copied to a local so a concurrent close cannot null it between the check and the
            // writes.
            var stream = m_Stream;
            if (stream == null)
            {
                return false;
            }
            try
            {
                lock (m_SendLock)
                {
                    // Writes the 4-byte length in the machine's byte order and then exactly length
                    // bytes of data.
                    stream.Write(BitConverter.GetBytes(length), 0, 4);
                    stream.Write(data, 0, length);
                }
                return true;
            }
            catch (Exception ex) when (ex is IOException || ex is ObjectDisposedException)
            {
                // Only queued here; m_Stream stays set until readData handles the nsSendError.
                pushState(m_Client, TNetState.nsSendError, ex.Message);
                return false;
            }
        }

        public bool readData(out TNetData netData)
        {
            // Every pending state is handed to the delegate before at most one packet is returned,
            // so the delegate learns of a change before the next packet is read.
            while (m_States.TryDequeue(out var state))
            {
                if (state.state != TNetState.nsConnected)
                {
                    // Every state except nsConnected is treated as a loss of the link.
                    m_Stream = null;
                }
                m_Delegate?.didReceiveNetState(state);
            }
            // Returns false when no packet is waiting.
            return m_Received.TryDequeue(out netData);
        }

        public void close()
        {
            var client = m_Client;
            // m_Client is cleared first, so checks in a running task fail before the dispose makes
            // its reads throw.
            m_Client = null;
            m_Stream = null;
            client?.Dispose();
            // Packets and states still queued from the old connection are discarded, and close
            // itself queues no state.
            m_Received.Clear();
            m_States.Clear();
        }
    }
}
