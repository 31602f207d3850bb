/*
 * A data-less action whose constructor only sets Type to PropRecycle, as IHyperlink maps it.
 */
namespace Nornerio.CoreData.Hyperlink.Extends.Types
{
    /// <summary>
    /// 回收道具；只用作道具交互按钮的动作，没有其它数据
    /// </summary>
    public class PropRecycleHyperlink : AHyperlink
    {
        public PropRecycleHyperlink()
        {
            Type = HyperlinkType.PropRecycle;
        }
    }
}
