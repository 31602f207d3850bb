/*
 * Shows a remaining-card badge on a seat. An optional reset first clears every seat root. If a
 * seat is given, that seat's old badge is replaced by a new prefab instance that shows the count
 * and sets its Animator's Multiple integer.
 */
using UnityEngine;
using GameBase;
using UnityEngine.UI;
using Nornerio.Bamboo;

namespace PDK
{
	public class ShowCardCountView : Components.ModelingViewInTime<ShowCardCountModel>
	{
		public Transform[] seatViewRoot;
		
		[SerializeField] private GameObject CardNumPrefab;

		protected override void UpdateModel (ShowCardCountModel model,ref float timeTaken) {
			if (model.reset) {
				seatViewRoot.ForEach (r => r.DestroyChildren ());
			}

			// A reset-only model leaves Seat null and stops after clearing.
			if (model.Seat == null) {
				return;
			}

			var root = seatViewRoot[(int)model.Seat];
			root.DestroyChildren ();
			var go = Instantiate (CardNumPrefab);
			go.transform.SetParent (root, false);
			go.transform.localScale = Vector3.one;
			go.transform.localPosition =  Vector3.zero;

			go.SetActive (true);
			
			go.GetComponentInChildren<Text>().text = model.CardCount.ToString();
			go.GetComponent<Animator>().SetInteger("Multiple",model.Multiple);
		}
	}
}
