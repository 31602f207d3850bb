using System;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using clojure.lang;
using Components;
using Components.Avatar;
using Components.Share;
using Components.UniShare;
using GameBase;
using Nornerio.ClojureTool;
using Nornerio.CoreData.Prop;
using Nornerio.CoreData.StoredItem.Basic;
using UniRx;
using Xunit;

namespace StandIn.Tests
{
    /// <summary>
    /// What a user reaches from Home beside the store, friends and records: a token asked before any login, the free
    /// seeds (the app's own round task, the avatar creation's gender) and what their use does, the day's task list.
    /// </summary>
    [Collection("App over the stand-in")]
    public class HomeTests
    {
        readonly AppOverStandIn app;

        public HomeTests(AppOverStandIn app)
        {
            this.app = app;
        }

        T Await<T>(Task<T> task)
        {
            Assert.True(app.Until(() => task.IsCompleted), "no answer");
            return task.GetAwaiter().GetResult();
        }

        void LogIn(string name)
        {
            const string md5 = "0cc175b9c0f1b6a831c399e269772661";
            Assert.True(app.Until(() => App.GameHyperlinkOpener != null, 3000), "the app did not start");
            app.Server.Store.Register(name, md5);
            for (var i = 0; i < 3 && App.database.CurrentUsername != name; i++)
                Await(App.dataUpdater.AuthUserAsync(TLoginInfo.BuildWithPwdMD5(name, md5)));
        }

        [Fact]
        public void TheFreeTaskSeedOfTheAppsOwnStoreIsTakenListedInTheBagAndUsedForItsReward()
        {
            LogIn("bag-bo");
            // The app's local prop service offers its round task's seed at price 0 beside the stand-in's seeds.
            var seed = Assert.Single(Await(App.dataUpdater.SyncSeedsForSale().ToTask()), s => s.seedPrice == 0);
            // The store's take (领取) of a seed bought with no pay channel; the bag lists the prop.
            App.GlobalSceneCtrler.PropStoreCtrler.GetPropBuyCtrler().BuyPropSeed(seed);
            Assert.True(app.Until(() => App.database.UseableProps.Any(p => p.propSeed?.seedId == seed.seedId)));
            var taken = App.database.UseableProps.First(p => p.propSeed?.seedId == seed.seedId);
            var used = Await(App.dataUpdater.UseProp(taken));
            Assert.Equal((PropertyRewardType.wuxing, 10L), (Assert.Single(used.FinalRewards).type, used.NewUserPropInfo.wuxing));
        }

        [Fact]
        public void TheTaskListShowsEachOfTheDaysTasksWithItsTaskProp()
        {
            var before = App.database.CurrentUsername;
            LogIn("tasks-tia");
            App.Topics.Publish(new Components.Topic.LoginSuccessTopic(before, "tasks-tia"));
            Assert.True(app.Until(() => App.GlobalSceneCtrler.taskListCtrler.TaskCount == 2));
            Components.ServerEvent.TaskListWindow.Model shown = null;
            using var _ = App.viewModelPubsub.Subscribe<Components.ServerEvent.TaskListWindow.Model>(m => shown = m);
            Assert.True(App.GlobalSceneCtrler.taskListCtrler.ShowTaskProgressListWindow());
            Assert.True(app.Until(() => shown != null));
            // Each row's prop is the task's own prop in the prop service, fetched by its id.
            Assert.Equal(new[] { "seed-daily-rounds", "seed-daily-sign" },
                shown.taskModels.Select(t => Await(t.GetTaskProp.ToTask()).propSeed.seedId).OrderBy(id => id));
            Assert.False(Await(shown.IsShowMoreTask()));
            shown.OnClose();
        }

        [Fact]
        public void AGameInTheRecordsIsSharedAsTheQrCodeOfItsLink()
        {
            LogIn("share-cy");
            Server.Records.Played("share-cy", "share-g", 1, "gd", "[]");
            var record = Assert.Single(Await(App.dataUpdater.SyncRecentRecords("share-cy")));
            ShareSelectViewModel shown = null;
            using var _ = App.viewModelPubsub.Subscribe<ShareSelectViewModel>(m => shown = m);
            // The record's share button opens the platform picker; a platform shares its uploaded link, shown on PC as
            // the code to scan.
            string error = "not shared";
            App.GlobalSceneCtrler.GameRecordCtrler.ShareGameRecord(record, (e, _) => error = e);
            Assert.True(app.Until(() => shown?.onSelect != null));
            shown.onSelect(SocialPlatform.WeChat);
            Assert.True(app.Until(() => shown.toEncodingCode != null));
            Assert.StartsWith("https://share.game.example/s/record?", shown.toEncodingCode);
            Assert.Null(error);
        }

