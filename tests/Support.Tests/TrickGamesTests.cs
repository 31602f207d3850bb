using System;
using System.Collections.Generic;
using System.Linq;
using ChinesePokerAI;
using Common;
using Common.GameModel.Flag.View;
using Components.Card;
using DDZ;
using DDZ.Model;
using DDZ.View;
using GameBase;
using Nornerio.CoreData.StoredItem.Extends.GameAction;
using PRISAVIO.View;
using SDH;
using SDH.View;
using UnityEngine;
using Xunit;
using static ChinesePokerAI.TCardNo;
using DdzReq = DDZ.Comm.Req;
using DdzResp = DDZ.Comm.Resp;
using HostType = ChinesePokerAI.SDH.TCardHostType;
using Macth = ChinesePokerAI.SDH.TCardsMacth;
using SdhReq = SDH.Comm.Req;
using SdhResp = SDH.Comm.Resp;

namespace Support.Tests
{
    // SDH (the legacy replay room) and DDZ: the room controllers fed the server's messages, and the rules they call.
    [Collection("Unity engine")]
    public class TrickGamesTests : IDisposable
    {
        class FlatMesh : MonoBehaviour, ICardMeshHelper
        {
            public void SetLayer(int layer) { }
            public void Render(IRenderCard target) { }
            public Bounds GetMeshBounds() => new Bounds(Vector3.zero, Vector3.one);
            public Vector3 GetCardSize() => Vector3.one;
        }

        readonly int players = TOnlineGameInfos.instance().minPlayerCount;
        readonly string sign = AppController.GameSign;
        readonly List<object> view = new List<object>(), comm = new List<object>();

        public void Dispose()
        {
            TOnlineGameInfos.instance().minPlayerCount = players;
            AppController.SetGameSignForTest(sign);
        }

        static TCardNo[] C(params TCardNo[] cards) => cards;

        static T Parse<T>(string line) where T : IResponse => CommHelper.Parse<T>(line.Split(' ').ToList(), 0);

        static ICardObject[] Cards(params TCardNo[] nos) => nos.Select(no =>
        {
            var go = new GameObject(no.ToString());
            go.AddComponent<FlatMesh>();
            var card = go.AddComponent<CardObject>();
            card.Value = (int) no;
            return (ICardObject) card;
        }).ToArray();

        // Seat 0 of room "r1" is the local player, holding hand.
        TData Room<TData>(RoomControllerBase ctrl, TData data, int playerCount, params TCardNo[] hand) where TData : RoomCommDataBase
        {
            TOnlineGameInfos.instance().minPlayerCount = playerCount;
            data.m_SeatIdx = 0;
            data.m_RoomName = "r1";
            ctrl.pushToView = m => view.Add(m.modelData);
            ctrl.PushToComm = comm.Add;
            ctrl.initCommData(data);
            ((PokerRoomCharacter) data.getPlayerInfoBySeatIdx(0)).addCards(hand);
            return data;
        }

        // SDH: the trump call sets the trump suit; a follower's prompt then makes the seat follow the led suit while it holds it.
        [Fact]
        public void SdhFollowPromptMakesTheSeatFollowSuitAndRepliesWithTheRound()
        {
            var ctrl = new SDHRoomController();
            var data = Room(ctrl, new SDHRoomData(), 4, crClub_3, crClub_5, crClub_7, crDiamond_9, crHeart_4, crSpade_K);
            var trump = Parse<SdhResp.JiaoZhu>("<sg_JiaoZhu> r1 2 3");
            data.SetHostInfo((TCardColor) trump.hostType);
            Assert.True(data.HostInfo.IsHost(crHeart_4) && data.HostInfo.IsHost(crClub_7) && !data.HostInfo.IsHost(crClub_5));

            ctrl.didReceiveDaPaiSelect(Parse<SdhResp.DaPaiSelect>("<sg_Da_Pai_Select> r1 0 5 0 2 2"), 0);
            var select = view.OfType<CardSelectModel>().Last();
            Assert.True(select.canSelect && select.action == CardAction.Out);
            Assert.Equal(new[] { true, false, false, false }, new[] {
                Cards(crClub_3, crClub_5), Cards(crClub_3, crDiamond_9), Cards(crClub_3, crClub_7), Cards(crClub_3, crClub_5, crDiamond_9) }.Select(select.Validator));

            select.cardSelector(Cards(crClub_5, crClub_3));
            Assert.Equal(new[] { "<cg_Da_Pai>", "r1", "0", "5", "5;3" }, comm.OfType<SdhReq.DaPai>().Single().Assemble(0));

            // Another seat's prompt opens nothing here.
            var count = view.Count;
            ctrl.didReceiveDaPaiSelect(Parse<SdhResp.DaPaiSelect>("<sg_Da_Pai_Select> r1 1 5 0 2 2"), 0);
            Assert.Equal(count, view.Count);
        }

