using System;
using System.Linq;
using System.Threading.Tasks;
using Components;
using Components.PropSystem;
using Components.RankBoard;
using Components.Store;
using Components.TA;
using GameBase;
using Home;
using Nornerio.CoreData.Events.Extends;
using Nornerio.CoreData.Prop;
using Nornerio.CoreData.SystemContext;
using Nornerio.Protocol.ResponseProtocol;
using UniRx;
using Xunit;

namespace StandIn.Tests
{
    /// <summary>The prop store, props, rank boards and game records as the app asks the stand-in for them.</summary>
    [Collection("App over the stand-in")]
    public class StoreTests
    {
        readonly AppOverStandIn app;

        public StoreTests(AppOverStandIn app) { this.app = app; }

        T Await<T>(Task<T> task)
        {
            Assert.True(app.Until(() => task.IsCompleted), "no answer");
            return task.GetAwaiter().GetResult();
        }

        T Await<T>(IObservable<T> answer) => Await(answer.ToTask());

        TException Refused<TException>(Task task) where TException : Exception
        {
            Assert.True(app.Until(() => task.IsCompleted), "no answer");
            return Assert.IsAssignableFrom<TException>(task.Exception?.GetBaseException());
        }

        /// <summary>Makes the user on the stand-in and logs in through the app, as the login screen does.</summary>
        string LogIn(string name)
        {
            const string md5 = "0cc175b9c0f1b6a831c399e269772661";
            Assert.True(app.Until(() => App.GameHyperlinkOpener != null, 3000), "the app did not start");
            app.Server.Store.Register(name, md5);
            // A login the app starts itself while it boots cancels one made at the same time: log in until it holds.
            for (var i = 0; i < 3 && App.database.CurrentUsername != name; i++)
                Await(App.dataUpdater.AuthUserAsync(TLoginInfo.BuildWithPwdMD5(name, md5)));
            Assert.Equal(name, App.database.CurrentUsername);
            return name;
        }

        static PropService Backend => App.database.PropServices.Get(PropServiceId.Backend);

        [Fact]
        public void TheStoreListsTheSeedsForSaleAndEveryBuyEndsUnpaidWithNothingGranted()
        {
            LogIn("store-ann");
            var clover = Assert.Single(Await(Backend.SyncSeedsForSale()), s => s.seedId == "seed-clover");
            Assert.Equal("Clover", clover.name);
            Assert.Equal(ErrorReason.balanceNotEnough, Refused<ErrorRespException>(App.dataUpdater.BuyProp(clover, null).ToTask()).resp.errorReason);
            Assert.Equal(ErrorReason.notSupportMoney, Refused<ErrorRespException>(App.dataUpdater.CreateTrade(clover, default)).resp.errorReason);
            Assert.Empty(Await(PayCenterComm.RespQueryChannels.Pull()).channels);
            Assert.Equal(PayCenterComm.RespQueryTrade.TradeStatus.unpaid, Await(PayCenterComm.RespQueryTrade.Pull(Guid.NewGuid().ToString())).Status);
            Assert.False(Await(StoreComm.ExchangeCoinToMoney(10)).IsSuccess);
            Assert.Empty(Await(Backend.SyncUseableProps()));
        }

        [Fact]
        public void APropTheUserHoldsIsListedAtLoginAndUsingItSpendsIt()
        {
            var user = LogIn("prop-bea");
            var id = Server.Props.Give(user, "seed-lantern").ToString();
            Await(App.dataUpdater.SyncPropSystems().ContinueWith(t => t));
            var lantern = Backend.Database.Props[id];
            Assert.True(lantern.IsUseable(App.database));
            Await(App.dataUpdater.UseProp(lantern));
            Assert.Equal(PropertyStatus.used, App.database.GetProp(id).status);
            Assert.Equal(ErrorReason.statusNotOk, Refused<ErrorRespException>(App.dataUpdater.UseProp(lantern)).resp.errorReason);
        }

        [Fact]
        public void AGivenPropPassesToTheUserWhoAcceptsIt()
        {
            var giver = LogIn("prop-cal");
            var id = Server.Props.Give(giver, "seed-scroll").ToString();
            Await(Backend.SyncUseableProps());
            Await(App.dataUpdater.TransferProp(id));
            var taker = LogIn("prop-dee");
            Assert.Equal(taker, Await(App.dataUpdater.AcceptProp(id)).owner.userName);
            Assert.Equal(id, Assert.Single(Await(Backend.SyncUseableProps())).propId);
        }

        [Fact]
        public void AGamePlayedIsListedSavedWithItsLabelAndReplayed()
        {
            var user = LogIn("rec-eve");
            var gameId = Guid.NewGuid().ToString();
            Server.Records.Played(user, gameId, 2, "gd", "[{:event :deal}]");
            var played = Assert.Single(Await(App.dataUpdater.SyncRecentRecords(user)), r => r.Upload?.gameId == gameId);
            var id = Await(App.dataUpdater.UploadRecord(played)).UploadId;
            Assert.Contains(Await(App.dataUpdater.SyncCollectedRecord(user)), r => r.UploadId == id);
            Assert.Equal("[{:event :deal}]", Await(App.dataUpdater.LoadRecordContent(played)).gameLogs);
        }

        [Fact]
        public void TheRecordsBoardRanksTheUsersByTheRecordsTheyKeepAndTellsTheUserTheirOwnRank()
        {
            var user = LogIn("rank-fay");
            Server.Records.Played(user, "rank-game", 0, "gd", "[]");
            Await(Home.GameRecordComm.SaveRecord(new RecordData { gameId = "rank-game", gamePos = 0 }, null));
            var top = Await(RankBoardComm.GetRankBoard(Server.Ranks.BoardId)).topBoard;
            var mine = Assert.Single(top, r => r.rankKey == user);
            var shown = Await(new RankBoardCtrler().HandleRankBoardEvent(new ServerRankBoardEventData { rankId = Server.Ranks.BoardId, rankKey = user, rank = mine.rank }));
            var model = Assert.IsType<RankEventViewModel>(Assert.Single(shown).Model);
            Assert.Equal(user, model.userName);
            Assert.Equal(RankEventEffectType.Strong, model.EffectType);
        }
    }
}
