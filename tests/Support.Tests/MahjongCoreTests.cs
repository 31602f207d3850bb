using System;
using System.Collections.Generic;
using System.Linq;
using CSMJ.Logic;
using GameBase;
using Mahjong;
using Mahjong.AI;
using Mahjong.Model;
using Xunit;

namespace Support.Tests
{
    [Collection("Unity engine")]
    public class MahjongCoreTests
    {
        /// <summary>The shared controller, with the second balance screen's rows it builds at the end of a hand.</summary>
        class Ctl : NewMahjongRoomController<CSMJRoomData>
        {
            public List<Components.PerspectiveBalance.PlayerBalanceSecondModel> SecondBalance() => getPlayerBalanceSecondModels();
        }

        /// <summary>The shared room controller on a changsha room's data and link, wired as the room adapter wires
        /// them: server lines go through the link's dispatcher and queue to the controller, its requests back
        /// through the link, whose sent lines are kept.</summary>
        class Room
        {
            public readonly Ctl ctl = new Ctl();
            public readonly CSMJRoomData data = new CSMJRoomData();
            public readonly List<object> views = new List<object>();
            public readonly List<string> sent = new List<string>();
            readonly DispatchMessage dispatcher = new DispatchMessage();
            readonly EventQueue toCtl = new EventQueue(), toComm = new EventQueue();

            public Room(int self = 0)
            {
                TOnlineGameInfos.instance().minPlayerCount = 4;
                var hall = new HallCommDataBase();
                hall.initWithEntranceDataBase(TLoginInfo.BuildWithPwdMD5("p" + self, ""), new TGameServerBase());
                hall.m_JoinedRoom.seatIdx = self;
                hall.m_JoinedRoom.roomName = "r1";
                data.initWithHallDataBase(hall);
                var comm = new CSMJRoomComm();
                comm.initComm(null, dispatcher, true, true);
                comm.initCommData(data);
                comm.setCommEventReceiver(toCtl);
                comm.setClientEventSource(toComm);
                comm.OnSendMessage += (line, _) => sent.Add(string.Join(",", line));
                ctl.initCommData(data, null);
                ctl.pushToView = v => views.Add(v.modelData);
                ctl.PushToComm = m => toComm.PushMsg(m);
                toCtl.Register(ctl);
                for (var i = 0; i < 4; i++) data.playerJoined(i, "p" + i);
                data.restartGame();
            }

            public void Recv(params string[] lines)
            {
                foreach (var line in lines) dispatcher.pushMessage(line.Split(',').ToList(), DateTime.Now.Ticks);
                while (dispatcher.dispatchMessage(false, out _)) { }
                toCtl.Update();
            }

            public string[] Send(Action act)
            {
                var before = sent.Count;
                act();
                toComm.Update();
                return sent.Skip(before).ToArray();
            }

            public T Last<T>() => views.OfType<T>().Last();
            public TileCmd Cmd(TileAction action) => views.OfType<TileModel>().Last(m => m.cmd?.action == action).cmd;
        }

        static string Codes(TileDataList list) => string.Join(";", list.Select(t => t.code));

        [Fact]
        public void AHandIsDealtDrawnAndDiscardedFromTheServersLines()
        {
            var room = new Room();
            // The game start (which needs the running app) leaves the dealer and the dice as the game's messages set them.
            room.data.m_MakerSeatIdx = 2;
            // Self is asked to roll; the roll goes to the server.
            room.Recv("<sg_Dice_Select>,r1,1", "<sg_Dice_Select>,r1,0");
            Assert.Equal(new[] { "<cg_Dice_Select>,r1,0" }, room.Send(room.views.OfType<DiceModel>().Single(d => d.action == DiceModel.Action.Request).onRoll));
            room.data.dicePoints = new[] { 5, 3 };
            room.Recv("<sg_Fa_Pai>,r1,1,1,2,3", "<sg_Fa_Pai>,r1,0,1,1,9,22,27");
            var deal = room.Cmd(TileAction.Deal);
            Assert.Equal((room.data.SeatIndex2Wind(2), 3, -34), (deal.wind, deal.drawIndex, deal.drawIndex2));
            Assert.Equal((WindDirection) (((int) deal.wind + 8 - 1) % 4), deal.wind2);
            Assert.Equal(new[] { 1, 1, 9, 22, 27 }, deal.tileDataList.Select(t => t.code).OrderBy(c => c));
            Assert.Single(room.views.OfType<TileModel>().Where(m => m.cmd?.action == TileAction.Deal));

            // Seat 1 draws twice, the second a top-deck draw (index -1); both count for the balance. Seat 2 discards.
            room.Recv("<sg_Seize_Pai>,r1,1,22,0,0", "<sg_Seize_Pai>,r1,1,23," + (int) SeizeType.TopDeck + ",0");
            var draw = room.Cmd(TileAction.Draw);
            Assert.Equal((room.data.SeatIndex2Wind(1), -1, "23"), (draw.wind, draw.drawIndex, Codes(draw.tileDataList)));
            Assert.Equal(2, room.data.BalanceData.seizePaiCount[(int) room.data.SeatIndex2Wind(1)]);
            room.Recv("<sg_Da_Pai>,r1,2,27");
            var discard = room.Cmd(TileAction.Discard);
            Assert.Equal((room.data.SeatIndex2Wind(2), "27"), (discard.wind, Codes(discard.tileDataList)));

            // The turn passes to self: the previous seat's hand is tidied and self may discard, which goes to the server.
            room.Recv("<sg_Hit_ActivePlayer>,r1,2", "<sg_Hit_ActivePlayer>,r1,0");
            Assert.Equal(room.data.SeatIndex2Wind(2), room.Cmd(TileAction.ArrangeWind).wind);
            Assert.True(room.Last<TileSelectorModel>().canPlay);
            Assert.Equal(new[] { "<cg_Da_Pai>,r1,0,9" }, room.Send(() => room.Last<TileSelectorModel>().onDiscard(9)));
            room.Recv("<sg_Hit_ActivePlayer>,r1,3");
            Assert.False(room.Last<TileSelectorModel>().canPlay);
        }

