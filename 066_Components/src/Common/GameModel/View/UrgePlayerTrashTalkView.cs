/*
 * Lets the local player double-click another seat's region to trigger the model's urge action for
 * that seat index. Triggers come from the inspector, wired in Awake outside the player scene, or
 * from Init, which rebuilds and wires them per seat child. UpdateModel decides whether the whole
 * view or only the click regions follow isShow. It also stores the latest action, which
 * OnPlayerDoubleClick calls with the clicked index.
 */
using GameBase;
using UnityEngine;
using Components;
using Components.PlayerInfo;
using Components.Portrait;
using Components.ServerEvent;
using System;
using Components.Avatar;
using static Components.App;
using Components.User;
using Components.Card;
using GameModel;

namespace Common.GameModel.View
{
    public class UrgePlayerTrashTalkView : ModelingViewInTime<UrgePlayerTrashTalkView.Model> , IPlayerInfoSubView
    {
        [System.Serializable]
        [EventQueueMessage("", "game.common.view")]
        public class Model
        {
            public bool isShow;
            public Action<int> urgePlayerAction;
        }

        /// <summary>
        /// Copied into every trigger when its listener is wired, as the longest gap that still
        /// counts as a double click.
        /// </summary>
        [SerializeField]
        float maxClickIntervalInSecond = 0.3f;

        [Header("人物信息归一化的初始化：")]
        [SerializeField]
        private string viewPath = "UrgeRegion";
        /// <summary>
        /// In the player scene, the view stays active and only the click regions follow isShow.
        /// Otherwise the whole view follows isShow and the regions stay on.
        /// </summary>
        [SerializeField]
        private bool isInPlayerScene;

        [SerializeField]
        private DoubleClickEventTrigger[] doubleClickTriggers;

        Action<int> urgePlayerAction;
        void Awake()
        {
            // In the player scene, wiring is left to Init, which builds the trigger array from the
            // scene's seat children.
            if (!isInPlayerScene)
            {
                AddClickListener();
                ResetClickRegion();
            }
        }

        private void AddClickListener()
        {
            for (int i = 0; i < doubleClickTriggers.Length; i++)
            {
                doubleClickTriggers[i].maxClickIntervalInSecond = maxClickIntervalInSecond;
                // The loop index is copied so that each listener captures its own seat index
                // rather than the shared loop variable.
                int playerViewIndex = i;

                doubleClickTriggers[i].OnDoubleClick.AddListener(()=> 
                {
                    OnPlayerDoubleClick(playerViewIndex);
                });
            }
        }

        private void ResetClickRegion()
        {
            doubleClickTriggers.ForEach(x => x.gameObject.SetActive(false));
        }
        private void UpdateClickRegion(bool isShow)
        {
            doubleClickTriggers.ForEach(x => x.gameObject.SetActive(isShow));
            // Region 0 is always turned off, so the first seat can never be double-clicked.
            doubleClickTriggers[0].gameObject.SetActive(false);
        }

        protected override void UpdateModel(Model model, ref float timeTaken)
        {
            if (isInPlayerScene)
            {
                gameObject.SetActive(true);
                UpdateClickRegion(model.isShow);
            }
            else
            {
                gameObject.SetActive(model.isShow);
                UpdateClickRegion(true);
            }

            // Only the latest model's action is kept; a double click before any model arrives does
            // nothing.
            urgePlayerAction = model.urgePlayerAction;
        }

        public void OnPlayerDoubleClick(int playerViewIndex)
        {
            urgePlayerAction?.Invoke(playerViewIndex);
        }

        public virtual void Init(Transform trans, int playerCount)
        {
            // The trigger array is rebuilt from the children of trans in child order, one per
            // seat, and the listeners are wired on the new triggers.
            doubleClickTriggers = new DoubleClickEventTrigger[playerCount];
            for (int i = 0; i < playerCount; i++)
            {
                doubleClickTriggers[i] = trans.GetChild(i).Find(viewPath).GetComponent<DoubleClickEventTrigger>();
            }
            AddClickListener();
        }
    }
}
