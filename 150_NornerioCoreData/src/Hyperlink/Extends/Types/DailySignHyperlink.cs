/*
 * Data-free link whose only content is its DailySign type.
 */
namespace Nornerio.CoreData.Hyperlink.Extends.Types
{
    /// <summary>
    /// 前往每日签到
    /// </summary>
    public class DailySignHyperlink : AHyperlink
    {
        public DailySignHyperlink()
        {
            Type = HyperlinkType.DailySign;
        }
    }
}