        [Fact]
        public void ClaimOffersAreAnsweredWithTheOffersKeyAndTheServersAnswerMakesTheGroup()
        {
            var room = new Room();
            room.Recv("<sg_Select_Action>,r1,1,40,15,1,0,0,15;1");
            Assert.Empty(room.views.OfType<TileSelectorModel>());
            // Key 41 on the 15: pung, win or kong it.
            room.Recv("<sg_Select_Action>,r1,0,41,15,1,1,0,15;1");
            var option = room.Last<TileSelectorModel>().selectOption;
            Assert.Equal((true, true, false, false), (option.canPeng, option.canWin, option.canEat, option.canBu));
            Assert.Equal(new[] { new GangInfo(15, GangInfo.Type.FromOthers) }, option.gangPlans);
            Assert.Equal(new[] { "<cg_Pen_Pai>,r1,0,41,15" }, room.Send(option.onPeng));
            // The key is spent: a second pung or a pass sends nothing.
            Assert.Empty(room.Send(option.onPeng));
            Assert.Empty(room.Send(option.onCancel));

            room.Recv("<sg_Select_Action>,r1,0,42,15,1,1,0,15;1");
            option = room.Last<TileSelectorModel>().selectOption;
            Assert.Equal(new[] { "<cg_Gang_Pai>,r1,0,42,15,1" }, room.Send(() => option.onGangBu(TileAction.Gang, GangInfo.Type.FromOthers, 15)));
            Assert.Equal(new[] { "<cg_BuZhang_Pai>,r1,0,42,9,2" }, room.Send(() => option.onGangBu(TileAction.Bu, GangInfo.Type.Hidden, 9)));
            Assert.Empty(room.Send(() => option.onGangBu(TileAction.Peng, GangInfo.Type.Hidden, 9)));
            Assert.Equal(new[] { "<cg_Win_Pai>,r1,0,42,15" }, room.Send(option.onWin));
            Assert.Equal(new[] { "<cg_Null_Pai>,r1,0,42" }, room.Send(option.onCancel));

            // The server's answers: the offer closes, the pung is kept and shown, a kong after it replaces it, a hidden kong is added.
            room.Recv("<sg_Pen_Pai>,r1,0,15");
            Assert.True(room.Last<TileSelectorModel>().cancelSelectOption);
            var pung = room.Cmd(TileAction.Peng);
            Assert.Equal((room.data.SeatIndex2Wind(0), "15"), (pung.wind, Codes(pung.tileDataList)));
            room.Recv("<sg_BuZhang_Pai>,r1,0,15,0", "<sg_Gang_Pai>,r1,0,9,2");
            var groups = room.data.GetCharacterBySeatIndex(0).handGroups;
            // In the game whose protocol has no action keys, the answers go without one.
            Mahjong.Messages.Resp.useActionKey = Mahjong.Messages.Req.useActionKey = false;
            room.Recv("<sg_Select_Action>,r1,0,22,1,0,0");
            option = room.Last<TileSelectorModel>().selectOption;
            Assert.Equal(new[] { "<cg_Pen_Pai>,r1,0,22" }, room.Send(option.onPeng));
            room.Recv("<sg_Select_Action>,r1,0,22,1,0,0");
            Assert.Equal(new[] { "<cg_Null_Pai>,r1,0" }, room.Send(room.Last<TileSelectorModel>().selectOption.onCancel));
            Mahjong.Messages.Resp.useActionKey = Mahjong.Messages.Req.useActionKey = true;

            Assert.Equal(new[] { (GroupType.GangShown, 15), (GroupType.GangHidden, 9) }, groups.Select(g => (g.type, g.tileCodes.Distinct().Single())));
            Assert.Equal(new[] { 4, 4 }, groups.Select(g => g.tileCodes.Length));
            Assert.Equal((GangInfo.Type.AfterPeng, GangInfo.Type.Hidden), (room.Cmd(TileAction.Bu).gangbuType, room.Cmd(TileAction.Gang).gangbuType));
        }

