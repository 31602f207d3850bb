/*
 * Plays the bird-tile reveal for a round: each model update either hides the view or renders the
 * tile faces off-screen and runs a coroutine sequence. RendImagesCor draws each tile code through
 * a dedicated camera into its own RenderTexture, one per frame. It then draws a back face into an
 * extra last texture, which every image shows until it is revealed. A winner gets a countdown and
 * a button, either of which starts ShowRotateSelectedBirds; for everyone else it starts at once.
 * The reveal flips the tiles, marks hits with bird animations and shows the fan count. After a
 * delay, Close hides the view and passes the stored balance message to the model's callback.
 */
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;
using Event = GameBase.EventQueueMessageAttribute;
using System.Collections.Generic;
using DG.Tweening;
using System.Collections;
using Mahjong;
using System;

namespace ZZMJ
{
	[Event ("", GameBase.TClientChannel.game_mj_view)]
	public class BirdPaiModel {
		/// <summary>
		/// When false, UpdateModel stops every coroutine, resets and hides the view instead of
		/// playing.
		/// </summary>
		public bool show = true;

		public bool isWinner;
		public List<int> tiles;
		/// <summary>
		/// Tile codes counted as birds; IsBird matches against them by code, and their count
		/// decides the fan total.
		/// </summary>
		public List<int> hits;
		public int birdScore;

		//获取后台随额外信息
		public Action<GameBase.TGameBalanceMsg,long> onReceiveGameBalance;
		/// <summary>
		/// Kept together with receiveTimeTicks so Close can hand both to onReceiveGameBalance once
		/// the effect ends.
		/// </summary>
		public GameBase.TGameBalanceMsg balanceMsg;
		public long receiveTimeTicks;
	}

    public class ZZMJBirdEfxView : Components.ModelingViewInTime<BirdPaiModel> {
		[SerializeField]
		private Vector3 m_TileFrontAngles = new Vector3(14f, -180f, 0f);
		[SerializeField]
		private Vector3 m_TileBackAngles = new Vector3(-11.9f, 0f, 0f);
		[SerializeField]
		private float RotateIntervalTime = 0.3f;
		[SerializeField]
		private int TimeCountDown = 5;
		[SerializeField]
		private float m_FanTargetPosY = 147.8f;
		[SerializeField]
		private float m_FanMoveTime = 0.5f;
		[SerializeField]
		private float DelayCloseTime = 2.5f;
		/// <summary>
		/// Gates both the automatic delayed close and Close itself; when false the view stays up
		/// and this view does not invoke the balance callback.
		/// </summary>
		[SerializeField]
		private bool m_IsCloseView = true;

		#region 组件
		[SerializeField]
		private GameObject m_ViewObj;
		[SerializeField]
		private RawImage[] m_TileRawImageArray;
		/// <summary>
		/// Holds one texture per tile image plus a final one for the tile back, so it needs one
		/// more element than m_TileRawImageArray.
		/// </summary>
		[SerializeField]
		private RenderTexture[] m_TileRenderTextureArray;
		[SerializeField]
		private Camera zhaNiaoEfxCam;
		[SerializeField]
		private Tile m_Tile;
		[SerializeField]
		private Transform m_BackTrans;
		[SerializeField]
		private Transform m_FrontTrans;
		[SerializeField]
		private RectTransform[] m_TileObjRectTransArray;
		[SerializeField]
		private GameObject m_BtnObj;
		[SerializeField]
		private Text m_TimeCountDownText;
		[SerializeField]
		private BirdAnimation[] m_BirdAnimationArray;
		[SerializeField]
		private GameObject[] m_FanEfxObjArray;
		[SerializeField]
		private RectTransform m_FanNumRectTrans;
		[SerializeField]
		private Text m_FanNumText;
		[SerializeField]
		private GameObject m_CloseBtn;
		#endregion

		#region 数据
		BirdPaiModel m_Model;
		[SerializeField]
		private Vector3[] m_TileObjAnchoredPosArray;
		[SerializeField]
		private float m_FanInitPosY;
		#endregion

		#region 进程
		IEnumerator m_TimeCountDownIEnumerator;
		IEnumerator m_BirdIEnumerator;
		#endregion

		protected override void UpdateModel (BirdPaiModel model, ref float timeTaken) {
			if(!model.show) {
				StopAllCoroutines();
				Reset();

				m_ViewObj.SetActive(false);
				return;
			}

			m_Model = model;

			RendImages();
		}

