/*
 * Frees unused Unity assets and runs a light garbage collection, limited by a cooldown sized to
 * device RAM. Requests come from a periodic timer, from RequireFreeMemory, and, through the
 * extension, from scene-change and game start/end topics. All of them pass through one subject
 * into FreeUnityMemory. Init must run before RequireFreeMemory, because Init creates the subject.
 */
using System;
using Nornerio.Bamboo.PubSub;
using Components.Topic;
using UniRx;
using UnityEngine;
using UnityEngine.SceneManagement;
using Components.SystemWrapper;

namespace Components.MemoryTool
{
    public class MemoryManager
    {
        ISubject<bool> freeMemorySubject;
        private float sleepInterval = 5.0f;
        private float autoTriggerInterval = 10.0f;
        private float nextFreeTime = 0f;
        
        /// <summary>
        /// force bypasses the cooldown; before Init the subject is still null, so this call throws.
        /// </summary>
        public void RequireFreeMemory(bool force = false)
        {
            freeMemorySubject.OnNext(force);
        }
        public void Init()
        {
            freeMemorySubject = new Subject<bool>();
            freeMemorySubject.Subscribe(FreeUnityMemory);
            // Example: 2000 MB gives a 30 s cooldown and a 60 s timer; under 1100 MB gives 5 s and
            // 10 s; 2200 MB and up gives 60 s and 120 s.
            sleepInterval = MakeSleepIntervalByMemorySize(DeviceInfo.GetSystemMemoryMb());
            autoTriggerInterval = sleepInterval * 2;
            Observable.Interval(TimeSpan.FromSeconds(autoTriggerInterval))
                .Subscribe(_ => RequireFreeMemory());
        }

        float MakeSleepIntervalByMemorySize(float memoryMb)
        {
            if (memoryMb < 1100) return 5f;
            if (memoryMb < 2200) return 30f;
            return 60f;
        }
        void FreeUnityMemory(bool force)
        {
            var curTime = Time.time;
            // Uses game time, and any unforced request inside the cooldown is dropped: after a
            // free at t=10 with a 30 s cooldown, requests are dropped until t=40.
            if (curTime < nextFreeTime && !force)
            {
                return;
            }
            nextFreeTime = curTime + sleepInterval;
            Resources.UnloadUnusedAssets();
            // Collects generation 0 only, non-blocking and without compaction.
            GC.Collect(0, GCCollectionMode.Optimized, false, false);
        }
    }

    public static class MemoryManagerExtension
    {
        public static void RegisterEvents(this MemoryManager memoryManager, PubSub topicSource)
        {
            memoryManager.Init(); // 初始化，注册订阅
            topicSource.Subscribe(new TopicSubscriber(onTrigger: () => memoryManager.RequireFreeMemory()));// 挂接到消息少的地方去
        }
        private class TopicSubscriber: ISubscriber
        {
            private Action action;
            public TopicSubscriber(Action onTrigger)
            {
                action = onTrigger;
            }
            public System.Threading.Tasks.Task HandleTopic(object topic)
            {
                action();
                return System.Threading.Tasks.Task.CompletedTask;
            }
            public System.Collections.Generic.IEnumerable<Type> GetSupportTopics()
            {
                return new[]
                {
                    typeof(SceneChangeTopic),
                    typeof(StartLocalGameTopic),
                    typeof(EndLocalGameTopic),
                    typeof(StartServerGameTopic),
                    typeof(EndServerGameTopic)
                };
            }
        }
    }
}
