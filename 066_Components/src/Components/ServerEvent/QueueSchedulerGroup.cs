/*
 * Hands out one QueueRunScheduler per key, adding it as a new component on this object the first
 * time a key is requested and returning that same instance for later requests with the key.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Components.ServerEvent
{
	public class QueueSchedulerGroup : MonoBehaviour
	{
		private readonly Dictionary<string, QueueRunScheduler> m_Schedulers =
			new Dictionary<string, QueueRunScheduler>();

		public IScheduler GetScheduler(string key)
		{
			QueueRunScheduler scheduler = null;
			if (!m_Schedulers.TryGetValue(key, out scheduler))
			{
				scheduler = gameObject.AddComponent<QueueRunScheduler>();
				m_Schedulers.Add(key, scheduler);
			}

			return scheduler;
		}
	}
}
