using System;
using System.Collections.Generic;
using System.Linq;
using ChinesePokerAI;
using Components.PerspectiveBalance;
using GameBase;
using Mahjong;
using Mahjong.Model;
using Xunit;
using MResp = Mahjong.Messages.Resp;
using MReq = Mahjong.Messages.Req;

namespace Support.Tests
{
    public class MahjongTests
    {
        static List<string> Line(string s) => s.Split(',').ToList();

        /// <summary>A four-seat room, self at seat 0, whose pushes to the view and to the server are kept.</summary>
        static (C ctl, D data, List<object> views, List<object> sent) Room<C, D>(int self = 0)
            where C : RoomControllerBase, new() where D : RoomCommDataBase, new()
        {
            TOnlineGameInfos.instance().minPlayerCount = 4;
            var data = new D();
            data.restartGame();
            data.m_SeatIdx = self;
            data.m_RoomName = "r1";
            var ctl = new C();
            ctl.initCommData(data);
            var views = new List<object>();
            var sent = new List<object>();
            ctl.pushToView = v => views.Add(v.modelData);
            ctl.PushToComm = sent.Add;
            return (ctl, data, views, sent);
        }

        static T Msg<T>(string line) where T : IResponse, new()
        {
            var msg = new T();
            msg.Parse(Line(line), 0);
            return msg;
        }

        static T Take<T>(List<object> views) => views.OfType<T>().Last();

        /// <summary>Exposes the second balance screen's rows, which the base controller builds when it shows it.</summary>
        class CsmjRoom : CSMJ.Logic.CSMJRoomController
        {
            public List<PlayerBalanceSecondModel> SecondBalance() => getPlayerBalanceSecondModels();
        }

        class NcmjRoom : NCMJ.NCMJRoomController
        {
            public List<PlayerBalanceSecondModel> SecondBalance() => getPlayerBalanceSecondModels();
        }

        class ZzmjRoom : ZZMJ.ZZMJRoomController
        {
            public List<PlayerBalanceSecondModel> SecondBalance() => getPlayerBalanceSecondModels();
        }

        [Fact]
        public void NcmjSelectActionOffersSuitAndWindChowsAndTheChosenPlanGoesBackWithItsFlag()
        {
            var (ctl, data, views, sent) = Room<NCMJ.NCMJRoomController, NCMJ.NCMJRoomData>();
            MResp.useActionKey = MReq.useActionKey = false;
            var select = new MResp.SelectAction();
            // 28..31 are the winds East..North: the South discard may be eaten leaving out East or leaving out North.
            select.Parse(Line("<sg_Select_Action>,r1,0,29,0,0," + (int) (EatFlag.WindNoEast | EatFlag.WindNoNorth)), 0);
            ctl.recvSelectAction(select, 0);
            var option = Take<TileSelectorModel>(views).selectOption;
            Assert.Equal(new[] { new[] { 30, 31 }, new[] { 28, 30 } }, option.eatPlans);
            option.onEat(new[] { 30, 28 });
            var eat = Assert.IsType<MReq.EatPai>(Assert.Single(sent));
            Assert.Equal(EatFlag.WindNoNorth, eat.eatFlag);
            Assert.Equal(Line("<cg_Eat_Pai>,r1,0,29,6"), eat.Assemble(0));
            // The key is spent: a second pick sends nothing.
            option.onEat(new[] { 28, 30 });
            Assert.Single(sent);

            // A suit tile: 5 eaten with 3,4 (picked in any order) is the tail of its run, with 6,7 the head.
            select.Parse(Line("<sg_Select_Action>,r1,0,5,0,0," + (int) (EatFlag.Head | EatFlag.Tail)), 0);
            ctl.recvSelectAction(select, 0);
            option = Take<TileSelectorModel>(views).selectOption;
            Assert.Equal(new[] { new[] { 6, 7 }, new[] { 3, 4 } }, option.eatPlans);
            option.onEat(new[] { 4, 3 });
            Assert.Equal(EatFlag.Tail, ((MReq.EatPai) sent.Last()).eatFlag);
        }