		private void RendImages() {
			// Stopping the previous render sequence lets a new model restart from the first tile
			// instead of two sequences driving the same camera.
			if(m_BirdIEnumerator != null) {
				StopCoroutine(m_BirdIEnumerator);
			}
			m_BirdIEnumerator = RendImagesCor();
			StartCoroutine(m_BirdIEnumerator);
		}
		IEnumerator RendImagesCor() {
			m_Tile.transform.localEulerAngles = m_TileFrontAngles;
			int i = 0;
			for(; i < m_TileRawImageArray.Length; i++) {
				m_Tile.Code = m_Model.tiles[i];
				zhaNiaoEfxCam.targetTexture = m_TileRenderTextureArray[i];
				zhaNiaoEfxCam.Render();
				yield return null;
			}

			m_Tile.transform.localEulerAngles = m_TileBackAngles;

			// i now equals the image count, which selects the extra back-face texture.
			zhaNiaoEfxCam.targetTexture = m_TileRenderTextureArray[i];
			zhaNiaoEfxCam.Render();
			yield return null;

			m_ViewObj.SetActive(true);

			Reset();

			// Winners start the reveal with OnClickBtn or by waiting out the countdown; for
			// everyone else it runs inside this coroutine.
			if(m_Model.isWinner) {
				m_BtnObj.SetActive(true);
				m_TimeCountDownIEnumerator = ShowTimeCountDown();
				StartCoroutine(m_TimeCountDownIEnumerator);
			}
			else {
				m_BtnObj.SetActive(false);

				yield return StartCoroutine(ShowRotateSelectedBirds());
			}
		}

		IEnumerator ShowTimeCountDown() {
			m_TimeCountDownText.gameObject.SetActive(true);
			m_TimeCountDownText.text = TimeCountDown.ToString();
			// With TimeCountDown 5 the label shows 5, 4, 3, 2, 1, 0 at one-second steps, so the
			// reveal starts about five seconds later unless the button was pressed.
			int i = TimeCountDown;
			while(i > 0) {
				yield return new WaitForSeconds(1f);
				i--;
				m_TimeCountDownText.text = i.ToString();
			}
			m_TimeCountDownText.gameObject.SetActive(false);

			m_BtnObj.SetActive(false);

			StartCoroutine(ShowRotateSelectedBirds());
		}

		/// <summary>
		/// Returns every tile to the back parent at its resting position and shows the back texture
		/// on all images. It hides the bird, fan, countdown and close visuals and puts the fan
		/// label back at m_FanInitPosY, so its move tween starts from the same height each time.
		/// </summary>
		private void Reset() {
			for(int i = 0, length = m_TileObjRectTransArray.Length; i < length; i++) {
				NormalizeSetTileObjTrans(i, m_BackTrans);
			}

			for(int i = 0, length = m_TileRawImageArray.Length; i < length; i++) {
				m_TileRawImageArray[i].texture = m_TileRenderTextureArray[m_TileRenderTextureArray.Length - 1];
			}

			for(int i = 0, length = m_BirdAnimationArray.Length; i < length; i++) {
				m_BirdAnimationArray[i].gameObject.SetActive(false);
			}

			for(int i = 0, length = m_FanEfxObjArray.Length; i < length; i++) {
				m_FanEfxObjArray[i].SetActive(false);
			}

			m_TimeCountDownText.gameObject.SetActive(false);

			m_FanNumRectTrans.gameObject.SetActive(false);

			m_CloseBtn.SetActive(false);
			var pos = m_FanNumRectTrans.anchoredPosition3D;
			pos.y = m_FanInitPosY;
			m_FanNumRectTrans.anchoredPosition3D = pos;
		}

		IEnumerator ShowRotateSelectedBirds() {
			//防止1帧内又取消扎鸟
			yield return new WaitForSeconds(0.2f);

			for(int i = 0; i < m_TileObjRectTransArray.Length; i++) {
				ShowOnlyOneTile(i);
				MahjongAudioSourceManagerGeneric<ZZMJAudioSourceManager>.Instance.PlayBirdSfx();
				yield return new WaitForSeconds(RotateIntervalTime);
			}

			bool isBeforeABird = false;
			// The second pass reveals faces in order: a bird stays in front with its animation,
			// while a non-bird is sent back when the next tile comes forward, or after the loop if
			// it is the last one.
			for(int i = 0; i < m_TileObjRectTransArray.Length; i++) {
				m_TileRawImageArray[i].texture = m_TileRenderTextureArray[i];
				NormalizeSetTileObjTrans(i, m_FrontTrans);

				if(i > 0 && !isBeforeABird) {
					NormalizeSetTileObjTrans(i - 1, m_BackTrans);
				}

				if(IsBird(m_Model.tiles[i])) {
					isBeforeABird = true;
					m_BirdAnimationArray[i].Show();
				}
				else {
					isBeforeABird = false;
				}

				MahjongAudioSourceManagerGeneric<ZZMJAudioSourceManager>.Instance.PlayBirdSfx();

				yield return new WaitForSeconds(RotateIntervalTime);
			}

			if(!isBeforeABird) {
				NormalizeSetTileObjTrans(m_TileObjRectTransArray.Length - 1, m_BackTrans);
			}

			ShowFan();

			m_CloseBtn.SetActive(true);

			DelayClose();
		}

