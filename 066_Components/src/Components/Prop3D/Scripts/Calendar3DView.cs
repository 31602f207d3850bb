/*
 * Shows or hides a clickable 3D calendar prop from the model passed to UpdateModel. While shown,
 * it switches the animator between two triggers. Clicks on its own collider go to the model's
 * callback. While the object is enabled, it stays registered with the world input manager under
 * its layer's name.
 */
using System;
using Components.WorldInput;
using UnityEngine;

namespace Components.Prop3D.Scripts
{
	public class Calendar3DView : ModelingViewInTime<Calendar3DView.Model>,IClickListener
	{
		[SerializeField] private Animator animator;

		private readonly static int NeedSignTrigger = Animator.StringToHash("need-sign");
		private readonly static int IdleTrigger = Animator.StringToHash("idle");

		private Model _model;

		protected override void UpdateModel(Model model, ref float timeTaken)
		{
			_model = model;
			if (!_model.IsShow)
			{
				gameObject.SetActive(false);
				return;
			}
			gameObject.SetActive(true);
			animator.SetTrigger(_model.NeedSignFlag ? NeedSignTrigger : IdleTrigger);
		}

		public bool OnClick(bool hitted, RaycastHit hit, bool isOverUI)
		{
			if (isOverUI||!hitted) return false;
			var comp = hit.collider.GetComponent<Calendar3DView>();
			// Other objects on the same layer can be hit. Only a hit whose collider carries this
			// very component fires ClickEvent and reports the click as handled.
			if (this != comp) return false;
			_model.ClickEvent?.Invoke();
			return true;
		}
		
		void OnEnable()
		{
			App.WorldInputManager.RegisterLayer(LayerMask.LayerToName(gameObject.layer), this);
		}

		void OnDisable()
		{
			App.WorldInputManager.UnregisterLayer(LayerMask.LayerToName(gameObject.layer), this);
		}


		public class Model
		{
			public Action ClickEvent;
			public bool IsShow;
			public bool NeedSignFlag;
		}
	}
}
