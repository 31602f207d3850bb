// Stand-in for UniRx's Unity side: MainThreadDispatcher (the hidden frame-loop updater), frame observables, AddTo for components, triggers and uGUI events.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

namespace UniRx
{
    public sealed class MainThreadDispatcher : MonoBehaviour
    {
        static MainThreadDispatcher instance;
        static readonly Queue<(Action<object> action, object state)> queue = new Queue<(Action<object>, object)>();

        [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.BeforeSceneLoad)]
        internal static void Ensure()
        {
            if (instance != null) return;
            var go = new GameObject("MainThreadDispatcher");
            DontDestroyOnLoad(go);
            instance = go.AddComponent<MainThreadDispatcher>();
        }

        // Runs the action on the next frame of the main loop.
        public static void Post(Action<object> action, object state)
        {
            lock (queue) queue.Enqueue((action, state));
            Ensure();
        }

        public static void Send(Action<object> action, object state)
        {
            if (Thread.CurrentThread.ManagedThreadId == mainThreadId) action(state); else Post(action, state);
        }

        static int mainThreadId = -1;

        void Update()
        {
            mainThreadId = Thread.CurrentThread.ManagedThreadId;
            while (true)
            {
                (Action<object> action, object state) item;
                lock (queue) { if (queue.Count == 0) break; item = queue.Dequeue(); }
                try { item.action(item.state); }
                catch (Exception e) { Debug.LogException(e); }
            }
            FrameLoop.RunUpdate();
        }

        void LateUpdate() => FrameLoop.RunLateUpdate();
    }

    public static partial class Observable
    {
        static IObservable<long> Frames(bool late) => Create<long>(o =>
        {
            MainThreadDispatcher.Ensure();
            long count = 0;
            Action tick = () => o.OnNext(count++);
            if (late) FrameLoop.LateUpdate += tick; else FrameLoop.Update += tick;
            return Disposable.Create(() => { if (late) FrameLoop.LateUpdate -= tick; else FrameLoop.Update -= tick; });
        });

        public static IObservable<long> EveryUpdate() => Frames(false);
        public static IObservable<long> EveryLateUpdate() => Frames(true);

        public static IObservable<long> TimerFrame(int dueTimeFrameCount) => Frames(false).Skip(Math.Max(0, dueTimeFrameCount - 1)).Take(1).Select(_ => 0L);

        public static IObservable<T> DelayFrame<T>(this IObservable<T> source, int frameCount) => Create<T>(o =>
        {
            var group = new CompositeDisposable();
            group.Add(source.Subscribe(
                x => group.Add(TimerFrame(frameCount).Subscribe(_ => o.OnNext(x))),
                o.OnError,
                () => group.Add(TimerFrame(frameCount).Subscribe(_ => o.OnCompleted()))));
            return group;
        });

        public static IObservable<T> TakeUntilDestroy<T>(this IObservable<T> source, Component target) =>
            source.TakeUntil(Triggers.ObservableTriggerExtensions.OnDestroyAsObservable(target));
    }

    public static partial class DisposableExtensions
    {
        // Disposed when the game object is destroyed.
        public static T AddTo<T>(this T disposable, GameObject gameObject) where T : IDisposable
        {
            if (gameObject == null) { disposable.Dispose(); return disposable; }
            var trigger = gameObject.GetComponent<Triggers.ObservableDestroyTrigger>() ?? gameObject.AddComponent<Triggers.ObservableDestroyTrigger>();
            trigger.AddDisposableOnDestroy(disposable);
            return disposable;
        }

        public static T AddTo<T>(this T disposable, Component gameObjectComponent) where T : IDisposable
        {
            if (gameObjectComponent == null) { disposable.Dispose(); return disposable; }
            return AddTo(disposable, gameObjectComponent.gameObject);
        }
    }

    public static class UnityEventExtensions
    {
        // Each Invoke of the event is sent on; unsubscribing removes the listener.
        public static IObservable<T> AsObservable<T>(this UnityEngine.Events.UnityEvent<T> unityEvent) =>
            Observable.Create<T>(o =>
            {
                UnityEngine.Events.UnityAction<T> a = o.OnNext;
                unityEvent.AddListener(a);
                return Disposable.Create(() => unityEvent.RemoveListener(a));
            });
    }

    public static class UnityUIComponentExtensions
    {
        // Sends the current value first, then each change.
        public static IObservable<bool> OnValueChangedAsObservable(this Toggle toggle) =>
            Observable.Create<bool>(o =>
            {
                o.OnNext(toggle.isOn);
                UnityEngine.Events.UnityAction<bool> a = o.OnNext;
                toggle.onValueChanged.AddListener(a);
                return Disposable.Create(() => toggle.onValueChanged.RemoveListener(a));
            });
    }
}

