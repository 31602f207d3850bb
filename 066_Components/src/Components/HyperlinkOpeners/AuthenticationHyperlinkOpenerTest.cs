/*
 * Test component whose TestAuth builds an AuthenticationHyperlink from the serialized message,
 * button text, cancel flag and cancel message, then opens it through App.openerHub. After
 * successful verification it opens a seed hyperlink with ActionWhenOpen.Close.
 */
using Cheers;
using Nornerio.CoreData.Hyperlink;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using UnityEngine;

namespace Components.HyperlinkOpeners
{
	public class AuthenticationHyperlinkOpenerTest : MonoBehaviour
	{
		[SerializeField]
		private string message = "别问为什么，验证手机就完了！";
		
		[SerializeField]
		private string btnMessage = "验证";

		[SerializeField]
		private bool canCancel = false;

		[SerializeField]
		private string cancelClick = "想走就走?";

		[ClickMe]
		private void TestAuth()
		{
			var hyperlinkOpenerHub = App.openerHub;
			AuthenticationHyperlink authenticationHyperlink=new AuthenticationHyperlink();
			authenticationHyperlink.Message = message;
			authenticationHyperlink.ButtonMessage = btnMessage;
			authenticationHyperlink.CompleteOpen = new IHyperlink[]
				{new SeedHyperlink {seedId = "test-match-three-piece-theme-poker", ActionWhenOpen = ActionWhenOpen.Close}};
			authenticationHyperlink.CanCancelAuth = canCancel;
			authenticationHyperlink.MsgWhenClickCancel = cancelClick;
			hyperlinkOpenerHub.OpenAsync(authenticationHyperlink);
		}
	}
}