        [Fact]
        public void NcmjKongsReplaceTheirPungAndJingTilesAreMarkedOnTheTilesDrawn()
        {
            var (ctl, data, views, sent) = Room<NCMJ.NCMJRoomController, NCMJ.NCMJRoomData>();
            ctl.recvPengPai(Msg<MResp.PengPai>("<sg_Pen_Pai>,r1,1,7"), 0);
            ctl.recvGangPai(Msg<MResp.GangPai>("<sg_Gang_Pai>,r1,1,7," + (int) GangInfo.Type.AfterPeng), 0);
            ctl.recvGangPai(Msg<MResp.GangPai>("<sg_Gang_Pai>,r1,1,9," + (int) GangInfo.Type.Hidden), 0);
            var groups = data.GetCharacterBySeatIndex(1).handGroups;
            Assert.Equal(new[] { GroupType.GangShown, GroupType.GangHidden }, groups.Select(g => g.type));
            Assert.Equal(new[] { 7, 7, 7, 7 }, groups[0].tileCodes);

            // The jing tiles are revealed at the sum of the dice; a tile drawn afterwards knows whether it is one.
            ctl.recvDiceDrop(Msg<NCMJ.Comm.NCMJResp.DiceDrop>("<sg_Dice_Drop>,r1,0,3,5"), 0);
            ctl.recvJing(Msg<NCMJ.Comm.NCMJResp.Jing>("<sg_Jing>,r1,12,13"), 0);
            var reveal = Take<NCMJ.Model.FanJingModel>(views);
            Assert.Equal((NCMJ.Model.FanJingModel.Operation.Reveal, 8, 12, 13), (reveal.op, reveal.selectIndex, reveal.zhengJing, reveal.fuJing));
            ctl.recvSeizePai(Msg<MResp.SeizePai>("<sg_Seize_Pai>,r1,0,13,0,0"), 0);
            var drawn = Take<TileModel>(views).cmd.tileDataList.Single();
            Assert.True(((NCMJ.NCMJTileContext) drawn.context).checkShangJing(drawn.code));
            Assert.False(((NCMJ.NCMJTileContext) drawn.context).checkShangJing(14));
            Assert.Equal(NCMJ.Model.FanJingModel.Operation.Seize, Take<NCMJ.Model.FanJingModel>(views).op);

            // A wind chow whose own tiles do not leave exactly one wind out goes back flagged None.
            MResp.useActionKey = false;
            ctl.recvSelectAction(Msg<MResp.SelectAction>("<sg_Select_Action>,r1,0,29,0,0," + (int) EatFlag.WindNoEast), 0);
            Take<TileSelectorModel>(views).selectOption.onEat(new[] { 5, 30 });
            Assert.Equal(EatFlag.None, ((MReq.EatPai) sent.Single()).eatFlag);
        }

        [Fact]
        public void NcmjScoreLinesAreFiledBySeatAndTheOwnSeatSeesTilesAndJingApart()
        {
            var (ctl, data, views, _) = Room<NcmjRoom, NCMJ.NCMJRoomData>(self: 2);
            ctl.recvWinFan(Msg<NCMJ.Comm.NCMJResp.WinFan>("<sg_Win_Fan>,1,x,4,-8;24;-8;;-8,QiDui;2;*;3"), 0);
            var style = data.BalanceModel.winStyleInfos.Single();
            Assert.Equal(("QiDui", "2 × 3"), (style.raw, style.score));
            ctl.recvJingBalance(Msg<NCMJ.Comm.NCMJResp.JingBalance>("<sg_Jing_Balance>,r1,0;0;1;-2,1;0;5;6,0;0;0;-2,0;1;0;-2"), 0);
            var jing = Take<NCMJ.Model.JingBalanceModel>(views);
            // Server seat 1 sits right of seat 2 (seat type 3).
            var right = data.SeatIndexToSeatType(1);
            Assert.Equal((5, 6, true), (jing.jingBalances[(int) right].jingCount, jing.jingBalances[(int) right].changingValue, jing.jingBalances[(int) right].isBaWang));
            Assert.Equal(24, data.BalanceModel.PaiScores[(int) right]);

            var rows = ctl.SecondBalance();
            Assert.Equal(new[] { ("牌", -8L), ("上精和杠", -2L) }, rows[2].balanceItems.Select(i => (i.name, i.count)));
            Assert.Equal(new[] { ("", 30L) }, rows[1].balanceItems.Select(i => (i.name, i.count)));
            Assert.True(rows[1].isWon);
        }
    }
}