        // SDH: a lead is one card, two of the same card, an all-trump set or a tractor; 7s and 2s leave their suits.
        [Fact]
        public void SdhLeadAcceptsPairsTrumpSetsAndTractors()
        {
            var host = HostInfo.Create(TCardColor.ccHeart);
            Assert.Equal(new[] { false, true, true, false, false, true, true, true, false, false, false }, new[] {
                C(), C(crClub_K), C(crClub_K, crClub_K), C(crClub_K, crSpade_K), C(crClub_K, crClub_Q), C(crHeart_3, crSpade_2, crBlackJoker),
                C(crClub_6, crClub_8, crClub_6, crClub_8), C(crClub_K, crClub_A, crClub_A, crClub_K), C(crClub_5, crClub_5, crClub_8, crClub_8),
                C(crClub_9, crClub_9, crSpade_T, crSpade_T), C(crClub_K, crClub_K, crClub_A, crClub_A, crClub_2, crClub_2) }.Select(Macth.GetLeaderValidator(host)));

            // Trump order: trump-suit A, off-suit 2, trump-suit 2, off-suit 7, trump-suit 7, small joker, big joker.
            Assert.Equal(new[] { true, true, true, false, false, true, false }, new[] {
                C(crHeart_2, crClub_7, crHeart_2, crClub_7), C(crSpade_7, crSpade_7, crHeart_7, crHeart_7), C(crBlackJoker, crRedJoker, crBlackJoker, crRedJoker),
                C(crClub_7, crClub_7, crSpade_7, crSpade_7), C(crClub_2, crClub_2, crSpade_7, crSpade_7),
                C(crHeart_A, crHeart_A, crClub_2, crClub_2), C(crClub_A, crClub_A, crSpade_2, crSpade_2) }.Select(cards => Macth.isTractor(cards, host)));
        }

        // SDH: cards the prompt says must go, and its legal groups, bind the play; the advisor raises what is still needed.
        [Fact]
        public void SdhPromptMustGoCardsAndLegalGroupsBindThePlay()
        {
            var host = HostInfo.Create(TCardColor.ccHeart);
            var msg = Parse<SdhResp.DaPaiSelect>("<sg_Da_Pai_Select> r1 0 6 0 0 3 30 7;7,46;46");
            Assert.Equal(HostType.chtHost, msg.requiredType);
            Assert.Equal(new[] { crClub_7, crClub_7, crHeart_4 }, msg.legalPairs[0].cards);
            var hand = new[] { crHeart_4, crClub_7, crClub_7, crSpade_7, crSpade_7, crClub_3 };
            var follow = Macth.GetFollowerValidator(host, hand, msg.requiredType, msg.requiredCount, msg.requiredCards, msg.legalPairs);
            Assert.Equal(new[] { true, true, false, false }, new[] {
                C(crClub_7, crHeart_4, crClub_7), C(crSpade_7, crSpade_7, crHeart_4), C(crClub_7, crSpade_7, crHeart_4), C(crClub_7, crClub_7, crClub_3) }.Select(follow));
            var mustGo = Macth.GetAdvisor(msg.requiredCards, msg.legalPairs);
            Assert.Equal(new[] { crHeart_4 }, mustGo(C(), crBack).needAdd);
            Assert.Empty(mustGo(C(crHeart_4), crHeart_4).needAdd);

            // Short of the led suit, any card fills the count.
            var shortOf = Parse<SdhResp.DaPaiSelect>("<sg_Da_Pai_Select> r1 0 7 0 2 2");
            var shortFollow = Macth.GetFollowerValidator(host, C(crClub_3, crDiamond_9, crSpade_K), shortOf.requiredType, shortOf.requiredCount, null, null);
            Assert.True(shortFollow(C(crClub_3, crDiamond_9)) && !shortFollow(C(crDiamond_9, crSpade_K)));

            // With no must-go cards the advisor raises what every group holding the picked cards needs.
            var groups = Parse<SdhResp.DaPaiSelect>("<sg_Da_Pai_Select> r1 0 7 0 2 2  3;3,9;22");
            var timid = Macth.GetAdvisor(groups.requiredCards, groups.legalPairs);
            Assert.Equal(new[] { crDiamond_9 }, timid(C(crClub_9), crClub_9).needAdd);
            Assert.Empty(timid(C(), crBack).needAdd);
            Assert.Null(timid(C(crClub_5), crClub_5).needAdd);
        }

