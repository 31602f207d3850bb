/*
 * A data-less action whose constructor only sets Type to PropCancelTransfer, the value IHyperlink
 * maps here.
 */
namespace Nornerio.CoreData.Hyperlink.Extends.Types
{
    /// <summary>
    /// 取消赠礼；只用作道具交互按钮的动作，没有其它数据
    /// </summary>
    public class PropCancelTransferHyperlink : AHyperlink
    {
        public PropCancelTransferHyperlink()
        {
            Type = HyperlinkType.PropCancelTransfer;
        }
    }
}
