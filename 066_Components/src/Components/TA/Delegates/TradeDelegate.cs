/*
 * Creates trades and prepay records while a waiting indicator is shown. The finally blocks clear
 * the indicator whether the call returns or throws. Exceptions from trade creation reach the
 * caller. Prepay creation catches them, shows a network tip, logs, and returns null, which
 * QrDelegate treats as CreatePrepayFailed.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using GameBase.Http;
using Components.Pay;
using Nornerio.CoreData.Pattern.Extends;
using Nornerio.CoreData.Pay;
using Nornerio.CoreData.Prop;
using NetUtilities;
using UniRx;
using Unity;

namespace Components.TA.Delegates
{
    [AutoRegister(typeof(ITradeDelegate), LifeTimeType = TypeLifeTimeType.Singleton)]
    public class TradeDelegate : ITradeDelegate
    {
        public async Task<PayTrade> CreateTrade(PropertySeed seed, PayChannel channel, bool isNew = true)
        {
            try
            {
                // isNew chooses the waiting message: a new order or a restored past order.
                Waiting.CreateInstance(isNew ? "正在创建订单" : "正在恢复历史订单");
                return await App.dataUpdater.CreateTrade(seed, channel);
            }
            finally
            {
                Waiting.ClearInstance();
            }
        }


        public async Task<PrepayData> CreatePrePay(PayTrade trade, IEnumerable<Pair> customData)
        {
            Waiting.CreateInstance("正在获取预支付信息");
            try
            {
                // Only the prepay part of the pulled response is returned.
                return (await PayCenterComm.RespCreatePrepay.Pull(trade, customData)).prepay;
            }
            catch (System.Exception e)
            {
                MessageBox.BadNetworkTips(e);
                DebugWrapper.LogExceptionWithExtraMessage(e, "获取预支付信息失败");
                return null;
            }
            finally
            {
                Waiting.ClearInstance();
            }
        }
    }
}
