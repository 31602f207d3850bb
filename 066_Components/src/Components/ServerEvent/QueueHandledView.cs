/*
 * Queues model updates and shows them one at a time, each through the subclass's DoUpdateModel
 * coroutine. UpdateModel always enqueues first. With a scheduler assigned, it asks the scheduler
 * to call Run later. Run moves the pending items into a new queue and drains that. Without a
 * scheduler, the view activates itself and starts its own loop over the shared queue, unless a
 * loop is already running. After a loop has drained its queue, HandleFinish is called. PlayAndWait
 * is a helper coroutine that subclasses can yield on to play an open-then-close animation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Components.Audio;
using Components.ServerEvent.View;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;

namespace Components.ServerEvent
{
    public abstract class QueueHandledView<T> : ModelingViewObservable<T>, IScheduleable
    {
        private static readonly int Close = Animator.StringToHash("close");
        /// <summary>
        /// Pending updates. UpdateModel fills this queue, and it is drained either by the local
        /// loop or by Run.
        /// </summary>
        private Queue<ViewModel<T>> m_WaitingQueue = new Queue<ViewModel<T>>();

        /// <summary>
        /// Handle of the self-started loop; null means no local loop is running. A loop that is
        /// still running reads this same queue, so it also picks up items added later.
        /// </summary>
        private Coroutine m_MsgHandler;

        protected abstract IEnumerator DoUpdateModel(T model, Action onComplete);

        public override void UpdateModel(T model, Action onComplete)
        {
            m_WaitingQueue.Enqueue(new ViewModel<T>
            {
                modelData = model,
                onComplete = onComplete
            });

            // With a scheduler, nothing runs here. The scheduler calls Run later, so updates from
            // different views sharing one scheduler play one after another.
            if (Scheduler != null)
            {
                Scheduler.Schedule(this);
                return;
            }

            // Unity stops coroutines when the GameObject is deactivated, and OnDisable clears the
            // handle, so an inactive object or a null handle means the loop must be restarted.
            if (!gameObject.activeSelf || m_MsgHandler == null)
            {
                gameObject.SetActive(true);
                m_MsgHandler = StartCoroutine(HandleMessageLoop(m_WaitingQueue));
            }
        }

        protected virtual void OnDisable()
        {
            m_MsgHandler = null;
        }

        protected abstract void HandleFinish();

        private IEnumerator HandleMessageLoop(Queue<ViewModel<T>> messages)
        {
            while (messages.Count > 0)
            {
                var vm = messages.Dequeue();
                // Yielding the nested IEnumerator makes Unity wait until that update has finished
                // before the next item is dequeued.
                yield return DoUpdateModel(vm.modelData, vm.onComplete);
            }

            HandleFinish();
            m_MsgHandler = null;
        }

        /// <summary>
        /// Plays startState and waits until the Animator reports it. It then holds for minDuration
        /// minus that state's length, never less than zero, and fires the "close" trigger. Finally
        /// it waits until endState is entered and for endState's full length. Example: minDuration
        /// 2 with a 0.5 s start clip holds 1.5 s; a 3 s clip holds 0 s.
        /// </summary>
        public static IEnumerator PlayAndWait(Animator animator, int startState, int endState, AudioClip audioClip = null,
            float minDuration = 0)
        {
            animator.Play(startState, 0);
            if (audioClip != null) App.audioPlayer.PlayOneShot(audioClip, AudioSourceType.Sound);
            while (animator.GetCurrentAnimatorStateInfo(0).shortNameHash != startState) yield return null;
            // The Animator switches state on a later frame, so the loop above yields until
            // startState is current before its length is read.
            var info = animator.GetCurrentAnimatorStateInfo(0);
            var remain = minDuration - info.length;
            yield return new WaitForSeconds(remain < 0 ? 0 : remain);
            animator.SetTrigger(Close);
            while (animator.GetCurrentAnimatorStateInfo(0).shortNameHash != endState) yield return null;

            info = animator.GetCurrentAnimatorStateInfo(0);
            yield return new WaitForSeconds(info.length);
        }

        /// <summary>
        /// Called by the scheduler. The pending items are copied and the shared queue cleared, so
        /// updates that arrive during this run go into a fresh queue and are scheduled again.
        /// </summary>
        public IEnumerator Run() //IScheduleable
        {
            if (m_WaitingQueue.Count > 0)
            {
                var oldQueue = new Queue<ViewModel<T>>(m_WaitingQueue);
                m_WaitingQueue.Clear();
                if (!gameObject.activeSelf)
                {
                    gameObject.SetActive(true);
                }
                yield return HandleMessageLoop(oldQueue);
            }
        }

        public IScheduler Scheduler { get;set; }//IScheduleable

        /// <summary>
        /// QueueRunScheduler calls this for each scheduleable found on its serialized task objects.
        /// </summary>
        public void SetScheduler(IScheduler scheduler)
        {
            Scheduler = scheduler;
        }
    }
}
