using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Hyperlink.Extends.Types
{
    /// <summary>
    /// 交互响应类型
    /// </summary>
    public enum RespondType
    {
        /// <summary>
        /// Zero takes unrecognised keys, so a missing or unknown reply reads as neither accept nor
        /// refuse. These keys are the values carried under InteractiveEventNameSpace.RespondType.
        /// </summary>
        [UnknownField]
        UnKnown = 0,

        /// <summary>
        /// 接受
        /// </summary>
        [CommField("respond.type/accept")]
        Accept = 1,

        /// <summary>
        /// 拒绝
        /// </summary>
        [CommField("respond.type/refuse")]
        Refuse = 2,
    }

}
