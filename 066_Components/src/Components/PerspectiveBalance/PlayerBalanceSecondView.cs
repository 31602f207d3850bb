/*
 * Fills one player's settlement panel from a PlayerBalanceSecondModel: flag entries, balance
 * items, a win or loss background, then player info through SetPlayerInfo. When a main camera
 * exists, it points the canvas and the look-at tool at it. It also removes entries left by earlier
 * ShowAppendBalance calls. ShowAppendBalance adds further entries by cloning an inactive template
 * under appendRoot.
 */
using System;
using Common.GameModel;
using Components.Attributes;
using Components.Balance;
using Components.Cam;
using Components.PlayerInfo;
using Components.UI;
using DG.Tweening;
using GameBase;
using Nornerio.ClojureTool;
using UnityEngine;
using UnityEngine.UI;

namespace Components.PerspectiveBalance
{
    public class PlayerBalanceSecondView : MonoBehaviour
    {
        [SerializeField]
        private PlayerPanelView playerPanelView;
        [SerializeField]
        private PlayerFlagDataViewManager playerFlagViewManager;
        [SerializeField]
        private BalanceItemViewManager balanceItemViewManager;
        [SerializeField] 
        private PlayerInfoChangesView playerInfoChangesView; 
        [SerializeField]
        private Components.Balance.BackgroundUpdater backgroundUpdater;

        public Transform FlyAnimAnchor;
        public Transform FlyScoreAnimAnchor;

        [Header("UI需朝向镜头")]

        [SerializeField]
        private Canvas uiCanvas;
        [SerializeField]
        private LookAtCameraTool lookAtTool;

        // 追加钱币
        [SerializeField] 
        private PlayerFlagDataView appendPrefab;
        [SerializeField] 
        private Transform appendRoot;

        /// <summary>
        /// The template stays inactive so it is never seen itself; each clone is switched on in
        /// ShowAppendBalance.
        /// </summary>
        private void Awake() {
            // 设置Append预制体 非激活状态
            appendPrefab.gameObject.SetActive(false);
        }

        public void Show(PlayerBalanceSecondModel playerBalanceSecondModel)
        {
            gameObject.SetActive(true);

            // 展示角色结算额外信息
            playerFlagViewManager.Show(playerBalanceSecondModel.playerFlagDatas);

            // 展示角色结算基础信息
            balanceItemViewManager.Show(playerBalanceSecondModel.balanceItems);

            // 是否胜利，改变背景图片
            backgroundUpdater.UpdateBackground(playerBalanceSecondModel.isWon);

            // 展示玩家头像等基础信息(金钱、等级为变化前的)
            SetPlayerInfo(playerBalanceSecondModel);

            // FindInstance may be null; the null-conditional then gives a null camera, and the
            // camera setup below is skipped.
            var mainCamera = CameraManager.FindInstance?.CurrentMainCamera;
            
            // 设置UI朝向的镜头
            if (mainCamera != null && lookAtTool != null)
            {
                lookAtTool.cameraTrans = mainCamera.transform;
                if (uiCanvas != null)
                {
                    uiCanvas.worldCamera = mainCamera;
                }
            }

            // 销毁所有除模板外的所有子对象
            foreach (Transform t in appendRoot)
            {
                if (t != appendPrefab.transform)
                {
                    // Unity defers Destroy to the end of the frame, so the children are still
                    // present while this loop runs. The template is skipped because it may sit
                    // under appendRoot.
                    UnityEngine.Object.Destroy(t.gameObject);
                }
            }
        }
        
        public void SetPlayerInfo(PlayerBalanceSecondModel playerBalanceSecondModel) {
            
            playerPanelView.Show(playerBalanceSecondModel.playerModelBeforeBalance);
            
            // 判断是否为主玩家
            var isMainPlayer = playerBalanceSecondModel.seat == TSeatType.stBottom;

            // 隐藏金钱和等级（银行场）
            if (!isMainPlayer || playerBalanceSecondModel.isHideMoneyAndExp) {
                // For example, the stBottom seat with isHideMoneyAndExp false keeps money and
                // level; any other seat, or a set hide flag, hides both.
                playerPanelView.HideMoney();
                playerPanelView.HideLevel();
            }

            // 银行场会出现的情况
            if (!playerBalanceSecondModel.isHideMoneyAndExp) {
                // isMainPlayer is passed as updatePlayerPanelAfterAnim, so only the bottom seat's
                // panel receives the final money and level after the animations.
                playerInfoChangesView.Show(playerBalanceSecondModel.playerInfoChangesModel, isMainPlayer); 
            }
            else {
                playerInfoChangesView.HideMoney();
            }

            if (playerBalanceSecondModel.isScore) {
                // The panel first shows the old score, and UpdateScore then counts it by
                // scoreChange. playerInfoChangesModel must be set when isScore is true.
                playerPanelView.ShowScore(playerBalanceSecondModel.playerInfoChangesModel.oldScore);
                playerInfoChangesView.UpdateScore(playerBalanceSecondModel.playerInfoChangesModel.oldScore, playerBalanceSecondModel.playerInfoChangesModel.scoreChange, isMainPlayer);
            }
            else {
                playerInfoChangesView.HideScore();
            }
        }
        
        public void Hide()
        {
            gameObject.SetActive(false);
        }

        public void Reset() {
            playerInfoChangesView.Reset();
        }

        public void ShowAppendBalance(PlayerFlagData appendData) {
            // Every call adds another clone; clones pile up until the next Show destroys them.
            var view = UnityEngine.Object.Instantiate(appendPrefab, appendRoot);

            view.gameObject.SetActive(true);
            view.Show(appendData);
        }
    }
}
