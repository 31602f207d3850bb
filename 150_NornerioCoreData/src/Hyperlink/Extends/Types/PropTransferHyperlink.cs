/*
 * A data-less action whose constructor only sets Type to PropTransfer, as IHyperlink maps it.
 */
namespace Nornerio.CoreData.Hyperlink.Extends.Types
{
    /// <summary>
    /// 交易道具；只用作道具交互按钮的动作，没有其它数据
    /// </summary>
    public class PropTransferHyperlink : AHyperlink
    {
        public PropTransferHyperlink()
        {
            Type = HyperlinkType.PropTransfer;
        }
    }
}