        // SDH: the bid prompt opens the panel only for the seat asked; a bid heard is shown at its table seat, 0 meaning pass.
        [Fact]
        public void SdhBiddingOpensThePanelAndShowsEachBidAtItsSeat()
        {
            AppController.SetGameSignForTest("3DSDH");
            var ctrl = new SDHRoomController();
            Room(ctrl, new SDHRoomData(), 4);
            ctrl.didReceiveJiaoFenSelect(Parse<SdhResp.JiaoFenSelect>("<sg_JiaoFen_Select> r1 1 1 80"), 0);
            Assert.Empty(view.OfType<AskScore3DView.Model>());
            ctrl.didReceiveJiaoFenSelect(Parse<SdhResp.JiaoFenSelect>("<sg_JiaoFen_Select> r1 0 1 80"), 0);
            var panel = view.OfType<AskScore3DView.Model>().Single();
            Assert.True(panel.isSelf && panel.isFirstAsk && panel.mustAsk && panel.maxScore == 80);

            ctrl.didReceiveJiaoFen(Parse<SdhResp.JiaoFen>("<sg_JiaoFen> r1 1 70"), 0);
            var shown = view.OfType<AskedScoreView.Model>().Last();
            Assert.True(shown.seat == 3 && shown.askedScore.score == 70);
            Assert.False(view.OfType<AskScore3DView.Model>().Last().isFirstAsk);
            Assert.True(Parse<SdhResp.JiaoFen>("<sg_JiaoFen> r1 2 0").isPass);

            Assert.True(Parse<SdhResp.JiaoFenResult>("<sg_JiaoFen_Result> r1 1 70").multiplier == -1
                && Parse<SdhResp.JiaoFenResult>("<sg_JiaoFen_Result> r1 1 70 2").multiplier == 2);
        }

