/*
 * Asks the third-party service whether the current user is bound to the given OAuth type. It first
 * awaits a user token from the data updater, then passes that token with the stored username.
 */
using System.Threading.Tasks;
using Components.DataCenter;
using Components.Enter;
using Nornerio.CoreData.Authorization;
using Nornerio.Protocol.API.OAuth;
using Unity;

namespace Components.TA.Delegates
{
    [AutoRegister(typeof(IThirdInfoDelegate), LifeTimeType = TypeLifeTimeType.Singleton)]
    public class ThirdInfoDelegate : IThirdInfoDelegate
    {
        private readonly GlobalDataCenter _db;

        public ThirdInfoDelegate(GlobalDataCenter db)
        {
            _db = db;
        }

        public async Task<BindResult> GetThirdInfo(ThirdOauthType oauthType)
        {
            return await ThirdServiceComm.IsBindThird(_db.CurrentUsername, oauthType,
                token: await App.dataUpdater.GetUserTokenAsync());
        }
    }
}
