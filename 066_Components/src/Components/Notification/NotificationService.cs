/*
 * Provides one shared INotificationService, created lazily on first use; s_instance is assigned
 * only in that getter, so it is always an EditorNotificationService.
 */
using UnityEngine;
using UnityEngine.Events;

namespace Components.Notification
{
    /// <summary>
    /// 默认Id分配：
    /// Id的类型和服务端对齐。
    /// 先订先得原则占位。
    /// </summary>
    public class DefaultId
    {
        public const int Reserved = 1000;
        public const int PropBegin = 2000;
        public const int PropEnd = 3000;
    }

    public class NotificationService
    {
        static INotificationService s_instance;

        public static INotificationService Instance
        {
            get
            {
                if (s_instance == null)
                {
                    s_instance = new EditorNotificationService();
                }

                return s_instance;
            }
        }

        /// <summary>
        /// That instance's WakeUpNotification returns null, so this always returns false.
        /// </summary>
        public static bool IsWakeUpByNotification()
        {
            return Instance.WakeUpNotification() != null;
        }
    }
}
