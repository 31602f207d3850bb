/*
 * Data-free link that passes its ExitApp type straight to the base constructor.
 */
namespace Nornerio.CoreData.Hyperlink.Extends.Types
{
    /// <summary>
    /// 退出应用超链接
    /// </summary>
	public class ExitAppHyperlink : AHyperlink
    {
        public ExitAppHyperlink() : base(HyperlinkType.ExitApp)
        {
        }
    }
}
