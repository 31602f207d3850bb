/*
 * Central player-panel registry. It keeps the latest PlayerModel per seat index, forwards each
 * model to that seat's panel, and answers per-seat sound lookups from the cached models. A static
 * Instance, set in Awake and cleared in OnDestroy, lets other views such as score and tax displays
 * reach the panels.
 */
using Nornerio.Bamboo.Utils;
using GameBase;
using UnityEngine;
using Components;
using Components.PlayerInfo;
using Components.UI;
using Components.Avatar;
using static Components.App;
using Components.User;
using Components.Card;
using Components.ServerEvent;
using System.Collections.Generic;

namespace Common.GameModel.View
{
    public class PlayerViewHub : ModelingViewInTime<PlayerModel>, IPlayerViewRoot
    {
        public PlayerPanelView[] panels;
        Dictionary<int,PlayerModel> cache = new Dictionary<int, PlayerModel>();

        protected override void UpdateModel(PlayerModel model, ref float timeTaken)
        {
            int idx = model.index;
            // Overwrites or adds an entry, so the cache always holds the newest model for each
            // index.
            if (Cache.ContainsKey(idx))
            {
                Cache[idx] = model;
            }
            else
            {
                Cache.Add(idx, model);
            }

            var view = GetPanel(idx);
            // The model is cached even when no panel exists for this index; it is just not shown.
            if (view != null)
            {
                view.Show(model);
            }
        }

        public PlayerPanelView GetPanel(int viewIdx)
        {

            return panels.SafeGetWithDefault(viewIdx, null);

        }

        public Dictionary<int, PlayerModel> Cache {
            get {
                // The cache is recreated lazily if it is null, so callers never get a null
                // dictionary.
                if(cache == null)
                {
                    cache = new Dictionary<int, PlayerModel>();
                }
                return cache;
            }
        }

        public SoundType GetSoundType(int viewIdx)
        {
            SoundType soundType;
            // Until a model with user info is cached for this seat, the defaults are region "00"
            // and female.
            soundType.regionId = "00";
            soundType.sex = TSex.sxFemale;

            if(Cache.ContainsKey(viewIdx))
            {
                UserData userData = Cache[viewIdx].info;
                if(userData != null)
                {
                    soundType.regionId = userData.UserInfo.SafeRegion().Id;
                    soundType.sex = userData.UserInfo.GetSex();
                }
            }

            return soundType;
        }

        public static PlayerViewHub Instance { get; private set; }

        void Awake()
        {
            Instance = this;
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            Instance = null;
        }

        public Transform getPlayerViewRoot(PlayerSeatModel seatModel, int index)
        {
            // Unlike GetPanel, this indexes panels directly, so an out-of-range index throws.
            // seatModel is not used.
            return panels[index].transform;
        }
    }
}
