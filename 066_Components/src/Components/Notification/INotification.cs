using System;
using UnityEngine;

namespace Components.Notification
{
    /// <summary>
    /// Id is unique per notification and is the key that INotificationService.Remove takes. Type,
    /// Title and Content describe what is shown.
    /// </summary>
    public interface INotification
    {
        /// <summary>
        /// 通知唯一id
        /// </summary>
        int Id { get; }
        
        /// <summary>
        /// 通知类型
        /// </summary>
        string Type { get; }
        
        /// <summary>
        /// 标题
        /// </summary>
        string Title { get; }
        
        /// <summary>
        /// 内容
        /// </summary>
        string Content { get; }
    }
}
