/*
 * A data-less action whose constructor only sets Type to PropUse, as IHyperlink maps it.
 */
namespace Nornerio.CoreData.Hyperlink.Extends.Types
{
    /// <summary>
    /// 使用道具；只用作道具交互按钮的动作，没有其它数据
    /// </summary>
    public class PropUseHyperlink : AHyperlink
    {
        public PropUseHyperlink()
        {
            Type = HyperlinkType.PropUse;
        }
    }
}
