/*
 * Runs two background jobs. After the first prop package sync, it starts one loop that waits until
 * 30 minutes after the latest sync, refreshes usable props when the user is in the home scene,
 * then waits 10 minutes and repeats. When a Wuxing-priced seed purchase fails and is given up, it
 * retries that purchase in the background until it succeeds or play stops, reporting every
 * attempt.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Components.Prop;
using Components.TA;
using Components.TopicModel;
using GameBase.Http;
using Nornerio.Bamboo.PubSub;
using Nornerio.CoreData.Pay;
using Nornerio.CoreData.Prop;
using Nornerio.Protocol.ResponseProtocol;
using UniRx;
using UnityEngine;

#pragma warning disable

namespace Components.TopicApp
{
    public class SyncDataBackgroundApp : ATopicApp
    {
        private DateTime _lastSyncedTime;

        protected override IEnumerable<IDisposable> SubscribeTopic(PubSub topics)
        {
            yield return DatabaseUpdater.PropPackageSyncedEvent.Subscribe(OnPropPackageSynced);
            yield return topics.Subscribe<BuyFailAndGiveUpCheckTopic>(OnBuyFailAndGiveUp);
        }

        private void OnPropPackageSynced(IEnumerable<Property> props)
        {
            // Stores the deadline for the next refresh, 30 minutes from now, rather than the sync
            // time itself.
            _lastSyncedTime = DateTime.Now.AddMinutes(30);
            // Starts the loop only once; later syncs just move the deadline that the running loop
            // reads.
            _syncTask ??= SyncTask();
        }

        private Task _syncTask;

        private async Task SyncTask()
        {
            while (Application.isPlaying)
            {
                // Recomputed on each pass, so a sync during the previous wait pushes the next
                // refresh back; a deadline already past skips the wait.
                var timeoutTime = _lastSyncedTime - DateTime.Now;
                if (timeoutTime.TotalMilliseconds > 0)
                    await Task.Delay(timeoutTime);

                // The refresh runs only in the home scene; otherwise this pass is skipped and the
                // loop tries again after 10 minutes.
                if (Database.NowUserScene.SceneType == SceneType.Home)
                    DatabaseUpdater.SyncUseableProps().ForceRun();

                await Task.Delay(TimeSpan.FromMinutes(10));
            }
        }

        private void OnBuyFailAndGiveUp(BuyFailAndGiveUpCheckTopic topic)
        {
            // Seeds with any other price type are not retried.
            if (topic.Seed.seedPriceType != SeedPriceType.Wuxing) return;

            StartRetryBuy(topic);
        }

        private async void StartRetryBuy(BuyFailAndGiveUpCheckTopic topic)
        {
            int times = 0;

            var seed = topic.Seed;
            var result = topic.TransactionResult;
            // A missing trade counts as PayChannel.unknown, which never marks the purchase as
            // offline.
            var channel = result.Trade?.payChannel ?? PayChannel.unknown;

            var isOffLine = false;
            isOffLine = isOffLine || channel == PayChannel.applePay;
            isOffLine = isOffLine || channel == PayChannel.googlePlay;
            isOffLine = isOffLine || channel == PayChannel.oppo;
            // Purchases through these store channels count as offline, unless the state is
            // UserPaidAndCancelWait.
            isOffLine = isOffLine && result.State != TransactionState.UserPaidAndCancelWait;

            void ReportRetryResult(string result)
            {
                GAImportProp.AutoRetryBuySeed(channel, times, result);
            }
                
            while (Application.isPlaying) 
            {
                try
                {
                    // Offline purchases wait 300 s before each attempt. Others back off linearly,
                    // capped at 300 s: 10 s before the first attempt, 11 s before the second.
                    await Task.Delay(TimeSpan.FromSeconds(isOffLine ? 300 : Mathf.Min(10 + times, 300)));
                    // Incremented before the purchase, so each report carries the attempt number,
                    // starting at 1.
                    times++;
                    
                    await App.dataUpdater.BuyProp(seed,result?.Trade).ToTask();
                    
                    ReportRetryResult("success");
                    
                    // Only a successful purchase ends the loop; every failure is reported and
                    // retried.
                    break;
                }
                catch (ErrorRespException e)
                {
                    var errorResp = e.resp;
                    // A server error reports its reason, or null when there is no response.
                    ReportRetryResult(errorResp?.errorReason.ToString());
                }
                catch (Exception e)
                {
                    ReportRetryResult("NetworkError");
                    DebugWrapper.LogException(e);
                }
            }
        }
    }
}
