namespace Nornerio.CoreData.Hyperlink.Extends.Types {
    /// <summary>
    /// 明信片发送入口，没有参数
    /// </summary>
    public class MessageSenderHyperlink : AHyperlink {
        public MessageSenderHyperlink() {
            Type = HyperlinkType.MessageSender;
        }
    }
}
