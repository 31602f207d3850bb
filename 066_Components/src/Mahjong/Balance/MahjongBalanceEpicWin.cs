/*
 * Plays the big-win settlement phase. For each winning player flagged as a big win, it builds a 3D
 * copy of the winning hand, the player's info panel and the list of win types. It then runs the
 * avatar victory motion, a camera shot, and the hand and panel animations together before moving
 * to the next winner. After the last such player, the model passes to the next phase after a set
 * delay, or earlier if OnGotoNextPhase is called first. Update keeps the shown hand drifting
 * toward a point fixed in the main camera's view.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using Common;
using Components;
using Components.Avatar;
using Components.Cam;
using Components.Balance;
using Components.PlayerInfo;
using Components.UIAnimation;
using Components.UI;
using Components.WinBalance3D;
using Mahjong.Balance;
using UnityEngine;
using UnityEngine.UI;
using PHZ;

namespace Mahjong.Balance
{
	public class MahjongBalanceEpicWin : MonoBehaviour,
		IBalancePhase<BalanceModel>
	{
		BalanceModel m_Model;
		Action<BalanceModel> m_NextCallback;
		bool m_IsCanGotoNext;

		[SerializeField]
		float m_GotoNextPhaseWaitTime = 3;

		[Header ("大胜镜头运镜设置")]
		public EpicCamera epicCamera;
		[Tooltip ("每个大胜玩家的间隔")]
		public float intervalBetweenWinners = 1;
		public float epicFarTime = 0.2f;

		[Header("胡牌手牌展示")]
		[SerializeField]
		private TileHand _winHand;
		[SerializeField]
		private Light _tileDirLight;
		/// <summary>
		/// Holds the light's rotation from before ShowWinHandCo turned it, so HideWinHand can
		/// restore it. It stays empty until a hand is first shown.
		/// </summary>
		Quaternion? _tileDirLightRotation;
		public Vector3 winHandOffset = new Vector3(.5f, .15f, 1.2f);
		public Vector3 winHandEulerAngles = new Vector3(-50f, 0, 0);
		public float winHandAnimTime = 1;
		public float winHandSpeed = 5;
		public float winHandAngularSpeed = 5;
		public Vector3 tileDirLightEulerAngles = new Vector3(90f, 0, 0);
		[SerializeField]
		private Vector3 m_WinHandScale = new Vector3(1.3f, 1.3f, 1.3f);

		/// <summary>
		/// Position tracking starts when the hand is shown. Rotation tracking starts only after the
		/// opening rotation tween completes, so the two never drive the rotation at the same time.
		/// </summary>
		bool _isWinHandAutoPos = false;
		bool _isWinHandAutoRot = false;

		[Header("大胜玩家信息")]
		[SerializeField]
		UIAnimationInOutPlaylist _winnerUI;
		[SerializeField]
		PlayerPanelView _winnerInfo;

        [Header("大胜胡牌类型")]
        [SerializeField] protected Transform _winTypeRoot;
        [SerializeField] protected WinType _winTypePrefab;
        [SerializeField] protected float _showDelay = 0.5f;
        [SerializeField] protected float _rowInterval = 0.5f;
        WinType[] _winTypeObjs;
        float[] _winVocalDurations;

        [SerializeField]
        MJPlayerBalance _testBalance;

		public void Initialize ()
		{
			HideWinHand ();
			_winnerUI.gameObject.SetActive (false);
		}
		public void End ()
		{
			epicCamera.ResetShot ();
			HideWinHand ();
			HideWinnerUI ();
		}

		public IEnumerator PlayCo (BalanceModel data, Action<BalanceModel> nextCallback)
		{
			m_Model = data;
			m_NextCallback = nextCallback;
			m_IsCanGotoNext = false;

			foreach (MJPlayerBalance pb in data.playerBalances)
			{
				if (pb.isWinner && pb.isBigWin)
				{
					MakeEpicObjects (pb);
					yield return new WaitForEndOfFrame ();
					PlayAvatarMotion ((int)pb.seat);
					epicCamera.StartCoroutine(epicCamera.PlayEpicShot (pb.seat));
					yield return new WaitForSeconds (.2f);
					// Waits until both the hand tween and the winner panel tween finish, so the
					// next winner starts only after this one's show.
					yield return DOTween.Sequence()
						.Join(ShowWinHandCo())
						.Join(ShowWinnerUI())
						.WaitForCompletion();
					yield return new WaitForSeconds (intervalBetweenWinners);
					HideWinHand ();
				}
			}

			// The flag is raised only after the loop, so an earlier call to OnGotoNextPhase does
			// nothing. Whichever arrives first, the timer or an outside call, advances the phase,
			// and CancelInvoke drops the other.
			Invoke ("OnGotoNextPhase", m_GotoNextPhaseWaitTime);
			m_IsCanGotoNext = true;
		}

		void PlayAvatarMotion (int seat)
		{
			var avatar = RoomPlayerAvatar.GetInstance (false).Avatars[seat];
			if (avatar != null && avatar.isValid)
			{
				avatar.PlayVictory (true);
			}
		}

		public void OnGotoNextPhase ()
		{
			if (m_IsCanGotoNext)
			{
				m_IsCanGotoNext = false;
				if (m_NextCallback != null)
				{
					m_NextCallback (m_Model);
				}
				CancelInvoke ();
			}
		}

		void Update ()
		{
			UpdateWinHandRTS ();
		}

		void MakeEpicObjects (MJPlayerBalance balance)
		{
			MakeWinHand (balance);
			MakeWinTypes (balance.winStyleInfos);
			SetWinnerInfo (balance);
		}

		Camera mainCam => SingletonSceneMonoBehaviour<CameraManager>.FindInstance.CurrentMainCamera;

		/// <summary>
		/// winHandOffset is a viewport point: x and y are fractions of the screen and z is the
		/// distance from the camera, so (.5, .15, 1.2) sits centred near the bottom of the view.
		/// </summary>
		Vector3 winHandPos => mainCam.ViewportToWorldPoint(winHandOffset);
		Quaternion winHandRot => mainCam.transform.rotation * Quaternion.Euler(winHandEulerAngles);

		void MakeWinHand (MJPlayerBalance balance)
		{
			// The hand is sized for the loose tiles plus every tile in the melded groups. After
			// AddGroup, the ungrouped tiles take handTileCodes in order, so there must be no more
			// of them than that array has entries.
			int tileCount = balance.handTileCodes.Length;
			foreach (var group in balance.handGroups)
			{
				tileCount += group.tileCodes.Length;
			}
			_winHand.tileCount = tileCount;
			_winHand.CreateHand (false);

			foreach (var group in balance.handGroups)
			{
				_winHand.AddGroup (group.tileCodes, group.type);
			}
			int index = 0;
			foreach (var item in _winHand.UngroupedTiles)
			{
				item.Code = balance.handTileCodes[index];
				index++;
			}
			_winHand.SortAndArrange (false, .1f, null, false);
			_winHand.transform.localScale = Vector3.zero;
		}

		Tween ShowWinHandCo ()
		{
			_isWinHandAutoPos = true;

			Transform winHandTran = _winHand.transform;
			Quaternion targetRot = winHandRot;
			_tileDirLightRotation = _tileDirLight.transform.rotation;
			_tileDirLight.transform.rotation = targetRot * Quaternion.Euler (tileDirLightEulerAngles);
			// The hand starts turned 90 degrees about world up from the target, so the rotation
			// tween swings it into place.
			winHandTran.rotation = Quaternion.AngleAxis (-90, Vector3.up) * targetRot;
			// Scale shrinks by 0.1 on each axis for every group beyond three: with five groups and
			// the default 1.3, the hand ends at 1.1.
			winHandTran.localScale = m_WinHandScale - Vector3.one * Mathf.Max(_winHand.Groups.Count() - 3, 0) * 0.1f;
			Tile[] tiles = _winHand.tiles.ToArray ();
			return DOTween.Sequence ()
				.AppendCallback(() =>
				{
					// Tiles appear one per frame while the rotation runs. The sequence lasts as
					// long as the rotation tween.
					StartCoroutine (ShowTiles (tiles));
				})
				.Join(
				winHandTran.DORotateQuaternion (targetRot, winHandAnimTime)
				.OnComplete (() =>
				{
					_isWinHandAutoRot = true;
				}));
		}

		IEnumerator ShowTiles (Tile[] tiles)
		{
			tiles.ForEach (t =>
			{
				t.transform.localScale = Vector3.zero;
			});
			foreach (var item in tiles)
			{
				item.transform.localScale = Vector3.one;
				yield return null;
			}
		}

		void UpdateWinHandRTS ()
		{
			if (_isWinHandAutoPos)
			{
				// Lerping by Time.deltaTime * winHandSpeed closes a fixed fraction of the gap each
				// frame: at 60 fps and speed 5, about 8% of the remaining distance.
				_winHand.transform.position =
					Vector3.Lerp (_winHand.transform.position, winHandPos, Time.deltaTime * winHandSpeed);
			}
			if (_isWinHandAutoRot)
			{
				_winHand.transform.rotation =
					Quaternion.Slerp (_winHand.transform.rotation, winHandRot, Time.deltaTime * winHandAngularSpeed);
			}
		}

		void HideWinHand ()
		{
			if(_tileDirLightRotation.HasValue)
				_tileDirLight.transform.rotation = _tileDirLightRotation.Value;
			_winHand.Clear ();
			_isWinHandAutoPos = _isWinHandAutoRot = false;
		}

        /// <summary>
        /// The id is unique to this instance, so killing it affects only this component's
        /// winner-panel tweens.
        /// </summary>
        string WINNER_UI_ID => (GetInstanceID().ToString() + "winnerUI");

        public PlayerPanelView WinnerInfo { get { return _winnerInfo; } set { _winnerInfo = value; } }

		Tween ShowWinnerUI ()
		{
			// Stops a HideWinnerUI out-tween that is still running, which would otherwise
			// deactivate the panel after it has been shown.
			DOTween.Kill (WINNER_UI_ID); // cancel hiding
			_winnerUI.gameObject.SetActive(true); 
            var show =
                DOTween.Sequence()
                    .SetId(WINNER_UI_ID)
                    .OnStart(() =>
                    {
                        // SetWinnerInfo hid the info panel, so it is turned back on when the
                        // sequence starts.
                        WinnerInfo.gameObject.SetActive(true);
                    })
                .Append(_winnerUI.PlayIn().tween)
                .Join(ShowWinnerInfo())
                .Join(ShowWinTypes())
                ;
            var _winPlaylist = WinnerInfo.GetComponent<UIAnimationPlaylist>();
            if (_winPlaylist != null)
            {
                show.Join(_winPlaylist.Play().tween);
            }

            return show;
        }

		void HideWinnerUI ()
		{
			if(_winnerUI.state == UIAnimationInOutPlaylist.State.Out)
				return;

			DOTween.Kill (WINNER_UI_ID);
			_winnerUI.PlayOut ().tween.OnComplete (() =>
			{
				_winnerUI.gameObject.SetActive (false);
			}).SetId(WINNER_UI_ID);
		}

		[Serializable]
		public class WinTypeName
		{
			public string key;
			public string name;
		}

		void SetWinnerInfo (MJPlayerBalance balance)
		{
			// Fills the panel with the player's data and keeps it hidden until ShowWinnerUI runs.
			WinnerInfo.Show (balance.playerModel);
			WinnerInfo.gameObject.SetActive (false);
		}

		Tween ShowWinnerInfo ()
		{
			WinnerInfo.gameObject.SetActive (true);
			var _winPlaylist = WinnerInfo.GetComponent<UIAnimationPlaylist> ();
			if (_winPlaylist != null)
			{
				return _winPlaylist.Play ().tween;
			}
			return null;
		}

        void ClearWinTypes()
        {
            _winTypeRoot.DestroyChildren();
            _winTypeObjs = null;
            _winVocalDurations = null;
        }

        /// <summary>
        /// The win type objects are created before the first await, so they already exist when
        /// PlayCo continues. Each duration is stored as its lookup completes, and slots not yet
        /// filled read 0.
        /// </summary>
        async void MakeWinTypes(List<WinStyleInfo> winInfos)
        {
            ClearWinTypes();
            if (winInfos == null || winInfos.Count == 0)
                return;

            _winTypeObjs = new WinType[winInfos.Count];
            _winVocalDurations = new float[winInfos.Count];

            // All duration lookups start at once. Awaiting them in order in the second loop still
            // lets the loads overlap.
            var durationTasks = winInfos.Select(wi => WinType.GetVocalDuration(wi.raw)).ToArray();

            for (int i = 0; i < winInfos.Count; i++)
            {
                var wi = winInfos[i];
                var wt = Instantiate(_winTypePrefab);
                wt.transform.SetParent(_winTypeRoot, false);
                wt.Name = MapMingTang.FriendlyName(wi.raw);
                wt.type = wi.raw; 
                wt.gameObject.SetActive(false);
                _winTypeObjs[i] = wt;
            }
            for (int i = 0; i < winInfos.Count; i++)
            {
                _winVocalDurations[i] = await durationTasks[i];
            }
        }

        Tween ShowWinTypes()
        {
            if (_winTypeObjs == null || _winTypeObjs.Length == 0)
                return null;

            // The timeline is the initial delay, then each win type's Show tween, given its vocal
            // duration, followed by a row gap. Two types with default gaps run 0.5 + show0 + 0.5 +
            // show1 + 0.5 seconds.
            var show = DOTween.Sequence().AppendInterval(_showDelay);
            for (var i = 0; i < _winTypeObjs.Length; i++)
            {
                show.Append(_winTypeObjs[i].Show(_winVocalDurations[i])).AppendInterval(_rowInterval);
            }
            return show;
        }

        /// <summary>
        /// Editor helper that builds and shows the hand from _testBalance.
        /// </summary>
        [Cheers.ClickMe]
        void TestShowHand()
        {
            MakeWinHand(_testBalance);
            ShowWinHandCo();
        }
	}
}
