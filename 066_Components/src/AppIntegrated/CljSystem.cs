/*
 * Hosts the Clojure runtime for the Unity client and drives one Clojure system value from C#.
 * InitRuntime boots the runtime in a mode chosen from the editor and IL2CPP flags, and in the
 * editor it also wires up hot reload and log output. InitSystem passes a set of context maps to
 * the integrated namespace's mk-system function and keeps the result. Code then calls the
 * loop-frame dispatch! function with that system: queued events drain on a loop of roughly 30 ms,
 * and the UI-time and entity-render events run from their own loops. The reload callback reaches
 * this instance through App.CljSystem.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using AppIntegrated.EntityBridge;
using Components;
using Components.DataCenter;
using Components.GameEntrance;
using Components.NetworkDelegate;
using Components.Prop;
using Components.Topic;
using Components.TopicApp;
using Nornerio.Bamboo.PubSub;
using Nornerio.ClojureTool;
using Nornerio.UI;
using Nornerio.UI.Unity;
using clojure.lang;
using TMPro;
using UniRx;
using ViewComponents.Async;
using UnityEngine;
using Clientflow;
using Debug = UnityEngine.Debug;

namespace AppIntegrated
{
    public class CljSystem
    {
        private const string Tag = "[CljSystem][Core]";

        /// <summary>
        /// The namespace is required before mk-system and ui-root are looked up in it.
        /// </summary>
        private const string NsIntegrated = "nornerio.integrated-client";
        private static ClojureReloader _reloader;
        /// <summary>
        /// Value returned by mk-system; it is the first argument to dispatch! and reg-event-fn!,
        /// and deref of it gives the current context.
        /// </summary>
        private object _system;
        /// <summary>
        /// Assigned by InitUI; the editor reload callback marks it dirty so the next Refresh
        /// redraws.
        /// </summary>
        private ReactUI _ui;

        public static void InitRuntime()
        {
            // The editor flag takes precedence over IL2CPP, and JIT is used only when neither flag
            // is set.
            Clj.Boot(FeatureConfig.IsInEditor ? Clj.Mode.Editor :
                FeatureConfig.IsEnableIL2CPP ? Clj.Mode.IL2CPP : Clj.Mode._JIT);

            if (FeatureConfig.IsInEditor)
            {
                _reloader = new ClojureReloader();
                // On each reload the UI is marked dirty, so the reloaded code shows up on the next
                // refresh instead of waiting for new data.
                _reloader.Init("clojure-libs/reload.edn", Debug.Log,
                    _ => App.CljSystem._ui.SetDirty());

                ClojureDebugger.BindOut(Debug.Log);
                ClojureDebugger.BindError(Debug.LogError);
            }
        }

        public bool Inited { get; private set; }

        public void InitSystem()
        {
            // Var lookups need their namespace loaded, so these requires must come before
            // mk-system is fetched.
            Clj.Require(NsIntegrated);
            Clj.Require("clojure.edn");
            Clj.Require("clojure.data.json");

            // Each context map is a separate argument. The last map adds the host callbacks: event
            // dispatch, a random source, disposal, and file-path helpers.
            _system = Clj.Var(NsIntegrated, "mk-system").invoke(
                //context
                ExceptionContext.BuildContext(),
                TimerContext.BuildContext(),
                StoreContext.BuildContext(),
                LegacyGameContext.BuildContext(),
                NewGameContext.BuildContext(),
                UIContext.BuildContext(),
                RenderContext.BuildContext(),
                RenderBridgeContext.BuildContext(),
                LegacySSEAndHyperlinkContext.BuildContext(),
                GameEntranceCtrler.BuildContext(),
                HyperlinkContext.BuildContext(),
                BigWinContext.BuildContext(),
                CljDataBaseUpdater.BuildContext(),
                ReportApp.BuildContext(),
                NetworkContext.BuildContext(),
                Clj.Map(
                    Clj.Keyword("context"), Clj.Map(
                        Clj.Keyword("dispatch-event"), Clj.Fn((FFunc<object,object>) (e =>
                        {
                            // Clojure dispatch only enqueues, so an event raised while another is
                            // being handled runs later in the same drain, because TryDequeue keeps
                            // looping until the queue is empty.
                            Dispatch(e);
                            return null;
                        })),
                        Clj.Keyword("design", "random"), Clj.Fn((FFunc<object>) (() =>
                            UnityEngine.Random.value)),
                        Clj.Keyword("dispose-delegate"), Clj.Fn((FFunc<object,object>) (o =>
                        {
                            // A value that is not IDisposable is ignored, and nil is returned
                            // either way.
                            if (o is IDisposable disable) disable.Dispose();
                            return null;
                        }))),
                    Clj.Keyword("f-combine-persistent-data-path"), Clj.Fn((FFunc<object, object>) (path =>
                        System.IO.Path.Combine(UnityEngine.Application.persistentDataPath, path.CastString()))),
                    Clj.Keyword("f-list-files"), Clj.Fn((FFunc<object, object>) (path =>
                        System.IO.Directory.GetFiles(path.CastString())))
                )
            );

            // RunWorkLoop is async void and returns at its first await, so InitSystem carries on
            // in the same call.
            RunWorkLoop();
            
            StartEntityRender();
            Inited = true;
        }

        private readonly Queue<object> _eventQueue = new Queue<object>();
        /// <summary>
        /// Only the editor times events; elsewhere this is null, and every use goes through ?. so
        /// timing is skipped.
        /// </summary>
        private readonly Stopwatch _sw = FeatureConfig.IsInEditor ? new Stopwatch() : null;

        private async void RunWorkLoop()
        {
            while (UnityEngine.Application.isPlaying)
            {
                await Task.Delay(30);

                // The timer event runs once per tick, before any queued event.
                RunCljEvent(TimerContext.TimerTriggerEvent);

                while (_eventQueue.TryDequeue(out var cljEvent))
                {
                    _sw?.Restart();
                    RunCljEvent(cljEvent);
                    _sw?.Stop();
                    // The lifted comparison is false when the stopwatch is null, so only the
                    // editor reports; for example, an event taking 72 ms is reported.
                    if (_sw?.ElapsedMilliseconds > 50) Error.Report($"Run cljEvent {cljEvent} cost {_sw?.ElapsedMilliseconds}");
                }
            }
        }

        /// <summary>
        /// The event only enqueues here and runs on the next work-loop tick, after that tick's
        /// timer event.
        /// </summary>
        public void Dispatch(object cljEvent)
        {
            DispatchSilently(cljEvent);
        }

        /// <summary>
        /// 用于需要关心入队时机，不想受框架日志干扰的情况
        /// </summary>
        private void DispatchSilently(object cljEvent)
        {
            _eventQueue.Enqueue(cljEvent);
        }

        private void RunCljEvent(object cljEvent)
        {
            // Runs synchronously and skips the queue; the timer, UI-time and render events use
            // this path directly.
            FDispatch.invoke(_system, cljEvent);
        }

        private static readonly IFn FDeref = Clj.Var("clojure.core", "deref");
        private static readonly IFn FDispatch = Clj.Var("nornerio.loop-frame", "dispatch!");
        private static readonly IFn FRegister = Clj.Var("nornerio.loop-frame", "reg-event-fn!");

        /// <summary>
        /// 自定义实现，尽可能减少clojure的依赖
        /// </summary>
        /// <returns>IDisposable -> (fn [] (unsubscribe))</returns>
        public IDisposable ListenEvent(object eventId, Action<object, object> eventHandler)
        {
            // reg-event-fn! returns an unsubscribe function, and disposing the result calls it.
            // This overload discards the handler's return and always gives nil back.
            var dispose = FRegister.invoke(
                _system, eventId, Clj.Fn((FFunc<object,object,object>) ((context, eventMap)
                => { eventHandler(context, eventMap); return null; })));

            return Disposable.Create(() => dispose.CastFn().invoke());
        }

        /// <summary>
        /// 自定义实现，尽可能减少clojure的依赖
        /// </summary>
        /// <param name="eventHandler">返回非空值：runloop框架不再继续执行后续操作</param>
        /// <returns>IDisposable -> (fn [] (unsubscribe))</returns>
        public IDisposable ListenEvent(object eventId, Func<object, object, object> eventHandler)
        {
            // Unlike the Action overload, the handler's return value goes back to the framework
            // unchanged.
            var dispose = FRegister.invoke(
                _system, eventId, Clj.Fn((FFunc<object,object,object>) ((context, eventMap)
                    => eventHandler(context, eventMap))));

            return Disposable.Create(() => dispose.CastFn().invoke());
        }

        public object Context => FDeref?.invoke(_system);

        internal async Task InitUI(APrefabView rootCanvas, TMP_FontAsset font, PropAndRewardObjectConfig propCfg)
        {
            // The built UI is stored in _ui before rendering, so editor reloads can mark it dirty.
            var ui = _ui = await UIContext.BuildReactUI(rootCanvas, font, propCfg);

            await new WaitForSeconds(0);
            ui.Render(Clj.Vector(Clj.Var(NsIntegrated, "ui-root")));
            // Loops for as long as this task runs: every 0.1 s it sends a UI-time event and then
            // refreshes. Exceptions from Refresh are logged so that one bad frame does not end the
            // loop.
            while (true)
            {
                RunCljEvent(UIContext.BuildUITimeEvent());
                try
                {
                    ui.Refresh();
                }
                catch (Exception e)
                {
                    DebugWrapper.LogException(e);
                }
                await new WaitForSeconds(0.1f);
            }
        }

        /// <summary>
        /// On every LateUpdate the :render-entity entry of the context is read, and
        /// DistinctUntilChanged sends a render event only when that value changes.
        /// </summary>
        private void StartEntityRender()
        {
            var key = Clj.Keyword("render-entity");
            Observable.EveryLateUpdate()
                .Select(_ => Context.Get(key))
                .DistinctUntilChanged()
                .Subscribe(_ =>
                {
                    RunCljEvent(RenderContext.BuildRenderEvent());
                });
        }
    }
}
