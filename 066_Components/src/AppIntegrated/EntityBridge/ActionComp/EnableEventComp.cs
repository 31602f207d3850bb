/*
 * Forwards this object's Unity enable and disable callbacks to two inspector-configured
 * UnityEvents.
 */
using UnityEngine;
using UnityEngine.Events;

namespace AppIntegrated.EntityBridge.ActionComp
{
	public class EnableEventComp : MonoBehaviour
	{
		[SerializeField] UnityEvent onEnable;
		[SerializeField] UnityEvent onDisable;

		private void OnEnable()
		{
			onEnable.Invoke();
		}

		private void OnDisable()
		{
			onDisable.Invoke();
		}
	}
}
