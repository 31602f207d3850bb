/*
 * Shows a friend's room, either as the main scene or inside a windowed camera, with the Model's
 * flags choosing one action for each UpdateView call. The flags are checked in order: clear
 * closes; clearIfInPip closes only when the room is shown in the window; switchCam swaps between
 * two virtual camera presets; switchActiveCam tweens the window camera between two anchors. When
 * no flag is set, the room loads: the model is stored, the object is activated, the avatar and
 * prop views are refreshed from the user's valid room item seeds, and onLoad runs. Close undoes
 * this and calls the stored onUnload. _model, _showInWindow and _closedCamera carry state from one
 * call to the next.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Cinemachine;
using Components.Cam;
using Components.Prop.View;
using Components.UI;
using Components.UserStoreInfo;
using DG.Tweening;
using Nornerio.CoreData.User;
using UnityEngine;
using ViewComponents.Async;

namespace Components.Friends
{
	public class FriendRoomView : ModelingView<FriendRoomView.Model>
	{
		/// <summary>
		/// Delay awaited at the end of both loading and Close, so a caller awaiting UpdateView
		/// resumes only after it.
		/// </summary>
		[SerializeField]
		public float waitSeconds = 0.8f;

		[SerializeField]
		private string nameAfter = "的家";

		[SerializeField] private PropStoredView table;
		[SerializeField] private PropStoredView theme;
		[SerializeField] private PropStoredView skybox;

		[SerializeField] private Avatar.AvatarPlayer avatar;

		[Header("镜头控制")]
		[SerializeField] private CinemachineVirtualCamera virtualCamera;
		[SerializeField] private CameraPresetType camType;
		[SerializeField] private CinemachineVirtualCamera closeVirtualCamera;
		[SerializeField] private CameraPresetType camCloseType;
		[SerializeField] private Camera activeCamera;
		[SerializeField] private Transform defaultCameraAnchor;
		[SerializeField] private Transform closedCameraAnchor;
		[SerializeField] private float moveDuration;
		[SerializeField] private Rect cameraDefaultRect; // 以下2项仅类型为小窗口时候才生效
		[SerializeField] private Rect cameraMiniRect;
		/// <summary>
		/// True once the window camera has been tweened to closedCameraAnchor; flipped on each
		/// switchActiveCam call.
		/// </summary>
		private bool _closedCamera;

		[Header("交互控制")]
		[SerializeField] private GameObject maskCanvas;
		[SerializeField] private FlagView[] closeBtns;
		[SerializeField] public UnityEngine.UI.GraphicRaycaster[] graphicRaycasters;
		[SerializeField] private FlagView roomTitle;

		private Model _model;

		/// <summary>
		/// Set when loaded with activeInWindow and cleared by Close; clearIfInPip closes only while
		/// it is true.
		/// </summary>
		private bool _showInWindow;

		/// <summary>
		/// A new CameraWithId is built on each read from camType with index 0; it is used for both
		/// Require and Dispose.
		/// </summary>
		private CameraWithId Cid =>
			new CameraWithId(new CameraPreset(camType, 0), virtualCamera);

		private CameraWithId CloseCid =>
			new CameraWithId(new CameraPreset(camCloseType, 0), closeVirtualCamera);

		/// <summary>
		/// The first true flag among clear, clearIfInPip, switchCam and switchActiveCam wins; if
		/// none is set, UpdateView loads the room from userPropInfo.
		/// </summary>
		[Serializable]
		public class Model
		{
			public bool clear;
			public bool activeInWindow;
			public bool clearIfInPip;
			public bool switchCam;
			public bool switchActiveCam;

			public bool miniWindow; // 小窗口
			
			public UserPropInfo userPropInfo;
			public Action onLoad;
			public Action onUnload;
		}

		public override async Task UpdateView(Model model)
		{
			if (model.clear)
			{
				await Close();
			}
			else if (model.clearIfInPip)
			{
				if (_showInWindow)
				{
					await Close();
				}
			}
			else if (model.switchCam)
			{
				// If the current preset type equals camType, the close camera is required;
				// otherwise the default one is required.
				var type = CameraManager.FindInstance.CurrentCameraPreset.type;
				CameraManager.CurrentInstance.Require(type == camType ? CloseCid : Cid);
			}
			else if (model.switchActiveCam)
			{
				// Kills the running move tween tagged with activeCamera so two moves never run at
				// once; when _closedCamera is true the camera goes back to the default anchor.
				DOTween.Kill(activeCamera);
				activeCamera.transform.DOLocalMove(_closedCamera
					? defaultCameraAnchor.localPosition
					: closedCameraAnchor.localPosition, moveDuration).SetId(activeCamera);
				_closedCamera = !_closedCamera;
			}
			else
			{
				if (model.activeInWindow)
				{
					// If the camera can't be made active, returns before storing the model or
					// activating anything, so a later Close sees an inactive object and does
					// nothing.
					if (!CameraManager.CurrentInstance.SetActiveCamera(activeCamera))
					{
						return;
					}

					AutoSetTransform(activeCamera, maskCanvas.transform, model.miniWindow ? cameraMiniRect : cameraDefaultRect);
					_showInWindow = true;
		
					// Turns off the listed raycasters while the window is open; Close restores
					// them only if this camera is still the active one.
					App.graphicRaycasterHub.DisabledRaycasters(true, graphicRaycasters);
				
					maskCanvas.SetActive(model.activeInWindow);
					// SetSingleListener per button means repeated loads don't stack close
					// handlers; each click closes the room, then publishes the pip-close click
					// topic.
					closeBtns.ForEach(btn =>
					{
						btn.SetSingleListener(async () =>
						{
							await Close();
							await App.Topics.Publish(Components.DataCenter.ExtendGlobalDataCenter.BuildActionClickTopic(
								App.database, Components.Topic.ActionTopic.ClickId.ClickFriendPipClose, 
								"friend-pip-close"));
						});
					});
					// Only a null nickName falls back to userName; an empty nickname shows just
					// the suffix.
					roomTitle.Show((model.userPropInfo.nickName ?? model.userPropInfo.userName) + nameAfter, false);
				}
				else
				{
					CameraManager.CurrentInstance.Require(Cid);
				}

				// Stored so that Close can call onUnload.
				this._model = model;

				gameObject.SetActive(true);

				avatar.Refresh(model.userPropInfo, null, null);

				var seeds = model.userPropInfo.GetValidHostRoomItems(App.database).Select(i => i.Seed).ToArray();
				table.UpdateViews(seeds);
				theme.UpdateViews(seeds);
				// The skybox is replaced only in full-scene mode, so a windowed view keeps the
				// current sky.
				if (!model.activeInWindow)
				{
					skybox.UpdateViews(seeds);
				}

				activeCamera.gameObject.SetActive(model.activeInWindow);

				model.onLoad?.Invoke();

				await new WaitForSeconds(waitSeconds);
			}
		}

		/// <summary>
		/// Gives the camera the viewport rect and passes the same rect to each direct child of root
		/// that has a TransformAnchorsAdapter, so the overlay lines up with the viewport.
		/// </summary>
		private static void AutoSetTransform(Camera cam, Transform root, Rect rect)
		{
			cam.rect = rect;
			foreach (Transform item in root)
			{
				item.
					GetComponent<TransformAnchorsAdapter>()?.
					AdaptTransformAnchors(rect);
			}
		}

		private async Task Close()
		{
			// Returns early when already inactive, so a repeated clear neither calls onUnload
			// twice nor waits again.
			if (!gameObject.activeSelf)
			{
				return;
			}
			_model?.onUnload?.Invoke();
			_model = null;
			_showInWindow = false;
			gameObject.SetActive(false);

			avatar.Clear();

			activeCamera.gameObject.SetActive(false);

			maskCanvas.SetActive(false);

			// Both presets are disposed whichever one was last required.
			CameraManager.CurrentInstance.Dispose(CloseCid);
			CameraManager.CurrentInstance.Dispose(Cid);
			
			// Clears the active camera and restores raycasters only when this view's camera still
			// holds the active slot.
			if (CameraManager.CurrentInstance.CurrentActiveCamera == activeCamera)
			{
				CameraManager.CurrentInstance.CleanActiveCamera();
				App.graphicRaycasterHub.RestoreRaycasters(); // 重置
			}

			await new WaitForSeconds(waitSeconds);
		}
	}
}
