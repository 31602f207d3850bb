/*
 * Drives the room controllers of several Mahjong variants, one card game and one panel view
 * through their message handlers, with no server involved. Each test builds a four-seat room with
 * Room, parses server lines with Msg, and feeds them to the controller's recv/didReceive methods.
 * It then checks the latest model pushed to the view (Take) or the requests captured for the
 * server. The static useActionKey flags on the request and response types are shared between
 * tests, so tests that parse offers set them first. Small subclasses expose protected balance
 * builders so balance rows can be checked directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ChinesePokerAI;
using Components.PerspectiveBalance;
using GameBase;
using Mahjong;
using Mahjong.Model;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using MResp = Mahjong.Messages.Resp;
using MReq = Mahjong.Messages.Req;
using Playlist = Components.UIAnimation.UIAnimationInOutPlaylist;

namespace Support.Tests
{
    /// <summary>
    /// xunit runs tests in the same collection one at a time, which matters here because tests
    /// change static flags, singletons and the game sign.
    /// </summary>
    [Collection("Unity engine")]
    public class MahjongTests
    {
        /// <summary>
        /// Splits on commas with no trimming, so an empty field such as ",," in the CSMJ offer
        /// stays an empty string.
        /// </summary>
        static List<string> Line(string s) => s.Split(',').ToList();

        /// <summary>A four-seat room, self at seat 0, whose pushes to the view and to the server are kept.</summary>
        static (C ctl, D data, List<object> views, List<object> sent) Room<C, D>(int self = 0)
            where C : RoomControllerBase, new() where D : RoomCommDataBase, new()
        {
            // This singleton setting is shared by every test that builds a room.
            TOnlineGameInfos.instance().minPlayerCount = 4;
            var hall = new HallCommDataBase();
            hall.initWithEntranceDataBase(TLoginInfo.BuildWithPwdMD5("p" + self, ""), new TGameServerBase());
            // The self seat decides which seat is stBottom when seats are mapped to seat types,
            // which the balance tests rely on.
            hall.m_JoinedRoom.seatIdx = self;
            hall.m_JoinedRoom.roomName = "r1";
            var data = new D();
            var ctl = new C();
            ctl.initCommData(data, hall);
            // All four seats join before restartGame, and the seat names p0..p3 match the login
            // name built from self.
            for (var i = 0; i < 4; i++) data.playerJoined(i, "p" + i);
            data.restartGame();
            var (views, sent) = (new List<object>(), new List<object>());
            // Only modelData is kept, so Take can find pushed models by their type.
            ctl.pushToView = v => views.Add(v.modelData);
            ctl.PushToComm = sent.Add;
            return (ctl, data, views, sent);
        }

        /// <summary>
        /// Parsing starts at index 0, so the message tag is the first field of every line.
        /// </summary>
        static T Msg<T>(string line) where T : IResponse, new()
        {
            var msg = new T();
            msg.Parse(Line(line), 0);
            return msg;
        }

        /// <summary>
        /// Returns the most recently pushed model of that type; Last throws if none of that type
        /// was pushed.
        /// </summary>
        static T Take<T>(List<object> views) => views.OfType<T>().Last();

        /// <summary>
        /// Flattens the items to (name, count) tuples so they compare equal to tuple arrays.
        /// </summary>
        static (string, long)[] Items(PlayerBalanceSecondModel row) => row.balanceItems.Select(i => (i.name, i.count)).ToArray();

        // The balance models the base controller builds when it shows the balance screens.
        class NcmjRoom : NCMJ.NCMJRoomController { public List<PlayerBalanceSecondModel> SecondBalance() => getPlayerBalanceSecondModels(); }
        class ZzmjRoom : ZZMJ.ZZMJRoomController { public List<PlayerBalanceSecondModel> SecondBalance() => getPlayerBalanceSecondModels(); }
        class CsmjRoom : CSMJ.Logic.CSMJRoomController
        {
            public List<PlayerBalanceSecondModel> SecondBalance() => getPlayerBalanceSecondModels();
            /// <summary>
            /// Exposes the first balance model so its ranking and per-player lines can be checked.
            /// </summary>
            public Mahjong.Balance.BalanceModel Balance() => buildBalanceModel();
        }

        [Fact]
        public void NcmjSelectActionOffersSuitAndWindChowsAndTheChosenPlanGoesBackWithItsFlag()
        {
            var (ctl, data, views, sent) = Room<NCMJ.NCMJRoomController, NCMJ.NCMJRoomData>();
            // With both flags false, the offer line carries no key field and the eat request
            // carries none either.
            MResp.useActionKey = MReq.useActionKey = false;
            // 28..31 are the winds East..North: the South discard may be eaten leaving out East or leaving out North.
            ctl.recvSelectAction(Msg<MResp.SelectAction>("<sg_Select_Action>,r1,0,29,0,0," + (int) (EatFlag.WindNoEast | EatFlag.WindNoNorth)), 0);
            var option = Take<TileSelectorModel>(views).selectOption;
            // For South (29), leaving out East gives 30,31 and leaving out North gives 28,30; the
            // plans come in the order East-out, North-out.
            Assert.Equal(new[] { new[] { 30, 31 }, new[] { 28, 30 } }, option.eatPlans);
            // The tiles are picked out of order, yet they still match the North-out plan.
            option.onEat(new[] { 30, 28 });
            var eat = Assert.IsType<MReq.EatPai>(Assert.Single(sent));
            Assert.Equal(EatFlag.WindNoNorth, eat.eatFlag);
            Assert.Equal(Line("<cg_Eat_Pai>,r1,0,29,6"), eat.Assemble(0));
            // The key is spent: a second pick sends nothing.
            option.onEat(new[] { 28, 30 });
            Assert.Single(sent);

            // A suit tile: 5 eaten with 3,4 (picked in any order) is the tail of its run, with 6,7 the head.
            ctl.recvSelectAction(Msg<MResp.SelectAction>("<sg_Select_Action>,r1,0,5,0,0," + (int) (EatFlag.Head | EatFlag.Tail)), 0);
            option = Take<TileSelectorModel>(views).selectOption;
            // For tile 5, the Head plan (6,7) is listed before the Tail plan (3,4).
            Assert.Equal(new[] { new[] { 6, 7 }, new[] { 3, 4 } }, option.eatPlans);
            option.onEat(new[] { 4, 3 });
            Assert.Equal(EatFlag.Tail, ((MReq.EatPai) sent.Last()).eatFlag);
        }

        [Fact]
        public void NcmjKongsReplaceTheirPungAndJingTilesAreMarkedOnTheTilesDrawn()
        {
            var (ctl, data, views, sent) = Room<NCMJ.NCMJRoomController, NCMJ.NCMJRoomData>();
            ctl.recvPengPai(Msg<MResp.PengPai>("<sg_Pen_Pai>,r1,1,7"), 0);
            // A kong of the already-punged 7 replaces the pung group rather than adding one, so
            // seat 1 ends with two groups.
            ctl.recvGangPai(Msg<MResp.GangPai>("<sg_Gang_Pai>,r1,1,7," + (int) GangInfo.Type.AfterPeng), 0);
            ctl.recvGangPai(Msg<MResp.GangPai>("<sg_Gang_Pai>,r1,1,9," + (int) GangInfo.Type.Hidden), 0);
            var groups = data.GetCharacterBySeatIndex(1).handGroups;
            Assert.Equal(new[] { GroupType.GangShown, GroupType.GangHidden }, groups.Select(g => g.type));
            Assert.Equal(new[] { 7, 7, 7, 7 }, groups[0].tileCodes);

            // The first roll picks the wind the deal starts from (dealer + 8 - 1 seats on), the second the stack (the
            // smaller die); 34 tiles stay on the wall. The jing tiles are then revealed at the last roll's sum.
            data.m_MakerSeatIdx = 2; // as the game-start message leaves it
            // The first roll sums 3+5=8, which together with dealer seat 2 fixes the deal's
            // starting wind.
            ctl.recvDiceDrop(Msg<NCMJ.Comm.NCMJResp.DiceDrop>("<sg_Dice_Drop>,r1,0,3,5"), 0);
            // This last roll sums 6+1=7, which becomes the reveal's selectIndex of 7, and its
            // smaller die (1) becomes the drawIndex.
            ctl.recvDiceDrop(Msg<NCMJ.Comm.NCMJResp.DiceDrop>("<sg_Dice_Drop>,r1,0,6,1"), 0);
            ctl.recvFaPai(Msg<MResp.FaPai>("<sg_Fa_Pai>,r1,0,1,2,3"), 0);
            var deal = Take<TileModel>(views).cmd;
            Assert.Equal((TileAction.Deal, WindDirection.North, WindDirection.East, 1, -34), (deal.action, deal.wind, deal.wind2, deal.drawIndex, deal.drawIndex2));
            // The two revealed codes become the zheng jing (12) and the fu jing (13).
            ctl.recvJing(Msg<NCMJ.Comm.NCMJResp.Jing>("<sg_Jing>,r1,12,13"), 0);
            var reveal = Take<NCMJ.Model.FanJingModel>(views);
            Assert.Equal((NCMJ.Model.FanJingModel.Operation.Reveal, 7, 12, 13), (reveal.op, reveal.selectIndex, reveal.zhengJing, reveal.fuJing));
            // Drawing 13, the fu jing, marks the drawn tile's context as a shang jing and pushes a
            // Seize operation to the jing model.
            ctl.recvSeizePai(Msg<MResp.SeizePai>("<sg_Seize_Pai>,r1,0,13,0,0"), 0);
            var drawn = Take<TileModel>(views).cmd.tileDataList.Single();
            Assert.True(((NCMJ.NCMJTileContext) drawn.context).checkShangJing(drawn.code));
            Assert.Equal(NCMJ.Model.FanJingModel.Operation.Seize, Take<NCMJ.Model.FanJingModel>(views).op);

            // A wind chow whose own tiles do not leave exactly one wind out goes back flagged None.
            MResp.useActionKey = false;
            ctl.recvSelectAction(Msg<MResp.SelectAction>("<sg_Select_Action>,r1,0,29,0,0," + (int) EatFlag.WindNoEast), 0);
            // Tile 5 is a suit tile, so with 30 the pick does not leave out exactly one wind.
            Take<TileSelectorModel>(views).selectOption.onEat(new[] { 5, 30 });
            Assert.Equal(EatFlag.None, ((MReq.EatPai) sent.Single()).eatFlag);
        }

        [Fact]
        public void NcmjScoreLinesAreFiledBySeatAndTheWinnerSeesTilesAndJingApart()
        {
            // Self is seat 2, which is also the winning seat, so the winner sits at stBottom.
            var (ctl, data, views, _) = Room<NcmjRoom, NCMJ.NCMJRoomData>(self: 2);
            ctl.recvWinPai(Msg<MResp.WinPai>("<sg_Win_Pai>,r1,2,22,2," + (int) NCMJ.BalanceModel.BaseWinStyle.ZiMo), 0);
            ctl.recvWinFan(Msg<NCMJ.Comm.NCMJResp.WinFan>("<sg_Win_Fan>,2,x,4,-8;-8;24;;-8,QiDui;2;*;3"), 0);
            // The tokens 2, * and 3 after the style name are joined into the score text "2 × 3".
            Assert.Equal(("QiDui", "2 × 3"), (data.BalanceModel.winStyleInfos.Single().raw, data.BalanceModel.winStyleInfos.Single().score));
            // Four semicolon groups, one per seat; seat 2's group 1;0;5;6 gives jing count 5,
            // change 6 and the ba wang flag, filed at stBottom.
            ctl.recvJingBalance(Msg<NCMJ.Comm.NCMJResp.JingBalance>("<sg_Jing_Balance>,r1,0;0;1;-2,0;0;0;-2,1;0;5;6,0;1;0;-2"), 0);
            var jing = Take<NCMJ.Model.JingBalanceModel>(views).jingBalances[(int) TSeatType.stBottom];
            Assert.Equal((5, 6, true), (jing.jingCount, jing.changingValue, jing.isBaWang));
            // The server sends by seat; seen from seat 2, seat 1 is seat type 3.
            Assert.Equal(-8, data.BalanceModel.PaiScores[(int) data.SeatIndexToSeatType(1)]);

            var rows = ctl.SecondBalance();
            // The winner keeps the tile score (24) and the jing score (6) as separate items.
            Assert.Equal(new[] { ("牌", 24L), ("上精和杠", 6L) }, Items(rows[2]));
            // Seat 1's tile score -8 and jing change -2 fold into one unnamed item: -8 + -2 = -10.
            Assert.Equal(new[] { ("", -10L) }, Items(rows[1]));
            Assert.True(rows[2].isWon);
        }

        [Fact]
        public void CsmjChowGoesBackWithItsFlagAndAKongDrawsFromTheFarEndByTheSmallerDie()
        {
            var (ctl, data, views, sent) = Room<CSMJ.Logic.CSMJRoomController, CSMJ.Logic.CSMJRoomData>();
            // With keys on, the offer's key (41) is echoed in the eat request that follows.
            MResp.useActionKey = MReq.useActionKey = true;
            ctl.recvSelectAction(Msg<MResp.SelectAction>("<sg_Select_Action>,r1,0,41,15,1,0," + (int) (EatFlag.Middle | EatFlag.Head) + ",,15;0"), 0);
            var option = Take<TileSelectorModel>(views).selectOption;
            // The Head plan (16,17) is listed before the Middle plan (14,16), and the trailing
            // "15;0" field becomes the single supplement-kong plan.
            Assert.Equal(new[] { new[] { 16, 17 }, new[] { 14, 16 } }, option.eatPlans);
            Assert.Equal(new[] { new GangInfo(15, GangInfo.Type.AfterPeng) }, option.buPlans);
            option.onEat(new[] { 16, 14 });
            Assert.Equal(Line("<cg_Eat_Pai>,r1,0,41,15,1"), ((MReq.EatPai) sent.Single()).Assemble(0));

            // The eaten run is shown and kept for the balance as the claimed tile's plan.
            ctl.recvEatPai(Msg<MResp.EatPai>("<sg_Eat_Pai>,r1,0,15,1"), 0);
            // The claimed tile 15 leads the group, followed by the two tiles taken from the hand.
            Assert.Equal(new[] { 15, 14, 16 }, data.GetCharacterBySeatIndex(0).handGroups.Single().tileCodes);

            ctl.recvDiceDrop(Msg<CSMJ.Messages.CSMJResp.DiceDrop>("<sg_Dice_Drop>,r1,0,1234"), 0);
            var dice = data.dicePoints;
            // Whatever points the data holds after the dice message are what the dice model shows.
            Assert.Equal(dice, Take<DiceModel>(views).points);
            ctl.recvSeizePai(Msg<MResp.SeizePai>("<sg_Seize_Pai>,r1,1,22," + (int) SeizeType.Gang + ",0"), 0);
            // A kong replacement draws from the far end, at a negative index one past the smaller
            // die: with a smaller die of 2, the index is -3.
            Assert.Equal(-(dice.Min() + 1), Take<TileModel>(views).cmd.drawIndex);
            ctl.recvSeizePai(Msg<MResp.SeizePai>("<sg_Seize_Pai>,r1,1,23," + (int) SeizeType.Normal + ",0"), 0);
            // An ordinary draw takes the near end at index 0.
            Assert.Equal(0, Take<TileModel>(views).cmd.drawIndex);
        }

        [Fact]
        public void CsmjBalanceRanksByScoreAndShowsBirdsAndTheOpeningWinApart()
        {
            var (ctl, data, views, _) = Room<CsmjRoom, CSMJ.Logic.CSMJRoomData>(self: 1);
            // Side bets: a player's flag shows only once the room says it supports them, at that player's wind.
            ctl.recvPiaoStatus(Msg<CSMJ.Messages.CSMJResp.PiaoStatus>("<s_Piao_Status>,p2,1"), 0);
            // Before the room announces support, no seat's flag is shown even though p2 has set
            // one.
            Assert.DoesNotContain(true, Take<CSMJ.Room.PiaoStatusView.Model>(views).isShow);
            ctl.recvPiaoSupport(Msg<CSMJ.Messages.CSMJResp.PiaoSupport>("<s_Piao_Support>,1"), 0);
            Assert.Equal(new[] { false, true, false, false }, Take<CSMJ.Room.PiaoStatusView.Model>(views).isShow);
            Assert.True(Take<CSMJ.Room.PiaoView.PiaoModel>(views).show);

            ctl.recvWinPai(Msg<MResp.WinPai>("<sg_Win_Pai>,r1,1,22,3"), 0);
            // The winner's line gives seat 1, total 12, an opening win of 4 and a win of 8, then
            // name/score pairs for each style.
            ctl.recvWinFan(Msg<CSMJ.Messages.CSMJResp.WinFan>("<sg_Win_Fan>,r1,1,12,4,8,PengPengHu,6,MenQing,2"), 0);
            // The other seats 0, 2 and 3 report totals of 0, 0 and -12.
            foreach (var line in new[] { "0,0,0,0", "2,0,0,0", "3,-12,0,-12" })
                ctl.recvWinFan(Msg<CSMJ.Messages.CSMJResp.WinFan>("<sg_Win_Fan>,r1," + line), 0);
            ctl.recvBirdPai(Msg<CSMJ.Messages.CSMJResp.BirdPai>("<sg_Bird_Pai>,r1,17,1," + (int) CSMJ.Messages.BirdType.Winner), 0);
            ctl.recvBirdPai(Msg<CSMJ.Messages.CSMJResp.BirdPai>("<sg_Bird_Pai>,r1,5,1," + (int) CSMJ.Messages.BirdType.NoEffect), 0);

            var balance = ctl.Balance();
            // Lines are ordered by score, highest first, so the winner (self, seat 1, at stBottom)
            // comes first.
            Assert.Equal(new[] { 12, 0, 0, -12 }, balance.playerBalances.Select(b => b.gameScore));
            var winner = (CSMJ.Logic.CSMJPlayerBalance) balance.playerBalances[0];
            Assert.Equal((TSeatType) TSeatType.stBottom, winner.seat);
            Assert.Equal(new[] { ("PengPengHu", "6"), ("MenQing", "2") }, winner.winStyleInfos.Select(w => (w.raw, w.score)));
            // The Winner-type bird counts as 1 and the no-effect bird counts as -1, in the order
            // they arrived.
            Assert.Equal(new[] { 1, -1 }, winner.birds);

            var row = ctl.SecondBalance()[1];
            Assert.Equal(new[] { PlayerFlag.Bird1Hit, PlayerFlag.Bird2NoHit }, row.playerFlagDatas.Select(f => f.flag).Where(f => f.ToString().StartsWith("Bird")));
            // The opening win and the win are itemised separately (4 and 8), which together make
            // the total of 12.
            Assert.Equal(new[] { ("起手", 4L), ("胡", 8L) }, Items(row));
            Assert.Equal(new[] { ("", -12L) }, Items(ctl.SecondBalance()[3]));
        }

        [Fact]
        public void CsmjBirdViewCallsTheNewOnFinishWhenThereAreNoBirds()
        {
            var view = new GameObject("birds").AddComponent<CSMJ.Room.ZhaNiaoView>();
            var finished = 0;
            // An empty bird list must finish at once, calling onFinish exactly one time.
            view.UpdateModel(new CSMJ.Messages.ZhaNiaoModel { Birds = new List<CSMJ.Messages.ZhaNiaoModel.SingleModel>(), onFinish = () => finished++ });
            Assert.Equal(1, finished);
        }

        [Fact]
        public void HzzzmjOffersPungAndKongAndItsBalanceItemizesTheWinnerUnderTheBirdRulesBigWinBar()
        {
            // Sets the game sign for the whole process before the room is built; the HZZZMJ
            // balance type checked below appears under it.
            Common.AppController.SetGameSignForTest("3DHZZZMJ");
            var (ctl, data, views, sent) = Room<ZzmjRoom, ZZMJ.ZZMJRoomData>();
            MResp.useActionKey = MReq.useActionKey = true;
            // This game's own offer: key, tile, pung, win, then the kongs; there is no chow.
            ctl.recvSelectAction(Msg<ZZMJ.Comm.Resp.SelectAction>("<sg_Select_Action>,r1,0,7,22,1,0,22;1"), 0);
            var option = Take<TileSelectorModel>(views).selectOption;
            Assert.Equal((true, false, false), (option.canPeng, option.canWin, option.canEat));
            Assert.Equal(new[] { new GangInfo(22, GangInfo.Type.FromOthers) }, option.gangPlans);
            option.onPeng();
            // The pung request echoes the offer's key (7) and the tile (22).
            Assert.Equal(Line("<cg_Pen_Pai>,r1,0,7,22"), ((MReq.PengPai) sent.Single()).Assemble(0));
            // The red dragon (32) is the wild tile here.
            ctl.recvSeizePai(Msg<MResp.SeizePai>("<sg_Seize_Pai>,r1,1,32,0,0"), 0);
            Assert.True(((MahjongContext) Take<TileModel>(views).cmd.tileDataList.Single().context).isLaizi);

            ctl.recvBirdRule(Msg<ZZMJ.Comm.Resp.BirdRule>("<sg_Birds_Rule>,1,4"), 0);
            // The bird rule line gives the HighScore10 rule and 4 remaining tiles.
            Assert.Equal((ZZMJ.Comm.BirdRuleType.HighScore10, 4), (data.BirdData.ruleType, data.RemainTileCount));
            // The bird tiles 1, 5 and 12 are drawn, and 1 and 5 are hits.
            ctl.recvBird(Msg<ZZMJ.Comm.Resp.BirdPai>("<sg_Bird_Pai>,r1,1;5;12,1;5"), 0);
            ctl.recvWinPai(Msg<MResp.WinPai>("<sg_Win_Pai>,r1,0,22,0"), 0);
            // Self-drawn with no wild tile (QingKou) and seven pairs, then kong and bird totals, then the tile score.
            ctl.recvWinFan(Msg<ZZMJ.Comm.Resp.WinFan>("<sg_Win_Fan>,r1,0,16,2,4,ZiMo,6,QingKou,0,QiDui,4,6"), 0);
            foreach (var seat in new[] { 1, 2, 3 })
                ctl.recvWinFan(Msg<ZZMJ.Comm.Resp.WinFan>("<sg_Win_Fan>,r1," + seat + ",-6,0,-2"), 0);
            var rows = ctl.SecondBalance();
            // ZiMo with QingKou shows as one tile item of 6, and the QingKou pair scoring 0 adds
            // no row; 6+4+2+4 gives the total of 16.
            Assert.Equal(new[] { ("牌(杀鬼)", 6L), ("QiDui", 4L), ("杠", 2L), ("扎鸟", 4L) }, Items(rows[0]));
            Assert.Equal(new[] { ("", -6L) }, Items(rows[2]));

            // The game balance message shows the bird reveal first; the balance screen waits for
            // it to close.
            ctl.didReceiveGameBalance(new TGameBalanceMsg(), 0);
            var reveal = Take<ZhaNiaoViewModel>(views);
            // The bird score of 4 is the winner's bird total from the win line.
            Assert.Equal((true, true, 4), (reveal.show, reveal.data.isWinner, reveal.data.birdScore));
            Assert.Equal(new[] { 1, 5, 12 }, reveal.data.tiles);
            Assert.Equal(new[] { 1, 5 }, reveal.data.hits);
            // 16 passes this rule's bar of 15 (the game's own bar is 33), so the winner's first screen follows the birds.
            reveal.onClose();
            var first = Take<Components.Balance.BalanceFirstModel>(views);
            var winner = Assert.IsType<HZZZMJ.Balance.View.HZMJPlayerBalance>(first.balanceInfos[0]);
            Assert.True(winner.isBigWin && winner.isZimo && winner.isShaGui);
            // Unlike the second balance, these scores are shown with a sign.
            Assert.Equal(new[] { ("自摸", "+6"), ("QiDui", "+4"), ("杠", "+2"), ("扎鸟", "+4") }, winner.winStyleInfos.Select(w => (w.name, w.score)));
        }

        static TCardNo[] Cards(params TCardNo[] cards) => cards;
        /// <summary>
        /// Classifies a set of cards into an NCGZ play type, returning Null when the cards form no
        /// play.
        /// </summary>
        static NCGZ.CardsAlias Name(IEnumerable<TCardNo> cards) => NCGZ.NCGZAI.Recognize(cards.ToArray());

        [Fact]
        public void NcgzPlaysAreAdvisedFromTheServersValidPlaysAndNamedWhenPlayed()
        {
            var (ctl, data, views, _) = Room<NCGZ.NCGZRoomController, NCGZ.NCGZRoomData>();
            TCardNo c3 = TCardNo.crClub_3, d3 = TCardNo.crDiamond_3, h5 = TCardNo.crHeart_5, hT = TCardNo.crHeart_T;
            var kings = Cards(TCardNo.crClub_K, TCardNo.crDiamond_K, TCardNo.crHeart_K, TCardNo.crSpade_K);
            var hand = Cards(c3, d3, h5, hT).Concat(kings).ToArray();
            // Every seat is dealt the same eight cards, so the dealer animates 8 × 4 = 32 cards.
            for (var seat = 0; seat < 4; seat++)
                ctl.didReceiveFaPai(Msg<NCGZ.Comm.Resp.FaPai>("<sg_Fa_Pai>,r1," + seat + "," + string.Join(",", hand.Select(c => (int) c))), 0);
            Assert.Equal(hand.Length * 4, Take<Components.Card.CardDealerModel>(views).cardCount);

            // The valid plays arrive as groups separated by "|": the pair of 3s, four kings and a
            // lone 5.
            var select = Msg<NCGZ.Comm.Resp.DaPaiSelect>("<sg_Da_Pai_Select>,r1,0,0,33|KKKK|5");
            ctl.didReceiveDaPaiSelect(select, 0);
            Assert.True(Take<Components.Card.CardSelectModel>(views).canSelect);
            // The advisors and validator the room hands the card selector, from the same valid plays.
            var valid = Array.ConvertAll(select.validCards, cs => new SDH.CardPointBundle(cs));
            var follow = NCGZ.NCGZAI.GetNegativeAdvisor(hand, valid);
            // With nothing picked yet, the follow advisor suggests the lone 5 from the valid
            // plays.
            Assert.Equal(new[] { h5 }, follow(new TCardNo[0], TCardNo.crBack).needAdd);
            // Picking the club 3 makes the advisor add the diamond 3, completing the valid pair.
            Assert.Equal(new[] { d3 }, follow(new[] { c3 }, c3).needAdd);
            var validator = NCGZ.NCGZAI.GetValidator(valid);
            Assert.True(validator(new[] { d3, c3 }));
            Assert.False(validator(new[] { c3, h5 }));
            // Cancelling a king drops every picked king, as the hand holds a bomb of them; a lone 5 drops nothing.
            var cancel = NCGZ.NCGZAI.GetAdvisorOfCancel(hand);
            // Only the picked kings are removed, here the first two; the 5 stays.
            Assert.Equal(kings.Take(2), cancel(new[] { kings[0], kings[1], h5 }, kings[0]).needRemove);
            Assert.Null(cancel(new[] { h5 }, h5).needRemove);

            // Seat 1 leads 5 and 10 and then plays again: the 5 and the 10 of its last play go to the points.
            ctl.didReceiveDaPai(Msg<NCGZ.Comm.Resp.DaPai>("<sg_Da_Pai>,r1,1," + (int) h5 + ";" + (int) hT + ",0,0,0,0,10,490"), 0);
            ctl.didReceiveDaPai(Msg<NCGZ.Comm.Resp.DaPai>("<sg_Da_Pai>,r1,1," + string.Join(";", kings.Select(c => (int) c)) + ",4,0,0,0,10,490"), 0);
            var moves = Take<Components.Card.CardCmds>(views).moves;
            Assert.Equal(new[] { h5, hT }, moves[0].cards);
            Assert.Equal((int) NCGZ.CardsAlias.Boomb, moves[2].cardsInfo);
            // The last field of the play line sets the remaining score.
            Assert.Equal(490, data.remainingScore);

            // Score updates carry totals; the view is also shown how much each grew since the last one.
            ctl.didReceiveUpdateScores(Msg<NCGZ.Comm.Resp.UpdateScores>("<sg_Update_Scores>,r1,1;3;1;20"), 0);
            // Totals go from 3 to 5 duns and from 20 to 25 points, so the changes shown are 2 and
            // 5.
            ctl.didReceiveUpdateScores(Msg<NCGZ.Comm.Resp.UpdateScores>("<sg_Update_Scores>,r1,1;5;1;25"), 0);
            var shown = Take<NCGZ.View.PlayerGameDataViewModel>(views).singlePlayerGameDatas[1].playerGameData;
            Assert.Equal((5, 2, 25, 5), (shown.dunCount, shown.changes.dunCount, shown.gotScore, shown.changes.gotScore));
        }

        [Fact]
        public void NcgzBombsRunFourToSixAndDunsStartAtSevenOrAtFourJokersOfAKind()
        {
            TCardNo R = TCardNo.crRedJoker, B = TCardNo.crBlackJoker;
            var sevens = Cards(TCardNo.crClub_7, TCardNo.crDiamond_7, TCardNo.crHeart_7, TCardNo.crSpade_7, TCardNo.crClub_7, TCardNo.crDiamond_7, TCardNo.crHeart_7);
            // Seven 7s give a triple at three cards, a bomb at six and a dun at seven.
            Assert.Equal(new[] { NCGZ.CardsAlias.Triple, NCGZ.CardsAlias.Boomb, NCGZ.CardsAlias.Dun },
                new[] { 3, 6, 7 }.Select(n => Name(sevens.Take(n))));
            // Four clubs in sequence form no play at all.
            Assert.Equal(NCGZ.CardsAlias.Null, Name(Cards(TCardNo.crClub_7, TCardNo.crClub_8, TCardNo.crClub_9, TCardNo.crClub_T)));
            // Four jokers are a dun only when all of one colour; five of any colours are a dun; a joker mixed with a 7 is nothing.
            Assert.Equal(new[] { NCGZ.CardsAlias.Boomb, NCGZ.CardsAlias.Dun, NCGZ.CardsAlias.Dun, NCGZ.CardsAlias.Null },
                new[] { Cards(R, R, B, B), Cards(R, R, R, R), Cards(R, R, B, B, B), Cards(R, R, B, TCardNo.crClub_7) }.Select(Name));
        }

        static T Ui<T>(GameObject parent) where T : Component
        {
            // Each part is a child object named after its component type, so the whole panel hangs
            // under one root.
            var go = new GameObject(typeof(T).Name);
            go.transform.SetParent(parent.transform);
            return go.AddComponent<T>();
        }

        [Fact]
        public void PhzMingTangPanelShowsTheTunTimesFanFormulaBeforeTheTotal()
        {
            new GameObject("audio").AddComponent<PHZAudioSourceMgr>();
            var root = new GameObject("mingtang");
            var view = root.AddComponent<PHZ.WinBalance3D.MingTangListView>();
            // Three item slots are enough for the most names used below (two).
            view.MingTangList = Enumerable.Range(0, 3).Select(_ =>
            {
                var item = Ui<PHZ.WinBalance3D.MingTangInfoItemView>(root);
                (item.MingTangTypeName, item.Count, item.UIAnimation) = (Ui<Text>(root), Ui<Text>(root), Ui<Playlist>(root));
                return item;
            }).ToList();
            (view.TotalCount, view.UnitText, view.gridLayout, view.effect, view.FenDing) = (Ui<Text>(root), Ui<Text>(root), Ui<GridLayoutGroup>(root), new GameObject(), new GameObject());
            (view.TotalCountAnim, view.UnitTextAnim, view.shareBtnAnim) = (Ui<Playlist>(root), Ui<Playlist>(root), Ui<Playlist>(root));

            // Clears the panel and runs the update coroutine to its end by calling MoveNext until
            // it stops, then returns the total's text; 45 is the total, "囤" the unit and 8 the tun
            // count.
            string Show(string line, bool isZiMo)
            {
                view.Clear();
                var run = view.UpdateMingTang(PHZ.ParseRoomProtocol.ParseWinMingTang(Line(line)), true, 45, "囤", isZiMo, 8);
                while (run.MoveNext()) { }
                return view.TotalCount.text;
            }
            // A self-draw adds one tun; each side is bracketed only when it has several terms.
            Assert.Equal("<size=36>(8+1)x(2+3)=</size>45", Show("<sg_Win_MingTang>,r1,5,8,45,0,honghu,0,2,dianhu,0,3", true));
            // The raw name honghu is shown translated, along with its count of 2.
            Assert.Equal(("红胡", "2"), (view.MingTangList[0].MingTangTypeName.text, view.MingTangList[0].Count.text));
            Assert.True(view.FenDing.activeSelf);
            // Without a self-draw and with one name, neither side has several terms, so no
            // brackets appear.
            Assert.Equal("<size=36>8x2=</size>45", Show("<sg_Win_MingTang>,r1,2,8,45,0,honghu,0,2", false));
            // With no names at all, only the total is shown, with no formula.
            Assert.Equal("45", Show("<sg_Win_MingTang>,r1,0,8,45,0", true));
        }
    }
}
