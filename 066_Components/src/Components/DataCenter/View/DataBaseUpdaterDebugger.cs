/*
 * Inspector buttons that trigger data-center updates by hand. The two setters write values typed
 * into serialized fields: a period length in seconds and an OperationConfig JSON string. Each sync
 * call goes through one of two LogTime overloads: one subscribes to an observable, the other
 * awaits a task, and both start a stopwatch, stop it on a result or a failure, and log any
 * exception.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using Cheers;
using Components.DataCenter;
using Components.Parsers.Json;
using Components.PropSystem;
using Nornerio.Bamboo;
using UniRx;
using UnityEngine;

namespace Components.DataCenter.View {
    public class DataBaseUpdaterDebugger : MonoBehaviour {
        [SerializeField]
        private PropServiceId debugTarget = PropServiceId.Backend;

        [SerializeField] private long gameRightTransitionalPeriodSeconds;

        [SerializeField] private string operationConfig;

        private static DataBaseUpdater Updater => App.dataUpdater;

        [ClickMe]
        public void UpdateGameRightTransitionalPeriodEnd() {
            // The seconds are converted to milliseconds before being added to now. For example, 90
            // gives now + 90000.
            App.database.GameRightTransitionalPeriodEnd =
                EpochTime.ToEpochTime(DateTime.Now) +
                gameRightTransitionalPeriodSeconds * 1000;
        }

        [ClickMe]
        public void UpdateOperationConfig() {
            // Throws if the inspector text cannot be parsed, before the updater is called.
            App.dataUpdater.UpdateOperationConfig(JsonSmartParser.Parse<OperationConfig>(operationConfig));
        }

        [ClickMe]
        public void SyncSystemInfo() {
            LogTime(() => Updater.SyncSystemInfo(debugTarget));
        }

        [ClickMe]
        public void SyncUserInfo() {
            LogTime(() => Updater.SyncUserInfo(null));
        }

        [ClickMe]
        public void SyncSeedsForSale() {
            LogTime(Updater.SyncSeedsForSale);
        }

        [ClickMe]
        public void SyncUseableProps() {
            LogTime(Updater.SyncUseableProps);
        }

        [ClickMe]
        public void SyncUserDatabase2Comm() {
            LogTime(() => Updater.SyncPropSystems());
        }

        [ClickMe]
        public void SyncUserToken() {
            LogTime(() => Updater.AuthUserAsync(App.database.LoginUser));
        }

        /// <summary>
        /// The stopwatch stops at each emitted value or at an error. If the sequence completes
        /// without any value, it is never stopped. An exception thrown by creator itself is not
        /// caught here.
        /// </summary>
        private void LogTime<T>(Func<IObservable<T>> creator) {
            var sw = new Stopwatch();
            sw.Start();
            creator.Invoke().Subscribe(
                _ => {
                    sw.Stop();
                },
                exp => {
                    sw.Stop();
                    DebugWrapper.LogException(exp);
                }
            );
        }

        /// <summary>
        /// async void, so callers cannot await it. Failures of the awaited task are caught and
        /// logged instead of escaping to the caller.
        /// </summary>
        private async void LogTime(Func<Task> task) {
            var sw = new Stopwatch();
            sw.Start();
            try {
                await task.Invoke();
                sw.Stop();
            }
            catch (Exception e) {
                sw.Stop();

                DebugWrapper.LogException(e);
            }
        }
    }
}
