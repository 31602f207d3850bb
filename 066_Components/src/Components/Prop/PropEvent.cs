/*
 * Describes prop notifications. A PropEvent covers one prop that is about to become usable or
 * about to expire, and a PropEventGroup merges several expiry events into one message. Both expose
 * a remaining time, the target prop ids, a title and content text. Content takes an offset in
 * milliseconds, the delay before the message shows, so the time it quotes is what will remain at
 * that moment.
 */
using Common;
using Nornerio.CoreData.Prop;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Components.Prop
{
    public class PropEvent : IPropEvent
    {

        public PropEventType EventType { get; set; }

        public Property target;

        /// <summary>
        /// 反序列化用
        /// </summary>
        public PropEvent() { }

        /// <summary>
        /// Milliseconds from generation until the prop becomes usable or expires, depending on
        /// EventType.
        /// </summary>
        public long LastTimeMs { get; set; }

        static string[] timeUnits = new string[] { "天", "小时", "分钟", "秒" };
        public static string getLastTimeStr(long lastMs, int digits = 1)
        {
            return TimeUtility.FriendlyShortTimeSpan(TimeSpan.FromMilliseconds(lastMs), digits, timeUnits);
        }

        public IEnumerable<string> GetTargetIds()
        {
            yield return target.propId;
        }

        public string GetEventTitle()
        {
            if (EventType == PropEventType.available)
                return $"{target.name}现在可以使用";
            else
                return $"{target.name}即将过期";
        }

        /// <summary>
        /// The offset is subtracted from LastTimeMs. With LastTimeMs of 50 minutes and an offset of
        /// 20 minutes, the expiry text quotes 30 minutes.
        /// </summary>
        public string GetEventContent(long offset)
        {
            if (EventType == PropEventType.available)
                return $"{target.name}正在道具包中等待您的使用！";
            else
                return $"{target.name}还有{getLastTimeStr(LastTimeMs - offset)}过期，赶紧去{GameConfig.Instance().App.GameName}道具包中使用吧！";
        }

    }

    public class PropEventGroup : IPropEvent
    {

        public IEnumerable<PropEvent> targets;

        public long lastTimeMsMin;
        public long lastTimeMsMax;

        public PropEventType EventType { get; set; }

        /// <summary>
        /// A group reports its latest member's time, while its title comes from the
        /// earliest-expiring member.
        /// </summary>
        public long LastTimeMs => lastTimeMsMax;

        /// <summary>
        /// Enumerates events several times, so the sequence must give the same items each time. An
        /// empty sequence makes Max throw. The first member's type is taken as the whole group's
        /// type.
        /// </summary>
        public PropEventGroup(IEnumerable<PropEvent> events)
        {
            targets = events;
            lastTimeMsMax = targets.Max(t => t.LastTimeMs);
            lastTimeMsMin = targets.Min(t => t.LastTimeMs);
            EventType = events.First().EventType;
        }

        public string GetEventContent(long offset)
        {
            string gameName = GameConfig.Instance().App.GameName;
            string t1 = EventType == PropEventType.available ? "正在道具包中等待您的使用！" : $"，赶紧去{gameName}道具包中使用吧！";
            return $"{combineProps(offset)}{t1}";
        }

        public string GetEventTitle()
        {
            return targets.First(t => t.LastTimeMs == lastTimeMsMin).GetEventTitle();
        }

        public IEnumerable<string> GetTargetIds()
        {
            return targets.Select(t => t.target.propId);
        }

        string combineProps(long offset)
        {
            // Each member lists its own remaining time at the offset, and members are joined with
            // commas. Available groups list names only.
            var stats = targets.Select(t => $"{t.target.name}{(EventType == PropEventType.available ? string.Empty : $"还有{PropEvent.getLastTimeStr(t.LastTimeMs - offset)}过期")}");
            return string.Join(", ", stats.ToArray());
        }

    }

}
