/*
 * Shows one prop slot in a 3D showcase: its colours, name, quantity, lock, tap handling and effect
 * objects. Assigning prop starts a looping DOTween check. Every propExpiredCheckInterval seconds
 * it compares the remaining lifetime (validTo minus server time) with a threshold. While the prop
 * is inside that window it shows an expiring effect and a countdown refreshed once per second.
 * UpdateValidInfo adds a per-frame subscription that switches between the usable and not-yet-valid
 * displays. Reset returns the item to a blank state for reuse, and OnDestroy kills the same loops
 * and stream.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UniRx;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Cheers;
using Nornerio.Bamboo;
using Nornerio.CoreData.Prop;
using Components.Attributes;
using Components.Audio;
using Components.Prop;
using Components.UI;
using Components.UIAnimation;
using ViewComponents.Runtime.Script.Ext;
using ViewComponents.Runtime.Script.Prop.ScrollRectMask;

namespace Components.Prop.View
{
	public class Prop3DShowcaseItem : MonoBehaviour, IMaskObject
	{
		/// <summary>
		/// Threshold in seconds: once the remaining lifetime is at or below it (600 is ten
		/// minutes), the expiring effect turns on.
		/// </summary>
		[Header("道具过期前TimeBeforeExpired秒认为是即将过期")]
		[SerializeField] private float TimeBeforeExpiredInSeconds = 600;
		/// <summary>
		/// Period in seconds of the looping check sequence built by UpdateExpiredTime.
		/// </summary>
		[Header("道具过期检测时间间隔(秒)")]
		[SerializeField] private float propExpiredCheckInterval = 5;
		public Transform propRoot;
		private PropAndRewardObject _prop;

		public PropAndRewardObject prop
		{
			get => this._prop;
			// Every assignment restarts or clears expiry tracking, so propExpiredFXGO must already
			// be wired when a prop is set.
			set
			{
				this._prop = value;
				UpdateExpiredTime();
			}
		}

		[SerializeField]
		private ServerEvent.TaskRewardsView multiPropView;
		[AllowNone] public MeshRenderer box;
		public FlagView vName;
		[AllowNone] public FlagView vPropRewardValidDuration;
		[AllowNone] public FlagView vUnusableName;
		[AllowNone] public FlagView vWeight;
		[SerializeField, AllowNone] private FlagView vBtn;
		[SerializeField, AllowNone] private UIDoubleTapCapture vTapCapture;
		[AllowNone] public FlagView vShell;
		[SerializeField] private Image bgImage;
		[SerializeField] private Image frameImage;
		public GameObject brandNewFXGO;

		[SerializeField, AllowNone]
		private AudioClip brandNewFXGOActiveAudioFx;

		[Header("道具即将过期特效物体")]
		public GameObject propExpiredFXGO;
		[Header("道具即将过期时间倒计时"), AllowNone] public FlagView propExpiredCountdown;
		[AllowNone] public Animator brandNewFXAnimator;
		public GameObject useFailFXGO;
		public FlagView propQuantityView;
		[AllowNone] public GameObject selectedFXGO;
		[AllowNone] public DragPropView dragPropView;
		[AllowNone]
		public GameObject transferringFXGO;
		/// <summary>
		/// Captured in Awake so that UpdateLevel(null) can restore the prefab's own colours.
		/// </summary>
		private Color defaultBgColor;
		private Color defaultFrameColor;
		/// <summary>
		/// Set once the brand-new effect has played, and cleared only by Reset.
		/// </summary>
		private bool _newEffectShowedFlag;
		private Sequence _propExpiredSequence;
		private Sequence _propExpiredCountDownSequence;
		[AllowNone] public FlagView useProp;
		[AllowNone] public FlagView validFrom;
		public Action onExpired;

		[AllowNone, SerializeField]
		private GameObject[] switchGameObjects;

		[AllowNone, SerializeField] private GameObject[] usableEffectGameObjects;
		[AllowNone, SerializeField] private Animator propLock;

		/// <summary>
		/// Per-frame subscription from UpdateValidInfo; it is disposed before resubscribing, on
		/// Reset and on destroy.
		/// </summary>
		private IDisposable _validShowStream;

		#region Public

		/// <summary>
		/// Colours are read here before any UpdateLevel call changes them; bgImage and frameImage
		/// must be assigned.
		/// </summary>
		private void Awake()
		{
			defaultBgColor  = bgImage.color;
			defaultFrameColor = frameImage.color;
		}

		private void OnDestroy()
		{
			_validShowStream?.Dispose();
			_validShowStream = null;
			_propExpiredSequence?.Kill();
			_propExpiredSequence = null;
			_propExpiredCountDownSequence?.Kill();
			_propExpiredCountDownSequence = null;
		}

		/// <summary>
		/// A double-click handler routes all taps through vTapCapture and leaves vBtn untouched.
		/// Without one, vBtn gets a single listener that runs the first-tap effect before the
		/// single-click action. A missing component only logs an error, and no handler is
		/// installed.
		/// </summary>
		public void SetClick(Action onSingleClick, Action onDoubleClick = null, Action onFirstTapEffect = null)
		{
			if (onDoubleClick != null)
			{
				if (vTapCapture == null)
				{
					DebugWrapper.LogError("vTapCapture == null");
					return;
				}

				vTapCapture.SetCallback(onDoubleClick, onSingleClick, onFirstTapEffect);
				return;
			}

			if (vBtn != null)
			{
				vBtn.SetSingleListener(() =>
				{
					onFirstTapEffect?.Invoke();
					onSingleClick?.Invoke();
				});
			}
			else
			{
				DebugWrapper.LogError("vBtn == null");
			}
		}

		/// <summary>
		/// Null selects the defaults captured in Awake; a config replaces both colours.
		/// </summary>
		public void UpdateLevel(PropAppearanceLevelConfig.ColorConfig colorConfig)
		{
			if (colorConfig == null)
			{
				bgImage.color    = defaultBgColor; 
				frameImage.color = defaultFrameColor;
			}
			else
			{
				bgImage.color = colorConfig.bgColor;
				frameImage.color = colorConfig.frameColor;
			}
		}

		/// <summary>
		/// Hides the single name label and fills the multi-prop view with the given entries.
		/// </summary>
		public void UpdateMulProp(IEnumerable<IPropViewItem> datas)
		{
			vName.Show(false);
			multiPropView.gameObject.SetActive(true);
			multiPropView.UpdateModel(datas);
		}

		private void UpdateExpiredTime()
		{
			if (canSkipExpiredCheck())
			{
				ResetPropExpriedRelatedObj();
				return;
			}
			
			// The old sequence is killed first so that each item runs only one check loop;
			// SetLoops(-1) repeats it until it is killed.
			_propExpiredSequence?.Kill();
			_propExpiredSequence = DOTween.Sequence()
				.AppendInterval(propExpiredCheckInterval)
				.AppendCallback(PropExpiredTimeCheck)
				.SetLoops(-1);
		}

		/// <summary>
		/// onExpired fires at zero or less remaining, before the skip test; a negative remainder
		/// then clears the effect and both loops. Example with threshold 600: 450 s left shows the
		/// effect and starts the countdown, while 900 s left hides it and kills the countdown.
		/// </summary>
		private void PropExpiredTimeCheck()
		{
			if (propTimeLeftBeforeExpiredInSeconds <= 0)
			{
				onExpired?.Invoke();
			}
			
			if (canSkipExpiredCheck())
			{
				ResetPropExpriedRelatedObj();
				return;
			}

			propExpiredFXGO.SetActive(propTimeLeftBeforeExpiredInSeconds <= TimeBeforeExpiredInSeconds);

			if (propExpiredFXGO.activeSelf)
			{
				// The countdown is created once while the effect is active, and its text is filled
				// immediately instead of after the first one-second wait.
				if (_propExpiredCountDownSequence == null)
				{
					updatePropExpiredCountDownText();
					_propExpiredCountDownSequence = DOTween.Sequence().AppendInterval(1)
					                                       .AppendCallback(updatePropExpiredCountDownText)
					                                       .SetLoops(-1);
				}
			}

			else
			{
				_propExpiredCountDownSequence?.Kill();
				_propExpiredCountDownSequence = null;
			}
		}

		private void updatePropExpiredCountDownText()
		{
			long totalSeconds = propTimeLeftBeforeExpiredInSeconds;
			// A negative remainder makes the countdown loop stop itself.
			if (totalSeconds < 0)
			{
				_propExpiredCountDownSequence?.Kill();
				_propExpiredCountDownSequence = null;
				return;
			}
			// Seconds are added to DateTime's minimum value and formatted as minutes:seconds, so
			// 125 s shows "02:05"; hours are not in the format.
			DateTime dt = new DateTime();
			string timeInString = dt.AddSeconds(totalSeconds).ToString("mm:ss");
			if (propExpiredCountdown != null) {
				propExpiredCountdown.Show(timeInString);
			}
		}

		private bool canSkipExpiredCheck()
		{
			// True when there is nothing to track: no prop, no inner prop data, no effect object,
			// or a lifetime already past.
			return prop == null
				|| prop.prop == null
			    || propExpiredFXGO == null
			    || propTimeLeftBeforeExpiredInSeconds < 0;
		}

		private void ResetPropExpriedRelatedObj()
		{
			// Kills both loops and hides the effect; used by Reset and by both skip paths.
			_propExpiredSequence?.Kill();
			_propExpiredSequence = null;
			_propExpiredCountDownSequence?.Kill();
			_propExpiredCountDownSequence = null;
			if (propExpiredFXGO != null) propExpiredFXGO.SetActive(false);
		}

		/// <summary>
		/// 更新使用道具的时机
		/// </summary>
		public void UpdateValidInfo()
		{
			// Disposing first keeps a single per-frame update. prop, prop.prop, useProp and
			// validFrom are used unchecked inside the lambda, so they must be set.
			_validShowStream?.Dispose();
		    _validShowStream = Observable.EveryUpdate()
		                                 .Subscribe(_ =>
                                        {
		                                    // Time left until validFrom, clamped at zero, using
		                                    // the local clock converted to epoch time.
		                                    var validTime = System.Math.Max(0, prop.prop.validFrom - EpochTime.ToEpochTime(DateTime.Now));

		                                    if (vUnusableName != null)
                                            {
                                                vUnusableName.Show(vName.txtInfo.text);
                                            }

		                                    // Usable once the start time has passed, or when
		                                    // either bound holds its extreme sentinel value.
		                                    bool isValid = validTime <= 0 || prop.prop.validFrom == long.MinValue || prop.prop.validTo == long.MaxValue;

                                            if (vUnusableName != null)
                                            {
                                                vUnusableName.gameObject.SetActive(!isValid);
                                            }

                                            if (vName != null)
                                            {
                                                vName.gameObject.SetActive(isValid);
                                            }
                                            
		                                    // The use button, the usable effects and the validFrom
		                                    // label all follow isValid, the label in the opposite
		                                    // sense.
		                                    useProp.btn.interactable = isValid;
		                                    usableEffectGameObjects?.ForEach(e => e.SetActive(isValid));

		                                    useProp.gameObject.SetActive(isValid);
		                                    validFrom.gameObject.SetActive(!isValid);

		                                    if (!isValid)
		                                    {
                                                // The remaining wait from ToTimeString(4), followed
                                                // by a suffix meaning "opens".
                                                validFrom.txtInfo.text = validTime.ToTimeString(4) + "开启";
                                            }
                                        });
		}
		
		/// <summary>
		/// Both operands are milliseconds, and integer division truncates toward zero: 1500 ms left
		/// gives 1, and 500 ms past gives 0, which still counts as expired in the check.
		/// </summary>
		private long propTimeLeftBeforeExpiredInSeconds => (prop.prop.validTo - App.database.NowMsInPropSvr) / 1000;

		/// <summary>
		/// Destroys spawned model children, clears listeners and callbacks, hides effects, stops
		/// the expiry loops and the valid-info stream, restores default colours and drops
		/// onExpired.
		/// </summary>
		public void Reset()
		{
			propRoot.DestroyChildren();
			multiPropView.ShowLoading(false);
			_newEffectShowedFlag = false;
			SwitchPropGO(false);
		    vName.Show(string.Empty);
		    if (vWeight) vWeight.Show(false);
		    if (vBtn != null) vBtn.RemoveAllListener();
		    if (vTapCapture != null) vTapCapture.ClearCallback();
		    if (brandNewFXGO != null) brandNewFXGO.SetActive(false);
		    if (useFailFXGO != null) useFailFXGO.SetActive(false);
		    propQuantityView?.Show(false);
		    ResetPropExpriedRelatedObj();
		    if (useProp  != null) useProp.RemoveAllListener();
		    if (validFrom != null) validFrom.txtInfo.text = "";
		    if (vPropRewardValidDuration) vPropRewardValidDuration.Show(false);
		    _validShowStream?.Dispose();
		    UpdateLevel(null);
		    onExpired = null;
		    if (propLock != null) ShowLock(false, false);
		}

		/// <summary>
		/// Shows or hides the model root, the multi-prop view, the shell and the extra objects
		/// together.
		/// </summary>
		public void SwitchPropGO(bool isShow)
		{
			propRoot.gameObject.SetActive(isShow);
			if (multiPropView != null)
				multiPropView.gameObject.SetActive(isShow);
			if (vShell != null)
				vShell.Show(isShow);
			switchGameObjects?.ForEach(s => s.SetActive(isShow));
		}

		public void SwitchDragPropView(bool isShow)
		{
			if (dragPropView != null) { dragPropView.SetActive(isShow); }
		}

		public void ShowPropQuantity(int propQuantity)
		{
			// Clamped at 99, and the label shows only above 1: a quantity of 1 hides it, and 150
			// shows "99".
			var quantity = propQuantity > 99 ? 99 : propQuantity;
			propQuantityView?.Show(quantity > 1);
			propQuantityView?.Show(quantity.ToString());
		}

		public void ShowLock(bool isLock, bool playLockAnim)
		{
			if (propLock == null) return;
			// The lock object is hidden only when it is neither locked nor animating; the animator
			// parameters are set only if it ends up active and enabled.
			if (!isLock && !playLockAnim)
			{
				propLock.gameObject.SetActive(false);
			}
			else
			{
				propLock.gameObject.SetActive(true);
			}

			if (propLock != null && propLock.isActiveAndEnabled)
			{
				propLock.SetBool("isLock", isLock);
				propLock.SetBool("isAnim", playLockAnim);
			}
		}

		#endregion

		#region Private

		[ClickMe]
		public void UpdateBrandNewEffectVisible(bool visible)
		{
			if (_newEffectShowedFlag) return;

			if (brandNewFXAnimator != null)
			{
				// Turning the object off and then to the requested state restarts its effect even
				// when it is already active.
				brandNewFXGO.SetActive(false);
				brandNewFXGO.SetActive(visible);

				if (visible)
				{
					App.audioPlayer.PlayOneShot(brandNewFXGOActiveAudioFx, AudioSourceType.Sound);
					brandNewFXAnimator.SetTrigger("Play");
					_newEffectShowedFlag = true;
				}
			}
		}

		[ClickMe]
		public void UpdateTransferringEffectVisible(bool visible)
		{
			if (transferringFXGO != null)
			{
				// The same off-then-on toggle restarts the transferring effect.
				transferringFXGO.SetActive(false);
				transferringFXGO.SetActive(visible);
			}
		}
		
		[ClickMe]
		public void UpdateUseFailedEffectVisible(bool visible)
		{
			if (useFailFXGO != null)
			{
				useFailFXGO.SetActive(false);
				useFailFXGO.SetActive(visible);
			}
		}

		#endregion

		#region IRectProvider

		private RectTransform _rectTransform;

		/// <summary>
		/// Caches the transform cast; Unity's overloaded bool test treats a destroyed reference as
		/// missing and fetches it again.
		/// </summary>
		private RectTransform RectTransform => !this._rectTransform ? (this._rectTransform = this.transform as RectTransform) : this._rectTransform;

		public Rect GetRect() => RectTransform.GetRectInWorld();

		#endregion

		#region IVisible

		/// <summary>
		/// Queried fresh on every access, covering renderers under both propRoot and multiPropView.
		/// </summary>
		private IEnumerable<Renderer> _subRenderers => propRoot.GetComponentsInChildren<Renderer>()
		                                                       .Concat(multiPropView.GetComponentsInChildren<Renderer>());

		public void SetVisible(bool isVisible)
		{
			// The null check skips renderers destroyed since the query.
			foreach (var r in _subRenderers)
				if (r != null)
					r.enabled = isVisible;
		}

		#endregion
	}
}
