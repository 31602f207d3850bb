/*
 * Exercises the client side of the room link and the room protocol's value types. The first test
 * runs an AsyncTcpClient against a loopback TcpListener and checks three things. Each outgoing
 * packet is preceded by its four-byte length. A packet that arrives in two writes can only be read
 * once it is complete. A server that closes leaves the client disconnected and refusing to send.
 * The other tests read comma-split server lines into structs and compare TSeatType values built
 * from enum constants, integers and null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using GameBase;
using GameBase.Services;
using PHZ;
using ScripCardType;
using Xunit;

namespace Support.Tests
{
    public class RoomLinkTests
    {
        /// <summary>
        /// Records every net state the client reports, in order, so that a poll can wait for a
        /// given state to appear.
        /// </summary>
        class States : INetIODelegate
        {
            public readonly List<TNetState> Seen = new List<TNetState>();
            public void didReceiveNetState(TNetStateInfo netStateInfo) => Seen.Add(netStateInfo.state);
        }

        /// <summary>
        /// Tries readData every 10 ms, up to 500 times (about five seconds). If the condition turns
        /// true first it returns default, which is how a test waits for a state with no data
        /// expected. If neither data nor the condition arrives in time it throws TimeoutException.
        /// </summary>
        static async Task<TNetData> Poll(AsyncTcpClient client, Func<bool> until = null)
        {
            for (var i = 0; i < 500; i++)
            {
                if (client.readData(out var data)) return data;
                if (until != null && until()) return default;
                await Task.Delay(10);
            }
            throw new TimeoutException();
        }

        [Fact]
        public async Task TcpPacketsTravelWithTheirLengthAndASplitPacketIsReassembled()
        {
            // Port 0 lets the system choose a free port; the port actually bound is read back from
            // LocalEndpoint when connecting.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var states = new States();
            var client = new AsyncTcpClient();
            client.setDelegate(states);
            client.connect("127.0.0.1", ((IPEndPoint) listener.LocalEndpoint).Port);
            using var server = await listener.AcceptTcpClientAsync();
            var stream = server.GetStream();
            await Poll(client, () => states.Seen.Contains(TNetState.nsConnected));

            var sent = Encoding.UTF8.GetBytes("<cg_Login>,ann");
            Assert.True(client.sendData(sent, sent.Length));
            var head = new byte[4];
            await stream.ReadExactlyAsync(head);
            // The first four bytes, read with BitConverter, give the body length. For the 14-byte
            // login line this makes a 14-byte body, which must match what was sent byte for byte.
            var body = new byte[BitConverter.ToInt32(head, 0)];
            await stream.ReadExactlyAsync(body);
            Assert.Equal(sent, body);

            var packet = BitConverter.GetBytes(5).Concat(Encoding.UTF8.GetBytes("hello")).ToArray();
            // The packet is 9 bytes: a 4-byte length and the 5 bytes of the text. Only the first 6
            // go out here, so the client holds a length header and 2 of the 5 body bytes.
            await stream.WriteAsync(packet, 0, 6);
            await stream.FlushAsync();
            await Task.Delay(50);
            // After the 50 ms wait the partial packet must still be unreadable; it only surfaces
            // once the last 3 bytes arrive.
            Assert.False(client.readData(out _));
            await stream.WriteAsync(packet, 6, packet.Length - 6);
            Assert.Equal("hello", Encoding.UTF8.GetString((await Poll(client)).data));

            server.Close();
            // Closing the server end must make the client report nsDisConnected, after which
            // connected is false and sendData returns false.
            await Poll(client, () => states.Seen.Contains(TNetState.nsDisConnected));
            Assert.False(client.connected);
            Assert.False(client.sendData(sent, sent.Length));
            client.close();
            listener.Stop();
        }

        [Fact]
        public void ZiPaiMessagesAreReadIntoTheirStructs()
        {
            var select = ParseRoomProtocol.ParseSelectAction(
                "<sg_Select_Action>,r1,2,5,1,0,1,1,77,15,0,2,1,0,2,1,2".Split(',').ToList());
            Assert.Equal(2, select.SeatIndex);
            Assert.Equal((TScripCardNo) 5, select.CardNo);
            Assert.True(select.CanButt && select.CanEat && select.CanCancel && !select.CanWin && !select.AlwaysCanAction);
            Assert.Equal(77, select.ActionKey);
            Assert.Equal(15, select.ActionTime);
            Assert.Equal(new[] { TEatType.etHead }, select.EatTypeTree[0]);
            Assert.Equal(new[] { TEatType.etMiddle, TEatType.etTrail }, select.EatTypeTree[1]);

            // Traced: the total is 30 and the count is 3, followed by 2 groups. Each group is a
            // name, its own count, a card count and that many cards. Thus "kan,9,3,4,4,4" gives 9
            // and three cards, and "dui,0,2,7,7" gives 0 and two 7s.
            var win = ParseRoomProtocol.ParseWinPaiXing(
                "<sg_Win_PaiXing>,r1,30,3,2,kan,9,3,4,4,4,dui,0,2,7,7".Split(',').ToList());
            Assert.Equal(30, win.HuXiTotalCount);
            Assert.Equal(3, win.TunCount);
            Assert.Equal(new[] { "kan", "dui" }, win.SinglePaiXing.Select(p => p.CardTypeName));
            Assert.Equal(9, win.SinglePaiXing[0].HuXiCount);
            Assert.Equal(new[] { (TScripCardNo) 7, (TScripCardNo) 7 }, win.SinglePaiXing[1].CardNos);
        }

        [Fact]
        public void SeatsCompareByValueAcrossConversions()
        {
            TSeatType right = TSeatType.stRight;
            // An int converts to TSeatType, and 1 must compare equal by value to stRight.
            TSeatType again = 1;
            Assert.True(right == again);
            Assert.True(right != TSeatType.stLeft);
            // Comparing with null works on either side without throwing, and a null seat equals
            // null.
            Assert.False(right == null);
            Assert.True((TSeatType) null == null);
            Assert.True(((TSeatType) TSeatType.stBottom).isSelf);
            // The set keeps one entry, so seats that compare equal also hash equally.
            Assert.Single(new HashSet<TSeatType> { right, again });
        }
    }
}
