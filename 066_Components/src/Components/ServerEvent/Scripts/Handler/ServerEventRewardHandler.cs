using System;
using System.Threading.Tasks;
using Components.PropSystem;
using Components.Prop;
using Components.Prop.Extension;
using static Components.Prop.View.PropRewardEffectView;
using Nornerio.CoreData.Events;
using Nornerio.CoreData.Events.Extends;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using Nornerio.CoreData.Prop;
using UniRx;

namespace Components.ServerEvent.Scripts.Handler
{
    public class ServerEventRewardHandler : AServerEventHandler
    {
        /// <summary>
        /// Null rewards mean the reward is described by RewardFrom, which must be a prop or seed
        /// link with a non-null id.
        /// </summary>
        protected override async Task<QueueTask> HandleServerEventDataAndGetQueueTask(ServerEventData eventData)
        {
            ServerRewardEventData data = eventData as ServerRewardEventData;
            PropEffectMode level = data.GetEffectMode();
            PropertyReward[] rewards = data.RewardContent;

            Property prop = null;
            if (rewards == null)
            {
                try
                {
                    switch (data.RewardFrom)
                    {
                        case PropHyperlink ph when ph.propId != null:
                            prop = await App.dataUpdater.GetOrSyncProp(ph.propId).ToTask();
                            break;
                        case SeedHyperlink sh when sh.seedId != null:
                            prop = await App.dataUpdater.GetOrSyncSeed(sh.seedId).ToTask();
                            break;
                        // Any other reward source is treated as a configuration error; the catch
                        // logs it and nothing is shown.
                        default:
                            throw new System.Exception(
                                $"data:{data} 字段:reward/from 配置错误！");
                    }
                }
                catch (System.Exception ex)
                {
                    DebugWrapper.LogException(ex);
                    return null;
                }
            }

            // Show is reported only after the prop lookup succeeded, so failed lookups are never
            // marked shown.
            ServerEventHandlerComm.HandleEventOperation(eventData, EventOperation.Show);

            Components.Prop.View.PropRewardEffectView.Model model = new Components.Prop.View.PropRewardEffectView.Model
            {
                viewIdx = 0,
                propEffectMode = level,
                prop = prop,
                rawRewards = rewards,
                tips = data.RewardTips,
                isExcludeSeedRewardType = false,
                DurationMs = eventData.Show?.Duration ?? 0,
                Buttons = ServerEventHandlerComm.BuildButtonModels(eventData),
                Closeable = eventData.Interaction?.IsEventCloseable ?? false,
                OnClickClose = () =>
                {
                    ServerEventHandlerComm.HandleEventOperation(eventData, EventOperation.ClickCloseButton);
                },
                OnClickUse = (p) =>
                {
                    ServerEventHandlerComm.GlobalScene.packageCtrler.OnUseProp(p);
                },
            };

            // After display, user info and the fast prop package are refreshed to reflect the
            // reward.
            QueueTask qt = new QueueTask(model, () =>
            {
                ServerEventHandlerComm.GlobalScene.userCtrler.RefreshUserInfo();
                ServerEventHandlerComm.GlobalScene.packageCtrler.RefreshFastPropPackage();
            });

            return qt;
        }
    }
}
