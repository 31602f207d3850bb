/*
 * Shows or hides one world entrance button, chosen by entityName, and moves the camera to or from
 * this entity's virtual camera. UpdateView ignores models for other entities, so a Model only
 * changes the view whose entityName matches. Each update rebinds the button to that model's
 * OnEnter and OnExit. It then requires or disposes the camera according to ActiveCamera.
 */
using Cheers;
using Components.UI;
using Cysharp.Threading.Tasks;
using System;
using System.Threading.Tasks;
using UnityEngine;

namespace Components.Audio.Gramophones.Scripts
{
    using Cam;
	using Components.UI;
	using DG.Tweening;
	using Extend;
	using Nornerio.CoreData.Pattern.Extends;
	using Nornerio.CoreData.User;
	using Nornerio.CoreData.StoredItem;
	using LitJson;
	using Newtonsoft.Json;
	using Zalnotia;
	using UnityEngine;
	using UnityEngine.UI;

    public class EntityEnterView : ModelingView<EntityEnterView.Model>
    {
        public enum EntityName {
            None = 0, 
            MusicBox = 1, 
            FriendDoor = 2 
        }
        public struct Model
        {
            public EntityName EntityName;
            public bool IsShow;
            public bool ActiveCamera;
            public Action OnEnter;
            public Action OnExit;
        }


        [SerializeField]
        private EntityName entityName;

        [SerializeField]
        private Cinemachine.CinemachineVirtualCamera cam;

        [SerializeField]
        private CameraPresetType camType;

		[SerializeField]
		FlagView enterBtn;

		[SerializeField]
		AudioClip clickAudio;


		/// <summary>
		/// Builds a new CameraWithId on every read, pairing the serialized preset type with the
		/// virtual camera.
		/// </summary>
		private CameraWithId Cid => new CameraWithId(new CameraPreset(camType), cam);

        public CameraWithId CameraWithId => Cid;

		Model _model;

		[SerializeField]
		bool testIsShow;

		public override Task UpdateView(Model model)
        {
            if (model.EntityName != entityName)
                return Task.CompletedTask;
            
            this.gameObject.SetActive(model.IsShow);
			enterBtn.SetSingleListener(() =>
			{
				App.audioPlayer.PlayOneShot(clickAudio, Audio.AudioSourceType.Sound);
				// The current camera preset decides enter or leave. If it differs from camType,
				// the click requires this camera and calls OnEnter only when Require returns true.
				// Otherwise it disposes the camera and calls OnExit only on success.
				if (!(CameraManager.CurrentInstance.CurrentCameraPreset.type == camType))
				{
					if (CameraManager.CurrentInstance.Require(Cid))
                    model.OnEnter?.Invoke();
				}
				else
				{
					if (CameraManager.CurrentInstance.Dispose(Cid))
						model.OnExit?.Invoke();
				}
			});
            if (model.ActiveCamera)
				CameraManager.CurrentInstance.Require(Cid);
            else
				CameraManager.CurrentInstance.Dispose(Cid);
			return Task.CompletedTask;
        }

		[ClickMe]
		void Test()
		{
			// ActiveCamera stays false here, so this test call also disposes the camera.
			UpdateView(new Model { EntityName = this.entityName, IsShow = testIsShow });
		}

    }
}
