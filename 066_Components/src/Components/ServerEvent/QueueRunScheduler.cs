/*
 * Runs scheduled IScheduleable tasks one after another in a coroutine loop that starts in
 * OnEnable. When enabled, it also attaches itself to the IScheduleable components found on the
 * serialized task objects. onRunning fires when a batch starts and before each task. onIdle fires
 * once after a non-empty batch has drained.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;

namespace Components.ServerEvent
{
	public class QueueRunScheduler : MonoBehaviour, IScheduler
	{
		[SerializeField] private GameObject[] tasks;
		private IScheduleable[] scheduleables;
		private readonly Queue<IScheduleable> m_TaskQueue = new Queue<IScheduleable>();
		private IScheduleable m_Current;
		[SerializeField] public UnityEvent onIdle;
		[SerializeField] public UnityEvent onRunning;

		private void OnEnable()
		{
			InitScheduleables();
			StartCoroutine(WorkingLoop());
		}

		private void InitScheduleables()
		{
			if (tasks == null) return;
			tasks.Where(t => t != null)
			     .Select(t => t.GetComponent<IScheduleable>())
			     .Where(s => s != null)
			     .ForEach(s => s.SetScheduler(this));
		}

		private void PushStatusEvent(bool isRunning)
		{
			var evt = isRunning ? onRunning : onIdle;
			evt?.Invoke();
		}

		private IEnumerator WorkingLoop()
		{
			for (;;)
			{
				// Remembers whether this pass had work, so onIdle fires only after a batch and not
				// on every empty frame.
				bool needPushEvent = m_TaskQueue.Count > 0;
				if (needPushEvent)
				{
					PushStatusEvent(true);
				}

				while (m_TaskQueue.Count > 0)
				{
					m_Current = m_TaskQueue.Dequeue();
					
					// Consecutive duplicates are dropped because a task's Run drains everything it
					// had pending. Example: A, A, B runs A once, then B.
					while (m_TaskQueue.Count > 0 && m_TaskQueue.Peek() == m_Current)
						m_TaskQueue.Dequeue();

					PushStatusEvent(true);
					yield return m_Current.Run();
				}

				if (needPushEvent)
				{
					PushStatusEvent(false);
				}

				m_Current = null;
				yield return null;
			}
		}

		public void Schedule(IScheduleable task)
		{
			m_TaskQueue.Enqueue(task);
		}

		/// <summary>
		/// Empties the queue. If a task is running, all coroutines are stopped and the loop is
		/// restarted, so the current Run is abandoned without onIdle being raised.
		/// </summary>
		public void Clear()
		{
			m_TaskQueue.Clear();
			if (m_Current != null)
			{
				StopAllCoroutines();
				StartCoroutine(WorkingLoop());
			}
		}
	}
}
