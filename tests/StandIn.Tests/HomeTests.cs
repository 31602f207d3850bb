using System;
using Components;
using GameBase;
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
