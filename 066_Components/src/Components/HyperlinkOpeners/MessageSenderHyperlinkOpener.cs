/*
 * Opens the generic chat entry view of the friends panel. No field of the link is read, and the
 * link is returned unchanged.
 */
using System;
using System.Threading.Tasks;
using Components.GlobalScene;
using Nornerio.CoreData.Hyperlink;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using UnityEngine;

namespace Components.HyperlinkOpeners {
	public class MessageSenderHyperlinkOpener : AHyperlinkOpener<MessageSenderHyperlink> {
		private FriendsViewCtrler _friendsViewCtrler;
		
		public MessageSenderHyperlinkOpener(FriendsViewCtrler friendsViewCtrler) {
			_friendsViewCtrler = friendsViewCtrler;
		}
		
		public override async Task<MessageSenderHyperlink> OpenAsync(MessageSenderHyperlink hyperlink) {
			_friendsViewCtrler.ShowChatEntryView(false, FriendChatEntryView.Location.Generic);
			await Task.CompletedTask;
			return hyperlink;
		}
	}
}
