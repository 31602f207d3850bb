/*
 * A prop event of a PropEventType, with a title, content built from a long offset, a last time in
 * milliseconds, and target ids.
 */
using Nornerio.Bamboo.Debug;
using System.Collections.Generic;

namespace Components.Prop
{
    /// <summary>
    /// 将要过期的道具
    /// </summary>
    public interface IPropEvent
    {
        PropEventType EventType { get; }

        string GetEventTitle();

        string GetEventContent(long offset);

        //接口需要通用，不需要时间参数
        long LastTimeMs { get; }

        IEnumerable<string> GetTargetIds();
    }
}