        // SDH: the running score's rank is shown, flagged when it changes; the dealer seat wins on the dealer ranks, the others on the rest.
        [Fact]
        public void SdhScoreRankDecidesWhoWinsAndTheEndMessagesAreRead()
        {
            var ctrl = new SDHRoomController();
            var data = Room(ctrl, new SDHRoomData(), 4);
            data.restartGame();
            data.m_MakerSeatIdx = 2;
            ctrl.didReceiveAchievement(Parse<SdhResp.Achievement>("<sg_Achievement> r1 45 3"), 0);
            ctrl.didReceiveAchievement(Parse<SdhResp.Achievement>("<sg_Achievement> r1 45 3"), 0);
            ctrl.didReceiveAchievement(Parse<SdhResp.Achievement>("<sg_Achievement> r1 50 3"), 0);
            Assert.Equal(new[] { (45, true), (50, false) }, view.OfType<GotScoreView.Model>().Select(m => (m.score, m.isRankChanged)));
            Assert.True(data.IsSelfWin && !data.IsPlayerWin(2));
            ctrl.didReceiveAchievement(Parse<SdhResp.Achievement>("<sg_Achievement> r1 30 2"), 0);
            Assert.True(view.OfType<GotScoreView.Model>().Last().isRankChanged);
            Assert.True(data.IsPlayerWin(2) && !data.IsSelfWin);

            var win = Parse<SdhResp.WinFan>("<sg_Win_Fan> r1 2 80 0 45 4 1;3 2");
            Assert.True(win.rank == ScoreRank.PlayerWin2 && win.level == 2 && win.delegatedSeatIndices.SequenceEqual(new[] { 1, 3 }));
            var gaveUp = Parse<SdhResp.WinFan>("<sg_Win_Fan> r1 2 80 1 0 0");
            Assert.True(gaveUp.isGivenUp && gaveUp.delegatedSeatIndices == null && gaveUp.level == -1);
            var rush = Parse<SdhResp.ChongGuan>("<sg_ChongGuan> r1 1 3 5;18 -9000000000;9000000000;0;0");
            Assert.True(rush.moneyChanges.SequenceEqual(new[] { -9000000000L, 9000000000L, 0, 0 }) && rush.tax == 0);

            // When the dealer gives up, the cards shown split into those buried and those kept in hand.
            var show = Parse<SdhResp.BasePaiGetShow>("<sg_Base_Pai_Get_Show> r1 1 9;3;9;40;53 9;53;41");
            Macth.MatchCards(show.originalCards, show.userPutCards, out var buried, out var kept);
            Assert.Equal(new[] { crClub_9, crBlackJoker }, buried);
            Assert.Equal(new[] { crClub_3, crClub_9, crSpade_A }, kept);
        }

        // DDZ: the play prompt's patterns drive the validator (a pair-wing must be a real pair), and the choice goes back as a play or a pass.
        [Fact]
        public void DdzPlayPromptValidatesAndRepliesWithAPlayOrAPass()
        {
            AppController.SetGameSignForTest("3DDDZ");
            var ctrl = new DDZRoomController();
            Room(ctrl, new DDZRoomData(), 3, crClub_3, crDiamond_3, crHeart_3, crClub_9, crDiamond_9, crSpade_K, crClub_4, crClub_5, crClub_6, crClub_7);
            ctrl.didReceiveDaPaiSelect(Parse<DdzResp.DaPaiSelect>("<sg_Da_Pai_Select> r1 0 0 333C|S37"), 0);
            var select = view.OfType<CardSelectModel>().Last();
            Assert.True(select.canSelect && select.canPass);
            Assert.Equal(new[] { true, false, true, false }, new[] {
                Cards(crClub_3, crDiamond_3, crHeart_3, crClub_9, crDiamond_9), Cards(crClub_3, crDiamond_3, crHeart_3, crClub_9, crSpade_K),
                Cards(crClub_7, crClub_3, crClub_4, crClub_5, crClub_6), Cards(crClub_3, crDiamond_3, crHeart_3) }.Select(select.Validator));

            // Raising two 3s raises the third; a card outside every pattern is not taken down.
            var advise = select.GetAdvisor(true);
            var picked = Cards(crHeart_3, crDiamond_3, crClub_4);
            Assert.Equal(new[] { crClub_3 }, advise(picked[..2], picked[1]).needAdd);
            Assert.Null(advise(picked[2..], picked[2]).needAdd);

            select.cardSelector(Cards(crClub_3, crDiamond_3, crHeart_3, crClub_9, crDiamond_9));
            select.cardSelector(new ICardObject[0]);
            Assert.Equal(new[] { "<cg_Da_Pai>", "r1", "0", "3;16;29;9;22" }, comm.OfType<DdzReq.DaPai>().Single().Assemble(0));
            Assert.Equal(new[] { "<cg_Null_Pai>", "r1", "0" }, comm.OfType<DdzReq.NullPai>().Single().Assemble(0));

            // A leader must play; with nothing playable only a pass is offered; a last hand that is itself a play is raised whole.
            ctrl.didReceiveDaPaiSelect(Parse<DdzResp.DaPaiSelect>("<sg_Da_Pai_Select> r1 0 1 333C"), 0);
            Assert.False(view.OfType<CardSelectModel>().Last().canPass);
            ctrl.didReceiveDaPaiSelect(Parse<DdzResp.DaPaiSelect>("<sg_Da_Pai_Select> r1 0 0"), 0);
            Assert.False(view.OfType<CardSelectModel>().Last().canSelect);
            var last = DDZAI.GetAdvisor(new[] { crClub_9, crDiamond_9 }, Parse<DdzResp.DaPaiSelect>("<sg_Da_Pai_Select> r1 0 1 99").ValidCards);
            Assert.Equal(new[] { crClub_9, crDiamond_9 }, last(C(), crBack).needAdd);
        }