		private void ShowFan() {
			MahjongAudioSourceManagerGeneric<ZZMJAudioSourceManager>.Instance.PlayBirdResultSfx();

			m_FanNumRectTrans.gameObject.SetActive(true);

			int fanNum = CountFans();

			m_FanNumText.text = "+" + fanNum.ToString() + "番";
			m_FanNumRectTrans.DOLocalMoveY(m_FanTargetPosY, m_FanMoveTime);

			// A 1-fan total uses the first effect, 2–5 the second, 6 the third and 12 the fourth;
			// any other total logs an error and shows no effect.
			switch(fanNum) {
				case 1:
				m_FanEfxObjArray[0].SetActive(true);
				break;
				case 2:
				case 3:
				case 4:
				case 5:
				m_FanEfxObjArray[1].SetActive(true);
				break;
				case 6:
				m_FanEfxObjArray[2].SetActive(true);
				break;
				case 12:
				m_FanEfxObjArray[3].SetActive(true);
				break;
				default:
				PrettyLog.Error("错误：扎鸟无此种番数" + fanNum.ToString());
				break;
			}
		}

		/// <summary>
		/// The total comes from the hit count, not from birdScore: no hits give 6, six hits give
		/// 12, and any other count is used as is, so 3 hits give 3 fans.
		/// </summary>
		private int CountFans() {
            switch(m_Model.hits.Count) {
                case 0:
                {
        			return 6;
                }
                case 6:
                {
        			return 12;
                }
                default:
                {
					return m_Model.hits.Count;
                }
            }
		}

		private void DelayClose() {
			if(m_IsCloseView) {
				StartCoroutine(DelayCloseCor());
			}
		}
		IEnumerator DelayCloseCor() {
			yield return new WaitForSeconds(DelayCloseTime);
			Close();
		}

		public void Close() {
			if(m_IsCloseView) {
				StopAllCoroutines();
				Reset();

				m_ViewObj.SetActive(false);

				// The callback runs after the view is hidden and receives the balance message and
				// ticks stored on the model.
				if(m_Model.onReceiveGameBalance != null) {
					m_Model.onReceiveGameBalance(m_Model.balanceMsg, m_Model.receiveTimeTicks);
				}
			}
		}

		private void ShowOnlyOneTile(int index) {
			for(int i = 0, length = m_TileObjRectTransArray.Length; i < length; i++) {
				if(i == index) {
					NormalizeSetTileObjTrans(i, m_FrontTrans);
				}
				else {
					NormalizeSetTileObjTrans(i, m_BackTrans);
				}
			}
		}

		private void NormalizeSetTileObjTrans(int tileObjIndex, Transform parentTrans) {
			m_TileObjRectTransArray[tileObjIndex].SetParent(parentTrans);
			m_TileObjRectTransArray[tileObjIndex].localScale = Vector3.one;
			m_TileObjRectTransArray[tileObjIndex].localEulerAngles = Vector3.zero;
			m_TileObjRectTransArray[tileObjIndex].anchoredPosition3D = m_TileObjAnchoredPosArray[tileObjIndex];
		}

		/// <summary>
		/// A linear search by code, so every tile whose code appears in hits counts as a bird,
		/// duplicates included.
		/// </summary>
		private bool IsBird(int tileCode) {
			for(int i = 0; i < m_Model.hits.Count; i++) {
				if(tileCode == m_Model.hits[i]) {
					return true;
				}
			}
			return false;
		}

		public void OnClickBtn() {
			m_BtnObj.SetActive(false);
			// Stopping the countdown keeps it from starting a second reveal when it runs out.
			if(m_TimeCountDownIEnumerator != null) {
				StopCoroutine(m_TimeCountDownIEnumerator);
			}
			m_TimeCountDownText.gameObject.SetActive(false);
			StartCoroutine(ShowRotateSelectedBirds());
		}
	}
}
