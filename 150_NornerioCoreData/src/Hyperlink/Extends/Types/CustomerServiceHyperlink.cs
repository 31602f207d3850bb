/*
 * Data-free link whose only content is its CustomerService type.
 */
namespace Nornerio.CoreData.Hyperlink.Extends.Types
{
    /// <summary>
    /// 打开客服间
    /// </summary>
	public class CustomerServiceHyperlink : AHyperlink
    {
        public CustomerServiceHyperlink()
        {
            Type = HyperlinkType.CustomerService;
        }
    }
}
