/*
 * Plays each older room end to end against a game server started for every test. A Room helper
 * registers a fresh user and signs the hall link in with a token. When the server reports the
 * join, it hands the hall's net link and dispatcher to a new room comm, which is tied to a
 * controller through two event queues. Until pumps frames, answers the controller's prompts
 * through a test callback, and records every raw line sent and received and every view pushed. The
 * constructor and Dispose reset the static state the tests share. The last two facts feed a
 * dispatcher by hand, with no server.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using Common;
using Components.Card;
using GameBase;
using Server.Rooms;
using Xunit;

namespace Support.Tests
{
    /// <summary>
    /// The older rooms against the stand-in's game server: each room's own comm and controller, reached as the room
    /// adapter reaches them (the hall link logs on with the user's token and hands its link to the room on the join).
    /// </summary>
    [Collection("Unity engine")]
    public class RoomServerTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance of the class for each test, so every test gets its own
        /// server, and Dispose stops it.
        /// </summary>
        readonly Server.StandIn server = Server.StandIn.Start();

        /// <summary>
        /// The app controller's private static singleton field, set directly because the
        /// controller's start is never run.
        /// </summary>
        static readonly FieldInfo AppInstance = typeof(AppController).GetField("m_Instance", BindingFlags.NonPublic | BindingFlags.Static)!;

        public RoomServerTests()
        {
            // Zeroed for every test. Dispose leaves it as set, so each construction sets it again.
            RoomServer.RobotMs = 0;
            // The app's controller (its start is not run here).
            var host = new UnityEngine.GameObject("AppController");
            // The object is kept inactive, so adding the component does not run its Unity Awake.
            host.SetActive(false);
            AppInstance.SetValue(null, host.AddComponent<AppController>());
        }

        public void Dispose()
        {
            // Clears every static the tests change (the deal seed, the controller singleton and
            // the login info), so the next test in the collection starts from defaults.
            server.Dispose();
            RoomServer.Seed = null;
            AppInstance.SetValue(null, null);
            Components.App.database.SetLoginInfo(default);
        }

        /// <summary>The hall link with the token the HTTP login handed out (the app asks its data updater for it).</summary>
        class TokenHall : CustomHallComm
        {
            public string Token;

            /// <summary>
            /// On connect, it logs on by sending the issued token, and every other net state change
            /// takes the base handling.
            /// </summary>
            public override void didReceiveNetState(TNetStateInfo netStateInfo)
            {
                if (netStateInfo.state == TNetState.nsConnected) sendData(formatLoginInfos(Token));
                else base.didReceiveNetState(netStateInfo);
            }
        }

        /// <summary>
        /// One user's room: sent and received keep each raw line joined with commas, and views
        /// keeps the model data of each view the controller pushes.
        /// </summary>
        sealed class Room<TCtl, TComm, TData> where TCtl : RoomControllerBase, new() where TComm : RoomCommBase, new() where TData : RoomCommDataBase, new()
        {
            public readonly TData data;
            public TCtl ctl;
            public readonly List<object> views = new List<object>();
            public readonly List<string> sent = new List<string>(), received = new List<string>();
            readonly TokenHall hall = new TokenHall();
            /// <summary>
            /// toCtl carries comm events to the controller and toComm carries controller messages
            /// to the comm. Both are drained only inside Until.
            /// </summary>
            readonly EventQueue toCtl = new EventQueue(), toComm = new EventQueue();
            TComm comm;

            public Room(Server.StandIn server, string sign, int seats)
            {
                // The game infos are one shared instance, so this sign and seat count hold for
                // whichever room was built last.
                TOnlineGameInfos.instance().minPlayerCount = seats;
                TOnlineGameInfos.instance().gameSign = sign;
                data = new TData();
                // Eight hex digits of a new GUID, for example "u3f9a0c1b", keep each test's user
                // distinct in the server's store.
                var user = "u" + Guid.NewGuid().ToString("N").Substring(0, 8);
                server.Store.Register(user, "");
                hall.Token = server.Store.IssueToken(user);
                Components.App.database.SetLoginInfo(TLoginInfo.BuildWithPwdMD5(user, null));
                // Points the data updater's private database field at the app database, so the
                // name update below is written where the login info was set.
                typeof(Components.DataCenter.DataBaseUpdater).GetField("DB", BindingFlags.NonPublic | BindingFlags.Instance)!.SetValue(Components.App.dataUpdater, Components.App.database);
                Components.App.dataUpdater.UpdateUserPropInfo(Components.Parsers.Json.JsonSmartParser.Parse<Nornerio.CoreData.User.UserPropInfo>($@"{{""user/name"":""{user}""}}"),
                    Components.PropSystem.PropServiceId.Backend);
                hall.initComm(null, null, true);
                // The comm takes over this dispatcher on the join, so received keeps growing
                // across the whole round, not just the hall's part.
                hall.dispatcher.OnNewMessageReceived += (line, _) => received.Add(string.Join(",", line));
                hall.initCustomInfosWithEntranceDataBase(TLoginInfo.BuildWithPwdMD5(user, ""),
                    new TGameServerBase { m_HostName = "127.0.0.1", m_Port = server.TcpPort, m_Multiple = 1, m_MoneyType = TMoneyType.mtChip });
                // A hall error throws, which fails the test from whichever call reports it.
                hall.setDelegateBase(new HallMsgListener { OnInitCompletion = () => { }, OnJoinedRoom = Joined, OnError = e => throw new Exception(e.Error) });
                hall.signIn();
            }

            /// <summary>As RoomControllerAdapterBase.OnJoinedRoom: the hall's link and dispatcher go to the room's comm.</summary>
            void Joined(TJoinedGameRoomInfo info)
            {
                // This is retained on the hall and released by the comm as the last step, so the
                // pair brackets the whole handover, wiring included.
                hall.retainSuperBlockCount();
                var (net, dispatcher, hallData) = (hall.netCtrl, hall.dispatcher, hall.refDataBase);
                // The hall is disabled before its net link and dispatcher move to the comm, so
                // from here the comm alone handles the room's lines.
                hall.disableComm(false);
                data.initWithHallDataBase(hallData);
                comm = new TComm();
                comm.initComm(net, dispatcher, true, true);
                comm.initCommData(data);
                comm.setCommEventReceiver(toCtl);
                comm.setClientEventSource(toComm);
                comm.OnSendMessage += (line, _) => sent.Add(string.Join(",", line));
                // The controller's outputs are captured: view model data is recorded, comm
                // messages are queued on toComm, model pushes are dropped, and raw lines go
                // straight out through the comm.
                ctl = new TCtl();
                ctl.initCommData(data, null);
                ctl.pushToView = v => views.Add(v.modelData);
                ctl.PushToComm = m => toComm.PushMsg(m);
                ctl.PushToModel = _ => { };
                ctl.PushToCommRaw = comm.sendData;
                toCtl.Register(ctl);
                comm.releaseSuperBlockCount();
            }

            /// <summary>
            /// Runs frames (the room takes one server message a frame), handing each view pushed to the test's user, until a
            /// view of the type is pushed.
            /// </summary>
            public T Until<T>(Action<object> user = null)
            {
                // Polls about once a millisecond for up to 30 seconds. Before the join, only the
                // hall is updated. After it, the comm, toCtl and toComm run in that order, so a
                // line received this frame reaches the controller and its reply reaches the comm
                // in the same frame.
                for (var watch = Stopwatch.StartNew(); watch.ElapsedMilliseconds < 30000; Thread.Sleep(1))
                {
                    if (comm == null) hall.update(10);
                    else
                    {
                        comm.update(10);
                        toCtl.Update();
                        toComm.Update();
                    }
                    // seen counts the views already handed to the callback, so each view reaches
                    // it once, even across calls. Views that the callback's own actions push are
                    // reached by this same loop.
                    for (; seen < views.Count; seen++) user?.Invoke(views[seen]);
                    // Returns the latest view of type T, even one pushed during an earlier call,
                    // so waiting again for a type already seen returns at once.
                    if (views.OfType<T>().Any()) return views.OfType<T>().Last();
                }
                // The timeout message holds the last 25 received lines and the last 5 sent ones,
                // leaving out the delay lines, then the type names of the last 8 views.
                throw new TimeoutException(string.Join("\n", received.Where(l => l != "<s_Delay>").TakeLast(25).Concat(sent.Where(l => l != "<c_Delay>").TakeLast(5)).Concat(views.TakeLast(8).Select(v => v.GetType().Name))));
            }

            int seen;

            /// <summary>The round's money by seat, as the server sent it.</summary>
            public long[] Money() => received.Last(l => l.StartsWith("<sg_Win_MoneyChange>")).Split(',').Skip(2).Select(long.Parse).ToArray();
        }

        /// <summary>The round's money is zero-sum and the settlement the controller keeps holds the user's share.</summary>
        static void AssertSettled(RoomCommDataBase data, long[] money)
        {
            // Seat 0 is the test's user. A null moneyChange counts as zero, and a change of zero
            // must not be marked a win.
            Assert.Equal(0, money.Sum());
            Assert.Equal(money[0], data.m_BalanceSimpleModel.moneyChange ?? 0);
            Assert.Equal(money[0] > 0, data.m_BalanceSimpleModel.isWinner);
        }

        [Fact]
        public void PdkIsDealtPlayedAgainstTheRobotsAndSettled()
        {
            var room = new Room<PDK.PDKRoomController, PDK.PDKRoomComm, PDK.PDKRoomData>(server, "3DPDK", 3);
            new UnityEngine.GameObject("coord").AddComponent<RoomCoord>();
            // Each prompt is answered with the smallest group of one rank its validator takes.
            var over = room.Until<PDK.GameOverModel>(v =>
            {
                if (v is not CardSelectModel { canSelect: true } prompt) return;
                var hand = room.data.self.remainCards.Select(PokerTests.Card).ToArray();
                // Groups the hand by Value % 13 and, rank by rank, tries the first one, then two,
                // then more cards of that rank. For example, a pair is offered as one card and
                // then as both before the next rank is tried. First throws if the validator takes
                // none of them.
                prompt.cardSelector(hand.GroupBy(c => c.Value % 13).SelectMany(g => Enumerable.Range(1, g.Count()).Select(n => g.Take(n).ToArray()))
                    .First(prompt.Validator));
            });
            Assert.Equal(3, room.received.Count(l => l.StartsWith("<sg_Fa_Pai>")));
            // Seat 0, the user, sent a <cg_Da_Pai> line, and seat 1 answered with either
            // <sg_Da_Pai> or <sg_Null_Pai>.
            Assert.Contains(room.sent, l => l.StartsWith("<cg_Da_Pai>,r1,0,"));
            Assert.Contains(room.received, l => l.StartsWith("<sg_Da_Pai>,r1,1,") || l.StartsWith("<sg_Null_Pai>,r1,1"));

            Assert.NotNull(over.OnFinish);
            var money = room.Money();
            // The losers pay the winner one a card they still hold.
            for (var s = 0; s < 3; s++)
                if (money[s] < 0) Assert.Equal(-money[s], room.data.getPlayerInfoBySeatIdx(s).remainCardCount);
            AssertSettled(room.data, money);
        }

        [Fact]
        public void CsmjIsDealtDrawnAndDiscardedAgainstTheRobotsAndSettled()
        {
            RoomServer.Seed = 3; // a deal that ends in a win
            var room = new Room<CSMJ.Logic.CSMJRoomController, CSMJ.Logic.CSMJRoomComm, CSMJ.Logic.CSMJRoomData>(server, "3DCSMJ", 4);
            // The user takes a win when offered, else discards the tile he drew (the dealer's first, the last he was dealt).
            var birds = room.Until<CSMJ.Messages.ZhaNiaoModel>(v =>
            {
                if (v is not Mahjong.Model.TileSelectorModel selector) return;
                // The tile comes from the user's latest <sg_Seize_Pai> line (field 3) or
                // <sg_Fa_Pai> line (its last field), whichever came last.
                var took = room.received.Last(l => l.StartsWith("<sg_Seize_Pai>,r1,0,") || l.StartsWith("<sg_Fa_Pai>,r1,0,")).Split(',');
                // A win offer is taken ahead of any discard. canPlay is compared with true because
                // it is nullable.
                if (selector.selectOption.canWin) selector.selectOption.onWin();
                else if (selector.canPlay == true) selector.onDiscard(int.Parse(took[0] == "<sg_Fa_Pai>" ? took.Last() : took[3]));
            });
            // The dealer (the user) is dealt 14 tiles, the others 13, as the deal's animation counts them.
            Assert.Equal(new[] { 14, 13, 13, 13 }, room.received.Where(l => l.StartsWith("<sg_Fa_Pai>")).Select(l => l.Split(',').Length - 3));
            Assert.Contains(room.sent, l => l.StartsWith("<cg_Da_Pai>,r1,0,"));
            Assert.Contains(room.received, l => l.StartsWith("<sg_Da_Pai>,r1,1,"));

            Assert.NotNull(birds.onFinish);
            AssertSettled(room.data, room.Money());
            // The bird step shows the server's birds, each kept on its seat for the settlement's flags (a hit is 1, a miss -1).
            var sent = room.received.Where(l => l.StartsWith("<sg_Bird_Pai>")).Select(l => l.Split(',').Skip(2).Select(int.Parse).ToArray()).ToList();
            Assert.Equal(2, birds.Birds.Count);
            Assert.Equal(sent.Select(b => b[0]), birds.Birds.Select(b => b.tileCode));
            foreach (var seat in sent.GroupBy(b => b[1]))
                Assert.Equal(seat.Select(b => b[2] == 2 ? -1 : 1), room.data.GetCharacterBySeatIndex<CSMJRoomCharacter>(seat.Key).birds);
        }

        [Fact]
        public void DdzsBidTheUserLetsPassIsBidForHimAndTheRoundIsPlayedOn()
        {
            // Turn time is static and Dispose leaves it as set, so the finally block restores
            // 15000 even when the test fails.
            RoomServer.TurnMs = 0;
            try
            {
                var room = new Room<DDZ.DDZRoomController, DDZ.DDZRoomComm, DDZ.DDZRoomData>(server, "3DDDZ", 3);
                // With no callback, the user never answers a prompt.
                room.Until<DDZ.Model.View.GameOverView.Model>();
                // Exactly these two lines in this order: one <sg_Svr_Replace> and one <sg_JiaoFen>
                // for seat 0, both carrying 1.
                Assert.Equal(new[] { "<sg_Svr_Replace>,r1,0,1", "<sg_JiaoFen>,r1,0,1" }, room.received.Where(l => l.StartsWith("<sg_Svr_Replace>") || l.StartsWith("<sg_JiaoFen>,r1,0")));
                AssertSettled(room.data, room.Money());
            }
            finally
            {
                RoomServer.TurnMs = 15000;
            }
        }

        [Fact]
        public void PhzIsDealtDiscardedAgainstTheRobotsAndSettled()
        {
            // Sets the private static game config, so the room finds a three-seat config for its
            // sign with an empty private config list.
            typeof(Configs).GetField("s_gameConfig", BindingFlags.NonPublic | BindingFlags.Static)!
                .SetValue(null, new GameConfig.ConfigItem { GameSign = "3DPHZ", RoomPlayerCount = 3, privateConfig = new List<GameConfig.PrivateConfig>() });
            var room = new Room<ZiPaiRoomController, PHZ.PHZRoomComm, PHZ.PHZRoomCommData>(server, "3DPHZ", 3);
            // The user discards the first card he holds fewer than three of (his deal, less what he discarded).
            room.Until<PHZ.ZiPaiGameOverModel>(v =>
            {
                if (v is not CardSelectModel { clicker: not null } prompt) return;
                // Rebuilds the hand from the fields after the third of the user's <sg_Fa_Pai> and
                // <sg_Fa_Pai_Last> lines, then removes one copy for each card already sent as
                // field 3 of a <cg_Da_Pai> line.
                var hand = room.received.Where(l => l.StartsWith("<sg_Fa_Pai>,r1,0,") || l.StartsWith("<sg_Fa_Pai_Last>,r1,0,"))
                    .SelectMany(l => l.Split(',').Skip(3)).Select(int.Parse).ToList();
                room.sent.Where(l => l.StartsWith("<cg_Da_Pai>")).ToList().ForEach(l => hand.Remove(int.Parse(l.Split(',')[3])));
                // For example, hand [5, 5, 5, 9] skips the 5s and plays 9. First throws if every
                // card is held three or more times.
                prompt.clicker((ChinesePokerAI.TCardNo) hand.First(c => hand.Count(x => x == c) < 3));
            });
            Assert.Equal(3, room.received.Count(l => l.StartsWith("<sg_Fa_Pai>")));
            Assert.Contains(room.sent, l => l.StartsWith("<cg_Da_Pai>,r1,0,"));
            Assert.Contains(room.received, l => l.StartsWith("<sg_Da_Pai>,r1,1,"));

            // Keeps pumping until a TGameBalanceMsg view is pushed as well, and only then reads
            // the money.
            room.Until<TGameBalanceMsg>();
            AssertSettled(room.data, room.Money());
        }

        [Theory]
        [InlineData(Nornerio.CoreData.Games.ServerGameType.WELBENO, "3DSITUAN", GameType.WELBENO)]
        [InlineData(Nornerio.CoreData.Games.ServerGameType.PRISAVIO, "3DSREQW", GameType.PRISAVIO)]
        public void TheLobbysGameTypeIsTheRoomSignWhoseGameTypeFindsTheRoomScene(Nornerio.CoreData.Games.ServerGameType lobby, string room, GameType game)
        {
            // The lobby's server game type maps to a room sign, and parsing that sign must give
            // back the expected GameType.
            var sign = GameSigns.GetGameSign(lobby);
            Assert.Equal(room, sign);
            Assert.Equal(game, GameSigns.Parse(sign));
        }

        class Seen
        {
            /// <summary>
            /// Keeps, in arrival order, the balance and game id messages the event queue hands this
            /// receiver.
            /// </summary>
            public readonly List<object> All = new List<object>();
            public void Balance(TGameBalanceMsg msg, long ticks) => All.Add(msg);
            public void GameId(TGameIdMsg msg, long ticks) => All.Add(msg);
        }

        [Fact]
        public void TheHallsUserNamesRefreshKeepsEachNameOnce()
        {
            var dispatcher = new DispatchMessage();
            var hall = new CustomHallComm();
            hall.initComm(null, dispatcher, false);
            hall.initCustomInfosWithEntranceDataBase(TLoginInfo.BuildWithPwdMD5("me", ""), new TGameServerBase());
            // The same refresh is delivered twice, and the list must still hold each name once.
            for (var i = 0; i < 2; i++)
            {
                dispatcher.pushMessage(new List<string> { HallServerMsgType.shRefreshUserNames, "ann", "bob" }, DateTime.Now.Ticks);
                // Dispatches until the dispatcher reports no line left.
                while (dispatcher.dispatchMessage(false, out _)) { }
            }
            var users = hall.refDataBase.m_UserList;
            Assert.Equal(new[] { "ann", "bob" }, Enumerable.Range(0, users.count).Select(i => users[i].m_Name));
        }

        [Fact]
        public void TheBalanceIsPushedAndHoldsTheLinesAfterItUntilTheRoomRestarts()
        {
            var dispatcher = new DispatchMessage();
            var (toCtl, seen) = (new EventQueue(), new Seen());
            var comm = new PDK.PDKRoomComm();
            // There is no net link, so lines enter only by being pushed into the dispatcher by
            // hand.
            comm.initComm(null, dispatcher, true, true);
            comm.setCommEventReceiver(toCtl);
            toCtl.Register(seen);
            void Recv(params string[] lines)
            {
                foreach (var line in lines) dispatcher.pushMessage(line.Split(',').ToList(), DateTime.Now.Ticks);
                while (dispatcher.dispatchMessage(false, out _)) { }
                toCtl.Update();
            }

            // Only the balance reaches the receiver, and the game id line after it is held back.
            Recv("<sg_Win_Balance>,r1", "<sg_QiJu_ID>,r1,g2");
            Assert.IsType<TGameBalanceMsg>(Assert.Single(seen.All));
            // Releasing the block lets the held game id line through on the next dispatch.
            comm.releaseSuperBlockCount();
            // An empty call only dispatches and drains the queue.
            Recv();
            Assert.IsType<TGameIdMsg>(seen.All.Last());
        }
    }
}
