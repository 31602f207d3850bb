/*
 * Builds one panel per player for a seat layout and then moves single panels between anchor
 * positions. A seat model that differs from the last one destroys the old panels. It then rebuilds
 * the angle lookup from config and gives this object to the intro view. Next it creates the panels
 * and publishes them through the PlayerViewHub singleton. Creating the panels also initializes
 * every IPlayerInfoSubView under the sub-view root with this transform and the player count. A
 * toggler model moves one panel to the anchor for its view type. It depends on a seat model having
 * arrived first, since it reads both the lookup table and the published panels.
 */
using Components.Cinematics;
using Components.EditorExtension;
using Common;
using Common.GameModel;
using Common.GameModel.View;
using UnityEngine;
using Components.UI;
using DG.Tweening;
using GameBase;

namespace Components.PlayerInfo
{
    public class PlayerInfosInitView : ModelingViewInTime<PlayerSeatModel, PlayerViewTogglerModel>
    {
        [SerializeField]
        private readonly float animTime = 0.5f;


        [SerializeField]
        private Transform m_PlayerInfoSubViewsRoot;

        [SerializeField]
        private GameIntroView m_GameIntroView;

        [SerializeField]
        PlayerSeatsConfig config;

        /// <summary>
        /// Maps panel index i to the angle seat key used by config.Get; it is rebuilt for each new
        /// seat layout.
        /// </summary>
        int[] angleIdxLookupTabel;

        /// <summary>
        /// Nullable, so the first seat model always builds panels and only later ones are compared.
        /// </summary>
        PlayerSeatModel? _playerSeatModel;

        PlayerViewHub m_PlayerViewHub { get { return PlayerViewHub.Instance; } }

        protected override void UpdateModel(PlayerSeatModel model, ref float timeTaken)
        {
            if (_playerSeatModel != null)
            {
                // Equality compares seatType and playerCount, so repeating the same layout keeps
                // the existing panels.
                if (model.Equals(_playerSeatModel)) return;
                PlayerPanelView[] panels = m_PlayerViewHub.panels;
                // When panels is null, i < null is false and the loop does nothing.
                for (int i = 0; i < panels?.Length; i++)
                {
                    // Destroy takes effect only at the end of the frame. Detaching first removes
                    // the old panels from the hierarchy at once, so sub-views reading children by
                    // index during this rebuild see only the new panels.
                    panels[i].transform.SetParent(null);
                    Destroy(panels[i].gameObject);
                }
            }
            _playerSeatModel = model;
            // The returned array must have at least playerCount entries, one for each panel
            // created below.
            angleIdxLookupTabel = config.GetAngleSeats(model);

            //传递主体，用于开场动画解析player数量信息
            m_GameIntroView.SecondaryGameObject = this.gameObject;

            PlayerPanelView[] view = CreatePlayerViews(model.playerCount);
            m_PlayerViewHub.panels = view;
        }


        protected override void UpdateModel(PlayerViewTogglerModel model, ref float timeTaken)
        {
            //更新界面
            UpdatePlayerViewLayout(model);
        }

        PlayerPanelView[] CreatePlayerViews(int playerCount)
        {
            PlayerPanelView[] views = new PlayerPanelView[playerCount];
            for (int i = 0; i < playerCount; i++)
            {
                PlayerUIConfig cfg = config.Get(angleIdxLookupTabel[i]);
                PlayerPanelView view = Instantiate(cfg.prefab);
                // SetParent keeps the world transform by default, so the local scale, rotation and
                // position are reset right after.
                view.transform.SetParent(transform);
                view.transform.localScale = Vector3.one;
                view.transform.localEulerAngles = Vector3.zero;
                view.transform.localPosition = Vector3.zero;

                RectTransform rect = view.transform as RectTransform;
                // anchorType packs anchorMin in x,y and anchorMax in z,w.
                rect.anchorMin = new Vector2(cfg.anchorType.x, cfg.anchorType.y);
                rect.anchorMax = new Vector2(cfg.anchorType.z, cfg.anchorType.w);

                // Every new panel starts at its FullyVisible anchor position.
                rect.anchoredPosition3D = cfg.GetAnchorPos(ViewType.FullyVisible);

                // 注入头像管理器
                view.avatarMgr = Common.RoomPlayerAvatar.GetInstance(false);

                views[i] = view;
            }

            //寻找人物信息归一化的类
            var playerInfoSubViews = m_PlayerInfoSubViewsRoot.GetComponentsInChildren<IPlayerInfoSubView>(true);
            foreach (var item in playerInfoSubViews)
            {
                // The panels were just added as children of this transform in seat order, which is
                // how sub-views such as the bubble hub find them by child index.
                item.Init(transform, playerCount);
            }

            return views;
        }

        void UpdatePlayerViewLayout(PlayerViewTogglerModel model)
        {
            // model.index selects both the panel and its angle seat entry, so it must be below the
            // current player count.
            RectTransform rectTrans = m_PlayerViewHub.panels[model.index].transform as RectTransform;
            Vector3 anchorPos = config.Get(angleIdxLookupTabel[model.index]).GetAnchorPos(model.viewType);
            if (model.showAnim)
            {
                rectTrans.DOAnchorPos3D(anchorPos, animTime);
            }
            else
            {
                rectTrans.anchoredPosition3D = anchorPos;
            }
        }
    }

    [System.Serializable]
    public struct PlayerSeatModel
    {
        public PlayerSeatType seatType;
        public int playerCount;

        /// <summary>
        /// Value equality over both fields, which lets an unchanged layout be detected when the
        /// model arrives again.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is PlayerSeatModel)) return false;
            PlayerSeatModel model = (PlayerSeatModel)obj;
            return seatType == model.seatType && playerCount == model.playerCount;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