        // DDZ: the bundle validator types a group of one point by its size, so four of a point fill a four-card slot and not a triple's.
        [Fact]
        public void DdzBundleValidatorTellsFourOfAPointFromATriple()
        {
            var triple = DDZAI.GetNewValidator(Parse<DdzResp.DaPaiSelect>("<sg_Da_Pai_Select> r1 0 0 D").ValidCards);
            var four = DDZAI.GetNewValidator(Parse<DdzResp.DaPaiSelect>("<sg_Da_Pai_Select> r1 0 0 E").ValidCards);
            Assert.Equal(new[] { true, false, false, true }, new[] {
                triple(C(crClub_5, crDiamond_5, crHeart_5)), triple(C(crClub_5, crDiamond_5, crHeart_5, crSpade_5)),
                four(C(crClub_5, crDiamond_5, crHeart_5)), four(C(crClub_5, crDiamond_5, crHeart_5, crSpade_5)) });
        }

        // DDZ: a bomb that opens a round is shown as no combo; one that beats a play keeps its type until the round ends.
        [Fact]
        public void DdzBombShowsItsComboOnlyWhenItBeatsAPlay()
        {
            AppController.SetGameSignForTest("3DDDZ");
            var ctrl = new DDZRoomController();
            var data = Room(ctrl, new DDZRoomData(), 3);
            data.restartGame();
            int Shown() => view.OfType<CardCmds>().Last().moves[0].cardsInfo;

            ctrl.didReceiveDaPai(Parse<DdzResp.DaPai>("<sg_Da_Pai> r1 1 5;18;31;44 3 0 -1"), 0);
            Assert.Equal((int) OutComboType.Invalid, Shown());
            ctrl.didReceiveDaPai(Parse<DdzResp.DaPai>("<sg_Da_Pai> r1 2 6;19;32;45 3 0 -1"), 0);
            Assert.Equal((int) OutComboType.Bomb, Shown());
            ctrl.didReceiveDaPaiResult(default, 0);
            ctrl.didReceiveDaPai(Parse<DdzResp.DaPai>("<sg_Da_Pai> r1 2 53;54 4 0 -1"), 0);
            Assert.Equal((int) OutComboType.Invalid, Shown());

            Assert.Equal(StoredGameActionScene.CardBomb, ctrl.CardCombToActionType(OutComboType.Bomb, true));
            Assert.Equal(StoredGameActionScene.None, ctrl.CardCombToActionType(OutComboType.Bomb, false));
            Assert.Equal(StoredGameActionScene.CardPlane, ctrl.CardCombToActionType(OutComboType.TriplesWithPairs, false));
        }

        // DDZ: the bid prompt reaches only the seat asked; bids are kept by table seat; the result names the landlord.
        [Fact]
        public void DdzBiddingKeepsBidsBySeatAndNamesTheLandlord()
        {
            var ctrl = new DDZRoomController();
            var data = Room(ctrl, new DDZRoomData(), 3);
            ctrl.didReceiveJiaoFenSelect(Parse<DdzResp.JiaoFenSelect>("<sg_JiaoFen_Select> r1 1 2 0"), 0);
            Assert.Equal(AskScoreState.NotStart, data.AskScoreModel.AskScoreState);
            ctrl.didReceiveJiaoFenSelect(Parse<DdzResp.JiaoFenSelect>("<sg_JiaoFen_Select> r1 0 2 0"), 0);
            Assert.True(data.AskScoreModel.AskScoreState == AskScoreState.NotSelected && data.AskScoreModel.minScore == 2 && !data.AskScoreModel.canNotAskScore);

            ctrl.didReceiveJiaoFen(Parse<DdzResp.JiaoFen>("<sg_JiaoFen> r1 1 2"), 0);
            ctrl.didReceiveJiaoFen(Parse<DdzResp.JiaoFen>("<sg_JiaoFen> r1 0 3"), 0);
            Assert.Equal(new[] { 3, -1, 2 }, data.AskScoreModel.askScores);
            Assert.Equal(AskScoreState.Selected, data.AskScoreModel.AskScoreState);

            ctrl.didReceiveJiaoFenresult(Parse<DdzResp.JiaoFenResult>("<sg_JiaoFen_Result> r1 x 0 3"), 0);
            Assert.True(data.AskedScore == 3 && data.m_MakerSeatIdx == 0 && data.IsSelfDealer);
            Assert.Equal(AskScoreState.Over, data.AskScoreModel.AskScoreState);
            Assert.True(view.OfType<FlagDDZDealerView.DDZDealerFlag>().Last() is { index: 0, isDealer: true });
        }