        [Fact]
        public void AUserWithNoGenderCreatesTheAvatarAtLoginAndItIsSaved()
        {
            // The operation config names the free gender seeds: a user with none is sent to the avatar creation.
            Server.AppStart.FreeGenderSeeds = true;
            try
            {
                Await(App.dataUpdater.SyncOperationConfig());
                var before = App.database.CurrentUsername;
                LogIn("avatar-ann");
                App.Topics.Publish(new Components.Topic.LoginSuccessTopic(before, "avatar-ann"));
                // The scene's two placeholder characters are built (their skeletons' IK), then its confirm takes and uses the seed.
                AvatarChooseView view = null;
                Assert.True(app.Until(() => (view = UnityEngine.Object.FindObjectOfType<AvatarChooseView>()) != null && SceneLoader.Instance.NowSceneName == SceneType.CreateAvatarScene));
                var welcome = (UnityEngine.UI.Text)typeof(AvatarChooseView).GetField("txtWelcome", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view);
                Assert.True(app.Until(() => !string.IsNullOrEmpty(welcome.text)));
                ((Components.UI.FlagView)typeof(AvatarChooseView).GetField("btnConfirm", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view)).btn.onClick.Invoke();
                Assert.True(app.Until(() => app.Server.Store.Find("avatar-ann").AvatarGender == "user.avatar-gender/male" && SceneLoader.Instance.NowSceneName == SceneType.Home, 1800));
                Assert.Equal(StoredAvatarGenderType.Male, App.database.UserInfo.avatarGender);
            }
            finally
            {
                Server.AppStart.FreeGenderSeeds = false;
                Await(App.dataUpdater.SyncOperationConfig());
            }
        }

        [Fact]
        public void APropInTheBagIsOpenedAndUsedAndItsEffectShown()
        {
            LogIn("bag-ben");
            var id = Server.Props.Give("bag-ben", "seed-lantern");
            Components.Prop.View.PropRewardListModel bag = null;
            Components.Prop.View.PropRewardEffectView.Model effect = null;
            using var lists = App.viewModelPubsub.Subscribe<Components.Prop.View.PropRewardListModel>(m => bag = m.EffectMode == Components.Prop.PropEffectMode.Package ? m : bag);
            using var effects = App.viewModelPubsub.Subscribe<Components.Prop.View.PropRewardEffectView.Model>(m => effect = m);
            Await(App.dataUpdater.SyncUseableProps().ToTask());
            // The bag's cell for the prop, tapped: the bag's prop panel opens on it, and its use button uses it.
            Assert.True(app.Until(() => UnityEngine.Object.FindObjectsOfType<Components.Prop.View.Prop3DShowcaseItem>().Any(c => c.vName.txtInfo.text == "Lantern")), "the bag lists no lantern");
            bag.clickItemCall(bag.datas.OfType<Components.Prop.PropItem>().First(p => p.prop?.propId == id.ToString()));
            var panel = UnityEngine.Object.FindObjectsOfType<Components.Prop.View.PropPanel>().First(p => p.supportPropEffectMode == Components.Prop.PropEffectMode.Package);
            Assert.True(app.Until(() => panel.vName.txtInfo.text == "Lantern" && panel.vUse.gameObject.activeInHierarchy), "the bag's prop panel did not open");
            panel.vUse.btn.onClick.Invoke();
            Assert.True(app.Until(() => effect != null && UnityEngine.Object.FindObjectOfType<Components.Prop.View.PropRewardEffectView>().gameObject.activeInHierarchy), "the use's effect is not shown");
            Assert.Equal(Clj.Keyword("prop.status", "used"), RT.get(Server.Props.Held(id), Clj.Keyword("prop", "status")));
        }

        [Fact]
        public void ATokenAskedBeforeAnyLoginIsRefusedByTheAuthService()
        {
            // The login info before any login has no user name, as at every boot: the token request refuses to be made
            // for no user, where the shared slot of an earlier login once stood in for it (and awaited no task).
            var login = App.dataUpdater.AuthUserAsync(default(TLoginInfo));
            Assert.True(app.Until(() => login.IsCompleted));
            Assert.IsType<ArgumentNullException>(login.Exception?.InnerException);
        }
    }
}