        [Fact]
        public void AReadyHandOffersListeningAndAListeningHandTakesAWinAndPassesTheRest()
        {
            var room = new Room();
            room.Recv("<sg_Listening_State>,r1,1,1");
            var mark = room.Last<ListenStateModel>();
            Assert.Equal((room.data.SeatIndexToSeatType(1), true), (mark.seat, mark.isListen));
            Assert.Empty(room.views.OfType<ListenCardView.Model>());

            room.Recv("<sg_Listening_State>,r1,0,1");
            Assert.True(room.Last<ListenCardView.Model>().isShowView);
            // An open offer hides the listen button; closing it brings the button back.
            room.Recv("<sg_Select_Action>,r1,0,41,15,1,0,0");
            Assert.False(room.Last<ListenCardView.Model>().isShowView);
            room.Recv("<sg_Select_Action_Cancel>,r1,0");
            var button = room.Last<ListenCardView.Model>();
            Assert.True(button.isShowView && !button.isListening);

            button.listenCallback(true);
            var shown = room.views.OfType<TileSelectorModel>().Count();
            Assert.Equal(new[] { "<cg_Win_Pai>,r1,0,43,22" }, room.Send(() => room.Recv("<sg_Select_Action>,r1,0,43,22,0,1,0")));
            Assert.Equal(new[] { "<cg_Null_Pai>,r1,0,44" }, room.Send(() => room.Recv("<sg_Select_Action>,r1,0,44,15,1,0,0")));
            Assert.Equal(shown, room.views.OfType<TileSelectorModel>().Count());

            // No longer ready: listening ends and offers are shown again.
            room.Recv("<sg_Listening_State>,r1,0,0", "<sg_Select_Action>,r1,0,45,15,1,0,0");
            Assert.True(room.Last<TileSelectorModel>().selectOption.canPeng);
            Assert.False(room.Last<ListenCardView.Model>().isShowView);
        }

        [Fact]
        public void AWinShowsTheWinnersHandWithoutTheWinningTileAndFlagsTheDiscarderInTheBalance()
        {
            var room = new Room(self: 1);
            room.data.m_MakerSeatIdx = 3;
            room.Recv("<sg_Win_Pai>,r1,2,22,1");
            var win = room.Cmd(TileAction.Win);
            Assert.Equal((room.data.SeatIndex2Wind(2), room.data.SeatIndex2Wind(1), "22"), (win.wind, win.wind2, Codes(win.tileDataList)));
            Assert.True(room.data.GetCharacterBySeatIndex(2).isWinner && room.data.GetCharacterBySeatIndex(1).IsPao);

            room.Recv("<sg_Hand_Pai>,r1,2,22;5;22;6", "<sg_Hand_Pai>,r1,1,5;22");
            var hands = room.views.OfType<TileModel>().Where(m => m.cmd?.action == TileAction.ShowHand).Select(m => m.cmd).ToArray();
            Assert.Equal("5;22;6", Codes(hands[0].tileDataList));
            Assert.Equal("5;22", Codes(hands[1].tileDataList));
            Assert.Equal(room.data.SeatIndex2Wind(2), hands[1].wind2);
            Assert.Equal(new[] { 22, 5, 22, 6 }, room.data.GetCharacterBySeatIndex(2).handTileCodes);

            var rows = room.ctl.SecondBalance();
            Assert.Equal(Enumerable.Range(0, 4).Select(room.data.SeatIndexToSeatType), rows.Select(r => r.seat));
            Assert.Equal(new[] { Components.PerspectiveBalance.PlayerFlag.FanPao }, rows[1].playerFlagDatas.Select(f => f.flag));
            Assert.Equal(new[] { Components.PerspectiveBalance.PlayerFlag.Banker }, rows[3].playerFlagDatas.Select(f => f.flag));
            Assert.Empty(rows[2].playerFlagDatas);

            // A self-drawn win: the winner is its own loser, and nobody paid in.
            room = new Room();
            room.Recv("<sg_Win_Pai>,r1,0,7,0");
            Assert.True(room.data.GetCharacterBySeatIndex(0).IsZimo);
            Assert.Equal(room.Cmd(TileAction.Win).wind, room.Cmd(TileAction.Win).wind2);
            Assert.DoesNotContain(room.ctl.SecondBalance(), r => r.playerFlagDatas.Any(f => f.flag == Components.PerspectiveBalance.PlayerFlag.FanPao));

            // A drawn hand: the game is over with no winner and the table is reset.
            room = new Room();
            room.Recv("<sg_Win_None>,r1,3");
            Assert.True(room.data.isWinNone && room.Last<GameOverModel>().isDrawGame && room.views.OfType<TileModel>().Last().isReset);

            // In a three-seat room the seats turn in a ring of three from the player's own: seat 0 sits before seat 1.
            room = new Room(self: 1);
            TOnlineGameInfos.instance().minPlayerCount = 3;
            Assert.Equal(new[] { 2, 0, 1 }, Enumerable.Range(0, 3).Select(i => (int) room.data.SeatIndexToSeatType(i)));
            TOnlineGameInfos.instance().minPlayerCount = 4;
        }

