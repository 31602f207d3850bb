/*
 * Flags enum with one bit per mode, so modes combine: MSAA | FXAA is 3.
 */
using System;
using Nornerio.CoreData.Pattern;

namespace Components
{
    /// <summary>
    /// 抗锯齿模式
    /// </summary>
    [Flags]
    public enum AntialiasingMode
    {
        None = 0,
        MSAA = 1 << 0,
        FXAA = 1 << 1,
        SMAA = 1 << 2,
    }
}
