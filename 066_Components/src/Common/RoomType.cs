/*
 * Room kinds numbered by position from NORMAL = 0; BATTLE and MJSCHOOL stay declared, so
 * SPEED_MODE keeps 2 and RECORD keeps 4.
 */
using System;

namespace Common
{
    /// <summary>
    /// 裸码房:NORMAL(默认值);以前的百人场:BATTLE;加速房:SPEED_MODE;竞技场:MJSCHOOL;练习房:RECORD
    /// </summary>
    public enum RoomType
    {
        NORMAL,
        [Obsolete("已废弃。没删除仅为了避免旧资源反序列化时异常，不应再使用。")]
        BATTLE,
        SPEED_MODE,
        [Obsolete]
        MJSCHOOL,
        RECORD,
    }
}