        // A hand's group ids are their places in its list: removing a group renumbers the ones after it and their tiles.
        [Fact]
        public void RemovingAGroupRenumbersTheLaterGroupsAndTheirTiles()
        {
            var hand = new UnityEngine.GameObject("hand").AddComponent<TileHand>();
            foreach (var code in new[] { 1, 1, 1, 2, 2, 2, 3, 3, 3, 4 })
            {
                var go = new UnityEngine.GameObject(code.ToString());
                go.AddComponent<UnityEngine.BoxCollider>();
                var tile = go.AddComponent<Tile>();
                tile.Code = code;
                hand.AddTile(tile);
            }
            var first = hand.AddGroup(new[] { 1, 1, 1 }, GroupType.Peng);
            hand.AddGroup(new[] { 2, 2, 2 }, GroupType.Peng);
            var last = hand.AddGroup(new[] { 3, 3, 3 }, GroupType.Peng);
            hand.RemoveGroup(hand.GetGroupById(first[0].GroupId));
            Assert.Equal(new[] { 0, 0, 0, 1, 1, 1, 2, 2, 2, 0 }, hand.tiles.Select(t => t.GroupId));
            Assert.Equal(last, hand.GetGroupById(last[0].GroupId).tiles);
        }

        static bool Wins(MahjongRule rule, params int[] codes) => new MahjongCombo(rule, codes).winHands.Length > 0;

        [Fact]
        public void HandsWinAsFourSetsAndAPairOrSevenPairsAndChangshaWantsA258Pair()
        {
            var common = new MahjongRule();
            Assert.True(Wins(common, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 10, 10, 28, 28));
            Assert.True(Wins(common, 3, 1, 2, 10, 10, 10, 28, 28, 9, 8, 7, 6, 5, 4));
            Assert.True(Wins(common, 1, 1, 4, 4, 9, 9, 9, 9, 12, 12, 20, 20, 33, 33));
            Assert.False(Wins(common, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 10, 10, 28, 29));
            // Runs stay inside one suit and there are none of honours.
            Assert.False(Wins(common, 8, 9, 10, 11, 12, 13, 1, 1, 1, 2, 2, 2, 5, 5));
            Assert.False(Wins(common, 28, 29, 30, 1, 2, 3, 4, 5, 6, 7, 8, 9, 5, 5));

            var changsha = new CSMJRule();
            var hand = new[] { 1, 2, 3, 4, 5, 6, 10, 11, 12, 19, 19, 19 };
            Assert.True(Wins(common, hand.Concat(new[] { 3, 3 }).ToArray()));
            Assert.False(Wins(changsha, hand.Concat(new[] { 3, 3 }).ToArray()));
            Assert.True(Wins(changsha, hand.Concat(new[] { 14, 14 }).ToArray()));
            // Any pair does in a one-suit hand or an all-pungs hand; fourteen 2-5-8 tiles win as they are.
            Assert.True(Wins(changsha, 1, 2, 3, 4, 5, 6, 7, 8, 9, 1, 1, 1, 3, 3));
            Assert.True(Wins(changsha, 1, 1, 1, 10, 10, 10, 19, 19, 19, 4, 4, 4, 3, 3));
            Assert.True(Wins(changsha, 2, 5, 8, 11, 14, 17, 20, 23, 26, 2, 5, 8, 11, 14));
            Assert.False(Wins(common, 2, 5, 8, 11, 14, 17, 20, 23, 26, 2, 5, 8, 11, 14));
        }
    }
}
