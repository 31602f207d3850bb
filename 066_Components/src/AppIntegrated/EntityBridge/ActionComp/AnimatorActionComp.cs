/*
 * Holds an animator bool true for a fixed duration, then turns it off; a new call cancels the
 * running sequence, and killing it also clears the bool.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;

namespace AppIntegrated.EntityBridge.ActionComp
{
	public class AnimatorActionComp : MonoBehaviour
	{
		[SerializeField] private Animator animator;
		[SerializeField] private float duration = 1f;

		public void SetBoolInDuration(string boolName)
		{
			// Kills any earlier sequence tagged with this component, whose OnKill resets that
			// sequence's bool before the new one starts.
			DOTween.Kill(this);
			DOTween.Sequence().SetId(this)
				   .AppendCallback(() => animator.SetBool(boolName, true))
				   .AppendInterval(duration)
				   .AppendCallback(() => animator.SetBool(boolName, false))
				   .OnKill(() => animator.SetBool(boolName, false));
		}
	}
}
