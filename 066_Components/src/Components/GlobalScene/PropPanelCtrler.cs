/*
 * Asks the data updater to fill a property's seed reward info, logs any failure, and calls
 * onCompleted when the request completes. Only one request is tracked at a time.
 */
using System;
using Nornerio.CoreData.Prop;
using UniRx;
using UnityEngine;
using Components.Prop.View;

namespace Components.GlobalScene
{
    public class PropPanelCtrler
    {
        private IDisposable _fillPropDisposable;

        /// <summary>
        /// 获取道具的奖励信息
        /// </summary>
        public void FillSeedReward<T>(T prop, Action onCompleted) where T : Property
        {
            // Disposing the previous subscription drops its pending onCompleted, so only the
            // latest request's callback can fire. An errored request never calls onCompleted.
            _fillPropDisposable?.Dispose();
            _fillPropDisposable = 
            App.dataUpdater
            .FillSeedReward(prop, true, false)
            .Subscribe(
                _ => { },
                exp =>
                {
                    DebugWrapper.LogExceptionWithExtraMessage(exp, "获取道具奖励信息失败");
                },
                onCompleted);
        }
    }
}
