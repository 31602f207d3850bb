/*
 * Shows one win-style row as the style name and its score, with an in/out animation.
 */
using UnityEngine;
using UnityEngine.UI;

namespace NCMJ.Balance.View
{
	public class WinStyles : MonoBehaviour
	{
		[SerializeField]
		Text info;

		[SerializeField]
		Components.UIAnimation.UIAnimationInOutPlaylist uiAnim;

		public void Set(string type, string count)
		{
			// The type and count are joined with one space in a single text field.
			info.text = type + " " + count;
		}

		public DG.Tweening.Tween Show()
		{
			return uiAnim.PlayIn().tween;
		}

		public void Reset()
		{
			uiAnim.PlayOut();
		}
	}
}
