/*
 * Holds a single red-packet URL string, with no CommField mapping, unlike the other prop data
 * classes.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Prop
{
    /// <summary>
    /// 推广联盟提交接口返回的第三方数据
    /// </summary>
    [Serializable]
    public class PropertyThirdData
    {
        public string RedPacketUrl;
    }
}
