using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Hyperlink.Extends.Types {
    /// <summary>
    /// 明信片内容
    /// </summary>
    public class MessageContentsHyperlink : AHyperlink {
        [CommField("message/sender-user")]
        public string senderUser;

        [CommField("message/content-text")]
        public string textContent;

        public MessageContentsHyperlink() {
            Type = HyperlinkType.MessageContents;
        }
    }
}
