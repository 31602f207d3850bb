using System;
using System.Reflection;
using System.Threading.Tasks;
using Components;
using Components.Avatar;
using GameBase;
using Nornerio.CoreData.Prop;
using Nornerio.CoreData.StoredItem.Basic;
using UniRx;
using Xunit;

namespace StandIn.Tests
{
    /// <summary>
    /// What a user reaches from Home beside the store, friends and records: the login's own edge cases, the avatar
    /// creation's free seed and the prop it leaves in the bag.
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

        [Fact]
        public void TheAvatarCreationTakesItsFreeSeedAndUsesItAsTheUsersGender()
        {
            const string md5 = "0cc175b9c0f1b6a831c399e269772661";
            Assert.True(app.Until(() => App.GameHyperlinkOpener != null, 3000), "the app did not start");
            app.Server.Store.Register("avatar-ann", md5);
            for (var i = 0; i < 3 && App.database.CurrentUsername != "avatar-ann"; i++)
                Await(App.dataUpdater.AuthUserAsync(TLoginInfo.BuildWithPwdMD5("avatar-ann", md5)));
            var seed = Await(App.dataUpdater.GetOrSyncSeed("seed-avatar-female").ToTask());
            // The choice's buy and use, as the creation scene's controller makes them.
            var buyAndUse = (IObservable<Property>)typeof(AvatarChooseSceneController).GetMethod("BuyAndUseProp", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(new AvatarChooseSceneController(App.controllerHub.vmPubsub), new object[] { seed });
            Assert.Equal("seed-avatar-female", Await(buyAndUse.ToTask()).propSeed.seedId);
            Assert.Equal(StoredAvatarGenderType.Female, App.database.UserInfo.avatarGender);
            Assert.Equal("user.avatar-gender/female", app.Server.Store.Find("avatar-ann").AvatarGender);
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
