/*
 * Toggles two groups of objects in opposite directions, so one group shows exactly while the other
 * hides during balance.
 */
using UnityEngine;

namespace Components.ServerEvent {
	public class BalancePlayerViewSwitcher : MonoBehaviour {
		[SerializeField]
		private GameObject[] viewsHideInBalance;

		[SerializeField]
		private GameObject[] viewsShowInBalance;


		public void OnBalanceEvent(bool isEnterBalance) {
			viewsHideInBalance.ForEach(v => v.SetActive(!isEnterBalance));
			viewsShowInBalance.ForEach(v => v.SetActive(isEnterBalance));
		}
	}
}
