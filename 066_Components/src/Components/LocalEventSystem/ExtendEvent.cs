/*
 * Bridges C# to a Clojure event runtime loaded through Clj. A single shared system map is built
 * once by System and then passed as the first argument to every load, unload, publish-record and
 * query call. System must run before Load, Unload, PublishRecord or Query, because each of them
 * throws otherwise. PublishRecord waits one fixed update after publishing, Query retries failed
 * lookups with Unity waits, and GetEdn wraps Query as a one-shot observable of the result's
 * printed text.
 */
using System;
using System.Threading.Tasks;
using ViewComponents.Async;
using UniRx;
using UnityEngine;
using Nornerio.ClojureTool;
using clojure.lang;

namespace Components.LocalEventSystem
{
    public static class ExtendEvent
    {
        static ExtendEvent()
        {
            RequireEvent();
        }

        /// <summary>
        /// Loads every runtime namespace, both from the static constructor and again in System
        /// before the system vars are resolved.
        /// </summary>
        static void RequireEvent()
        {
            Clj.Require("nornerio.event");
            Clj.Require("nornerio.event.effect");
            Clj.Require("nornerio.event.state");
            Clj.Require("nornerio.event.state.file");
            Clj.Require("nornerio.event.state.mem");
            Clj.Require("nornerio.event.utils");
            Clj.Require("nornerio.event.processor");
            Clj.Require("nornerio.event.processor.action-task");
            Clj.Require("nornerio.event.processor.core");
            Clj.Require("nornerio.event.processor.daily-sign");
            Clj.Require("nornerio.event.processor.duiju-task");
            Clj.Require("nornerio.event.processor.generate-prop");
            Clj.Require("nornerio.event.processor.sse");
            Clj.Require("nornerio.event.processor.task-expire");
            Clj.Require("nornerio.event.processor.task-progress-for-sse");
            Clj.Require("nornerio.event.processor.task-progress-state");
            Clj.Require("nornerio.event.processor.task-reward");
        }


        private static IPersistentMap _sys;
        private static readonly object Locker = new object();
        /// <summary>
        /// On the first call, builds the system by merging the runtime's default config with
        /// additionConfig, and additionConfig's keys win on conflict under clojure.core/merge.
        /// Every later call returns the cached map and ignores its argument. The lock stops two
        /// concurrent first calls from each building a system.
        /// </summary>
        public static IPersistentMap System(object additionConfig)
        {
            lock (Locker)
            {
                if (_sys is not null)
                {
                    return _sys;
                }

                RequireEvent();
                var system = Clj.Var("nornerio.event", "system");
                var merge = Clj.Var("clojure.core", "merge");
                var defaultConfig = system.invoke();
                _sys = (IPersistentMap)merge.invoke(defaultConfig, additionConfig);
                return _sys;
            }
        }

        static void CheckSystemInitState()
        {
            if (_sys is null)
            {
                throw new Exception("The event system is not initialized.");
            }
        }

        static readonly IFn query = Clj.Var("nornerio.event", "query");

        static readonly IFn publishRecord = Clj.Var("nornerio.event", "publish-record");

        static readonly IFn load = Clj.Var("nornerio.event", "load");

        static readonly IFn unload = Clj.Var("nornerio.event", "unload");

        public static void Load(object config)
        {
            CheckSystemInitState();
            load.invoke(_sys, config);
        }

        public static void Unload(object config)
        {
            CheckSystemInitState();
            unload.invoke(_sys, config);
        }

        public static async Task PublishRecord(object topic, object record)
        {
            CheckSystemInitState();
            publishRecord.invoke(_sys, topic, record);
            //这里需要等待数据库写入，所以增加一帧延迟
            await new WaitForFixedUpdate();
        }

        /// <summary>
        /// Retries by recursion: each failure waits, decrements retryTimes and calls itself, so the
        /// defaults allow up to 11 attempts, and at zero the last exception is rethrown. Only the
        /// first wait uses retryInterval because the recursive calls pass 0.01 seconds, so
        /// Query(uri, 2, 0.5f) waits 0.5 and then 0.01 seconds.
        /// </summary>
        public static async Task<object> Query(object uri, int retryTimes = 10, float retryInterval = 0.01f)
        {
            CheckSystemInitState();
            object data = null;
            try
            {
                data = query.invoke(_sys, uri);
            }
            catch (Exception)
            {
                if (retryTimes > 0)
                {
                    await new WaitForSeconds(retryInterval);
                    retryTimes--;
                    data = await Query(uri, retryTimes, 0.01f);
                }
                else
                {
                    throw;
                }
            }

            return data;
        }

        /// <summary>
        /// Each subscription runs its own query, and unsubscribing does not cancel it because the
        /// returned disposable is empty. A null result is emitted as an empty string before
        /// completion.
        /// </summary>
        public static IObservable<string> GetEdn(string uri)
            => Observable.Create<string>(observer =>
            {
                if (uri is null)
                {
                    observer.OnError(new Exception("查询错误：创建Uri对象失败"));
                    return Disposable.Empty;
                }
                // Emits once the query and any retry waits finish.
                Emit();
                return Disposable.Empty;

                async void Emit()
                {
                    try
                    {
                        var data = await Query(uri);
                        observer.OnNext(data?.ToString() ?? string.Empty);
                        observer.OnCompleted();
                    }
                    catch (Exception e)
                    {
                        observer.OnError(e);
                    }
                }
            });
    }
}
