/*
 * Keeps one delayed coroutine per notification id on AppController. Add replaces any coroutine
 * already stored under that id, and Remove and Clear stop coroutines. Permission always reads as
 * granted, and no wake-up notification is reported.
 */
using System.Collections.Generic;
using Common;
using UnityEngine;

namespace Components.Notification
{
    class EditorNotificationService : INotificationService
    {
        Dictionary<int, Coroutine> m_Coroutines;

        public EditorNotificationService()
        {
            m_Coroutines = new Dictionary<int, Coroutine>();
        }

        #region INotificationService Implements

        public bool Add(LocalNotification notification)
        {
            var id = notification.Id;
            if (m_Coroutines.ContainsKey(id))
            {
                // Stopping the old entry first keeps the Dictionary.Add below from throwing on a
                // duplicate id.
                Remove(id);
            }

            var co = AppController.Instance.StartCoroutine(global::CoroutineAnimCreator.DelayAction(notification.DelaySec, () =>
            {
            }));
            m_Coroutines.Add(id, co);
            return true;
        }
        /// <summary>
        /// Returns false for an unknown id.
        /// </summary>
        public bool Remove(int id)
        {
            if (m_Coroutines.ContainsKey(id))
            {
                AppController.Instance.StopCoroutine(m_Coroutines[id]);
                m_Coroutines.Remove(id);
                return true;
            }
            
            return false;
        }

        public bool CheckPermission()
        {
            return true;
        }

        public void Clear()
        {
            // Coroutines are stopped only while AppController exists; the map is emptied either
            // way.
            if (AppController.HasInstance)
            {
                foreach (var co in m_Coroutines)
                {

                    AppController.Instance.StopCoroutine(co.Value);
                }
            }

            m_Coroutines.Clear();
        }

        public void EnsurePermission()
        {
            
        }

        public string WakeUpNotification()
        {
            return null;
        }

        #endregion
    }
}
