using System;

namespace Nornerio.CoreData.Pattern
{
    /// <summary>
    /// 资源组合类型
    /// </summary>
    [Flags]
    public enum PullGroup
    {
        /// <summary>
        /// 无
        /// </summary>
        None = 0,
        
        /// <summary>
        /// 公共资源
        /// </summary>
        Basic = 1,
        
        /// <summary>
        /// 公有
        /// </summary>
        Public = 2,
        
        /// <summary>
        /// 私有
        /// </summary>
        Private = 4,
        
        
        /// <summary>
        /// All is the union of the three bits, 1|2|4 = 7. None is zero, so a test like (g &amp;
        /// All) != 0 is false for None.
        /// </summary>
        All = Public | Private | Basic,
        Room = 8,
        Max = Public | Basic
    } 
}
