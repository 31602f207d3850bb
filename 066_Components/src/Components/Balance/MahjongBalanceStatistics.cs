/*
 * Runs the mahjong statistics phase of the balance flow. PlayCo opens the panel and clears the
 * tiles. It schedules the continue button and an automatic continue, and fills one BalanceRow per
 * player. It shows the win effect for the logged-in user and loops victory or defeat gestures on
 * the avatars. After a frame it fires the intro callback and plays the intro animation. A player's
 * choice or the timeout goes through Close, which cancels the pending timers and reports a
 * BalanceAction. End plays the out animation and then deactivates the panel.
 */
using Components.Avatar;
using Components.PlayerInfo;
using Components.UIAnimation;
using DG.Tweening;
using Mahjong;
using Mahjong.Balance;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;
using Components.Cam;
using GameBase;
using Components.UI.VersusScreen;
using Common;

namespace Components.Balance
{
    public class MahjongBalanceStatistics : MonoBehaviour, IBalancePhase<global::Mahjong.Balance.BalanceModel>
    {
        [SerializeField] float m_DelayShowContinueTime = 3f;
        [SerializeField] float m_WaitDuration = 15f;

        [SerializeField] private UIAnimationInOutPlaylist _uiRoot;
        [SerializeField] private BalanceRow[] m_BalanceRows;
        [SerializeField] private GameObject m_ContinueObj;
        [SerializeField] private Text m_TextTax;

        /// <summary>
        /// Per-instance tween id, so killing this panel's tweens leaves other instances alone.
        /// </summary>
        private string STATS_UI_ID { get { return this.GetInstanceID().ToString() + "statisticsUI"; } }
        private Action<BalanceAction> m_ContinueCallback;
        private Action m_nextCallback;

        [SerializeField] GameObject m_WinEfxObj;

        public void Initialize()
        {
            // 默认关闭，可以保证检测游戏状态正常
            _uiRoot.gameObject.SetActive(false);
        }
        public void End() { HideOverviewUI(); }

        public IEnumerator PlayCo(BalanceModel data, Action<BalanceModel> nextCallback)
        {
            // Binds the data now so OnContinue and OnNextGame can hand the model on to the next
            // phase.
            m_nextCallback = () => {
                nextCallback?.Invoke(data);
            };
            _uiRoot.gameObject.SetActive(true);
            Reset();
            DelayContinue();
            SetStatistics(data);
            ShowWinEfx(data);
            PlayAvatarsMotion(data);
            yield return new WaitForEndOfFrame();
            data.enterIntroCall?.Invoke();
            ShowOverviewUI();
        }
        private void Reset() {
            m_ContinueObj.SetActive(false);
            TileManager.Instance.Clear();
        }
        private void DelayContinue()
        {
            // Invoked by method name, so renaming DelayShowContinue or OnContinue breaks these
            // timers. With the defaults the button appears after 3 s and the panel continues by
            // itself at 15 s.
            Invoke("DelayShowContinue", m_DelayShowContinueTime);
            Invoke("OnContinue", m_WaitDuration);
        }
        private void SetStatistics(global::Mahjong.Balance.BalanceModel data)
        {
            m_ContinueCallback = data.callback;
            // Rows and player balances are matched by index, so playerBalances needs at least as
            // many entries as there are rows.
            for (int i = 0; i < m_BalanceRows.Length; i++)
            {
                m_BalanceRows[i].SetInfo(data.playerBalances[i].info, data.playerBalances[i]);
            }
            
            if (m_TextTax != null)
                m_TextTax.text = string.Format("本局消耗：{0}", data.tax);
        }
        private void PlayAvatarsMotion(BalanceModel data)
        {
            for (int i = 0; i < m_BalanceRows.Length; i++)
            {
                var seat = (int)data.playerBalances[i].seat;
                var isWinner = data.playerBalances[i].isWinner;
                // The player's seat, not the row index, picks the avatar, and a missing or invalid
                // avatar gets no gesture. The predicate stops the loop once this component is
                // destroyed.
                var player = RoomPlayerAvatar.GetInstance(false).Avatars[seat];
                var builtInAnim = AvatarBuiltInAnim.Current;
                if (player != null && player.isValid && builtInAnim != null)
                {
                    var gesture = AvatarAnimMix.Make(isWinner ? ((Nornerio.CoreData.Hyperlink.Extends.Types.AvatarGesture?)Nornerio.CoreData.Hyperlink.Extends.Types.AvatarGesture.Victory) : ((Nornerio.CoreData.Hyperlink.Extends.Types.AvatarGesture?)Nornerio.CoreData.Hyperlink.Extends.Types.AvatarGesture.Defeat));
                    StartCoroutine(builtInAnim.GestureLoop(player, gesture, 1, 3, () => this != null));
                }
            }
        }
        private void ShowWinEfx(BalanceModel data)
        {
            string userName = string.Empty;
            userName = AppController.Instance.getUserLoginInfo().userName;

            // Matches the logged-in user by name. If no balance matches, the effect keeps its
            // current state.
            var userBalance = Array.Find(data.playerBalances, (t) => { return t.info.Name.Equals(userName); });

            if (userBalance != null)
                m_WinEfxObj.SetActive(userBalance.isWinner);
        }
        #region ModuleUI
        private void ShowOverviewUI()
        {
            DOTween.Kill(STATS_UI_ID);
            _uiRoot.PlayIn().tween.SetId(STATS_UI_ID);
        }
        private void HideOverviewUI()
        {
            DOTween.Kill(STATS_UI_ID);
            _uiRoot.PlayOut().tween.OnComplete(() => _uiRoot.gameObject.SetActive(false)).SetId(STATS_UI_ID);
        }
        #endregion
        private void DelayShowContinue()
        {
            m_ContinueObj.SetActive(true);
        }

        public void OnContinue()
        {
            m_nextCallback();
            Close(BalanceAction.None);
        }

        public void OnNextGame()
        {
            m_nextCallback();
            Close(BalanceAction.Queue);
        }

        public void OnExitRoom()
        {
            // Exiting skips the next-phase callback and only reports the exit action.
            Close(BalanceAction.Exit);
        }

        private void Close(BalanceAction action)
        {
            // Cancels the pending button reveal and the auto-continue, so a manual choice is not
            // followed by the timed one.
            CancelInvoke();
            if (m_ContinueCallback != null)
            {
                m_ContinueCallback(action);
                // Cleared after use, so the action is reported at most once until SetStatistics
                // stores a new callback.
                m_ContinueCallback = null;
            }
        }
    }
}
