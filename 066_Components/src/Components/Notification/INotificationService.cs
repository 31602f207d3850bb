using UnityEngine;

namespace Components.Notification
{
    /// <summary>
    /// Check CheckPermission before Add; EnsurePermission asks for the permission when it is
    /// missing. Add and Remove report whether they succeeded. WakeUpNotification gives the
    /// notification that opened the app.
    /// </summary>
    public interface INotificationService
    {
        /// <summary>
        /// 检查是否拥有推送权限
        /// </summary>
        /// <returns></returns>
        bool CheckPermission();

        /// <summary>
        /// 确保可以拥有权限
        /// </summary>
        void EnsurePermission();
        
        /// <summary>
        /// 添加一条本地推送
        /// </summary>
        /// <param name="notification">推送信息</param>
        /// <returns></returns>
        bool Add(LocalNotification notification);
        
        /// <summary>
        /// 移除推送
        /// </summary>
        /// <param name="id">推送唯一key</param>
        /// <returns></returns>
        bool Remove(int id);
        
        /// <summary>
        /// 清除旧推送
        /// </summary>
        void Clear();
        
        /// <summary>
        /// 打开应用程序的通知信息
        /// </summary>
        /// <returns></returns>
        string WakeUpNotification();
    }
    
    /// <summary>
    /// Repeat interval of a local notification; None fires it once.
    /// </summary>
    public enum Repeat
    {
        None,
        Minute,
        Hour,
        Day,
        Week,
        Month
    }
}
