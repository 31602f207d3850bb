/*
 * A data-less action whose constructor only sets Type to PropAcceptTransfer, the value IHyperlink
 * maps here.
 */
namespace Nornerio.CoreData.Hyperlink.Extends.Types
{
    /// <summary>
    /// 接受赠礼；只用作道具交互按钮的动作，没有其它数据
    /// </summary>
    public class PropAcceptTransferHyperlink : AHyperlink
    {
        public PropAcceptTransferHyperlink()
        {
            Type = HyperlinkType.PropAcceptTransfer;
        }
    }
}
