/*
 * A data-less action whose constructor only sets Type to ReceiveRedPacket, the value IHyperlink
 * maps here.
 */
namespace Nornerio.CoreData.Hyperlink.Extends.Types
{
    /// <summary>
    /// 收红包；只用作道具交互按钮的动作，没有其它数据
    /// </summary>
    public class ReceiveRedPacketHyperlink : AHyperlink
    {
        public ReceiveRedPacketHyperlink()
        {
            Type = HyperlinkType.ReceiveRedPacket;
        }
    }
}
