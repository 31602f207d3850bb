/*
 * Delivers a message link's sender and text to PropLetterCtrler.ReceiveLetter and returns the same
 * link.
 */
using System.Threading.Tasks;
using Components.GlobalScene;
using Nornerio.CoreData.Hyperlink;
using Nornerio.CoreData.Hyperlink.Extends.Types;

namespace Components.HyperlinkOpeners {
	public class MessageContentsHyperlinkOpener : AHyperlinkOpener<MessageContentsHyperlink> {
		private PropLetterCtrler _letterCtrler;
		
		public MessageContentsHyperlinkOpener(PropLetterCtrler letterCtrler) {
			_letterCtrler = letterCtrler;
		}
		
		public override async Task<MessageContentsHyperlink> OpenAsync(MessageContentsHyperlink hyperlink) {
			_letterCtrler.ReceiveLetter(hyperlink.senderUser, hyperlink.textContent);
			await Task.CompletedTask;
			return hyperlink;
		}
	}
}