        // DDZ: the result pairs each seat with its score; the landlord's side and the farmers' side win opposite; doubling is kept per seat.
        [Fact]
        public void DdzResultScoresSeatsAndSidesWinOpposite()
        {
            var ctrl = new DDZRoomController();
            var data = Room(ctrl, new DDZRoomData(), 3);
            ctrl.didReceiveWinFan(Parse<DdzResp.WinFan>("<sg_Win_Fan> r1 1 0 3 2 4 2 -4 0 2 1 2"), 0);
            Assert.Equal(new[] { 2, 2, -4 }, data.PlayerScores);
            Assert.True(data.IsSelfWin && data.IsWin(2) && !data.IsWin(1));
            Assert.True(data.MakeGameInfo() is { isSpring: true, isGiveUp: false, askedScore: 3 });

            // Doubling: each seat named keeps one slot, at its table seat, holding its latest multiplier; a missing pair is skipped.
            ctrl.didReceiveDaoFan(Parse<DdzResp.DaoFan>("<sg_DaoFan> r1 2 1 2 2"), 0);
            ctrl.didReceiveDaoFan(Parse<DdzResp.DaoFan>("<sg_DaoFan> r1 1 3 2 8 1 4"), 0);
            var doubled = view.OfType<DaoFanModel>().Last();
            Assert.Equal(new[] { (1, DaoFanType.Fan, 8), (2, DaoFanType.Fan, 4) }, doubled.infos.Select(i => ((int) i.seat, i.type, i.multiplier)));
            Assert.Equal(2, (int) doubled.askDaoFanSeat);

            // A capped seat (封顶) follows the room id, as the other messages' seats do.
            ctrl.didReceiveFengDing(Parse<DdzResp.FengDing>("<sg_FengDing> r1 2"), 0);
            Assert.Equal(new[] { false, false, true }, data.IsPlayersFengDing);
        }

        // DDZ: the big-win screen shows a winner of the winning side with its own score, landlord mark and doubling choice.
        [Fact]
        public void DdzBigWinScreenShowsTheWinnersOwnFigures()
        {
            AppController.SetGameSignForTest("3DDDZ");
            var ctrl = new DDZRoomController();
            Room(ctrl, new DDZRoomData(), 3);
            ctrl.didReceiveDaoFanSelect(Parse<DdzResp.DaoFanSelect>("<sg_DaoFan_Select> r1 1 1"), 0);
            ctrl.didReceiveDaoFanSelect(Parse<DdzResp.DaoFanSelect>("<sg_DaoFan_Select> r1 2 2"), 0);
            ctrl.didReceiveWinFan(Parse<DdzResp.WinFan>("<sg_Win_Fan> r1 1 1 3 1 1 0 -2 1 4 2 -2"), 0);
            // Internal: the legacy game-finish perform builds it through LegacyGameContext.
            var build = typeof(DDZRoomController).GetMethod("BuildBalance1Model", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            var winner = ((DDZBalanceModel1) build.Invoke(ctrl, new object[] { null })).winerBalance;
            Assert.True(winner.seat == 2 && winner.score == 4 && winner.isDiZhu && !winner.isSelfWin && !winner.isBigWin);
            Assert.Equal(DaoFanType.Dao, winner.daoFanType);
        }
    }
}
