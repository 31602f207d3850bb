/*
 * Message box variant that also writes the title text.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Components
{
	public class MessageBoxWithTitle : MessageBox {
		public Text	TextTitle;

		protected override void SetContent (string text, string title = "")
		{
			base.SetContent (text, title);

			TextTitle.text = title;
		}
	}
}