namespace UniRx.Triggers
{
    // Streams of the animator state callbacks of the state machine behaviour it is placed on.
    public class ObservableStateMachineTrigger : StateMachineBehaviour
    {
        public class OnStateInfo
        {
            public Animator Animator { get; }
            public AnimatorStateInfo StateInfo { get; }
            public int LayerIndex { get; }

            public OnStateInfo(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
            {
                Animator = animator;
                StateInfo = stateInfo;
                LayerIndex = layerIndex;
            }
        }

        Subject<OnStateInfo> onStateEnter, onStateUpdate, onStateExit;

        public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) => onStateEnter?.OnNext(new OnStateInfo(animator, stateInfo, layerIndex));
        public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) => onStateUpdate?.OnNext(new OnStateInfo(animator, stateInfo, layerIndex));
        /// <summary>
        /// The onStateExit subject is never created in this stub because it has no
        /// OnStateExitAsObservable accessor, so OnStateExit always sends nothing. UniRx's trigger
        /// offers that stream.
        /// </summary>
        public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) => onStateExit?.OnNext(new OnStateInfo(animator, stateInfo, layerIndex));

        public IObservable<OnStateInfo> OnStateEnterAsObservable() => onStateEnter ??= new Subject<OnStateInfo>();
        public IObservable<OnStateInfo> OnStateUpdateAsObservable() => onStateUpdate ??= new Subject<OnStateInfo>();
    }

    [DisallowMultipleComponent]
    public class ObservableDestroyTrigger : MonoBehaviour
    {
        bool calledDestroy;
        Subject<Unit> onDestroy;
        CompositeDisposable disposablesOnDestroy;

        void OnDestroy()
        {
            if (calledDestroy) return;
            calledDestroy = true;
            disposablesOnDestroy?.Dispose();
            onDestroy?.OnNext(Unit.Default);
            onDestroy?.OnCompleted();
        }

        public IObservable<Unit> OnDestroyAsObservable()
        {
            if (this == null || calledDestroy) return Observable.Return(Unit.Default);
            return onDestroy ??= new Subject<Unit>();
        }

        public void AddDisposableOnDestroy(IDisposable disposable)
        {
            if (calledDestroy) { disposable.Dispose(); return; }
            (disposablesOnDestroy ??= new CompositeDisposable()).Add(disposable);
        }
    }

    public static class ObservableTriggerExtensions
    {
        public static IObservable<Unit> OnDestroyAsObservable(this Component component)
        {
            if (component == null || component.gameObject == null) return Observable.Return(Unit.Default);
            return OnDestroyAsObservable(component.gameObject);
        }

        public static IObservable<Unit> OnDestroyAsObservable(this GameObject gameObject)
        {
            if (gameObject == null) return Observable.Return(Unit.Default);
            var trigger = gameObject.GetComponent<ObservableDestroyTrigger>() ?? gameObject.AddComponent<ObservableDestroyTrigger>();
            return trigger.OnDestroyAsObservable();
        }
    }
}
