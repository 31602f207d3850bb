/*
 * Gathers shared types for server event handling: a button id constant, the steps of an event
 * popup, view-root and scheduling interfaces, models for a new prop event and for another user's
 * prop event, and enums for prop effects, SSE connection state, task effects and task event kinds.
 * No type here holds state or logic.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Nornerio.CoreData.Events;
using Nornerio.CoreData.Events.Extends.Legacy;
using Nornerio.CoreData.Prop;
using UnityEngine;
using UnityEngine.Events;

namespace Components.ServerEvent
{
    /// <summary>
    /// Members are const, so assemblies that reference them compile the string in and must be
    /// rebuilt if it changes.
    /// </summary>
    public static class ClientButtonIds
    {
        /// <summary>
        /// 主界面-NORNERIO2D入口
        /// </summary>
        public const string HomeNORNERIO2DEntrance = "home/nornerio2d-entrance";
    }

    /// <summary>
    /// 事件的操作，可以是显示，领取奖励，关闭等等
    /// </summary>
    public enum EventOperation
    {
        /// <summary>
        /// 事件没有操作
        /// </summary>
        None = 0,

        /// <summary>
        /// 显示事件弹窗
        /// </summary>
        Show = 1,

        /// <summary>
        /// 点击关闭按钮关闭事件弹窗
        /// </summary>
        ClickCloseButton,

        /// <summary>
        /// 点击任务内容关闭事件弹窗
        /// </summary>
        ClickContentButton,

        /// <summary>
        /// 关闭事件弹窗
        /// </summary>
        Close,

        /// <summary>
        /// 收到事件
        /// </summary>
        Receive,

        /// <summary>
        /// 事件等待中
        /// </summary>
        Wait,
    }

    public interface IAttachToPlayerView
    {
        void SetPlayerViewRoot(IPlayerViewRoot playerViewRoot);
    }

    public interface IPlayerViewRoot
    {
        Transform getPlayerViewRoot(PlayerInfo.PlayerSeatModel seatModel, int index);
    }

    /// <summary>
    /// Model is an untyped object that consumers must cast; EnqueueType picks the queuing kind, and
    /// OnComplete is a parameterless Action.
    /// </summary>
    public interface IPushData
    {
        object Model { get; }
        EnqueueType EnqueueType { get; }
        Action OnComplete { get; }
    }

    /// <summary>
    /// Paired with IScheduler: SetScheduler hands the task its scheduler, and Run returns the work
    /// as an IEnumerator.
    /// </summary>
    public interface IScheduleable
    {
        void SetScheduler(IScheduler Scheduler);
        IEnumerator Run();
    }

    public interface IScheduler
    {
        void Schedule(IScheduleable task);
        void Clear();
    }

    [Serializable]
    public struct NewPropEventModel
    {
        public Property Property;
        public TaskProgressEvent TaskProgress;
        public bool canUse;
        public Action<bool> onComplete;
        public Components.Prop.PropEffectMode propEffectMode;
        public Action<Property> onUseDirectly;
        public Action<Property> onClickProp;
        public Action onClose;
    }

    [Serializable]
    public struct OtherNewPropEventModel
    {
        public Property Property;
        public string UserName;
        public string Message;
        public View.DirectEventViewModel.ButtonModel[] buttonModels;
        public float Duration;
    }

    /// <summary>
    /// Values are explicit, so the default of this enum is NegativeAriseFromHalo, not Normal.
    /// </summary>
    public enum OtherPropEffectMode
    {
        NegativeAriseFromHalo = 0,
        Normal = 1,
        AriseFromHalo = 2
    }

    public delegate void ShowDetailPanelHandle(string propId, string[] seedIds,
        Vector3 pos, Action onNetRequestComplete, Action onClose);
    
    /// <summary>
    /// Initial, Connecting and Connected take 0, 1 and 2, and Reconnecting is set to 4, so no
    /// member has the value 3.
    /// </summary>
    public enum SseConnectionState
    {
        /// 初始态。刚 new 出来，还没调过 TrySseConnect。
        Initial,
        /// 正在连接中（TrySseConnect 已调用，等待 Connected 或 Error）。
        Connecting,
        /// 已连接，正常接收事件。
        Connected,
        /// 断开了，正在退避等待重连。
        Reconnecting = 4,
    }
    
    /// <summary>
    /// Silence -3, Hide -2 and SimpleEvent -1 sit below DefaultEvent 0, which is also the enum's
    /// default; Middle, Strong and MainlineDefault follow as 1, 2 and 3.
    /// </summary>
    public enum TaskEffectType
    {
        Silence = -3,
        Hide = -2,
        SimpleEvent = -1,
        /// <summary>
        /// 默认类型
        /// </summary>
        DefaultEvent = 0,
        Middle,
        Strong,
        MainlineDefault,
    }

    /// <summary>
    /// 任务相关事件消息的类型
    /// </summary>
    public enum TaskEventType
    {
        Unknown,
        /// <summary>
        /// 任务开始（适用于普通任务，主线任务，通用以及兼容老任务系统消息）
        /// </summary>
        TaskStart,

        /// <summary>
        /// 任务过期提示（当天完成任务，第二天弹提示框：你有昨日未完成的XX任务）。
        /// </summary>
        TaskExpired,
    }
}
