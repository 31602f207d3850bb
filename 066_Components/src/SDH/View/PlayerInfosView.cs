/*
 * Pushes room player data into per-seat info panels and avatars. A hideInfo model hides every
 * panel. Otherwise each non-null player updates that seat's avatar and starts a coroutine that
 * applies the base info, waits the pause it returns, and then applies the change set. Seats index
 * _infos directly by their integer value, and avatars falls back to the shared RoomPlayerAvatar
 * instance when none is assigned.
 */
using System.Collections;
using Common;
using Components;
using Components.Avatar;
using Components.PlayerInfo;
using Components.UI.VersusScreen;
using GameBase;
using UnityEngine;
using Attributes = Components.Attributes;

namespace SDH.View
{
    [PrettyLog.Provider("PlayerInfos", "view", "yellow", "lime")]
    public class PlayerInfosView : ModelingViewInTime<RoomPlayersModel>
    {
        [SerializeField] private VersusInfo[] _infos;
        [SerializeField, Attributes.AllowNone] private RoomPlayerAvatar _avatarMgr;
        [SerializeField, Attributes.AllowNone] private AvatarDetail _avatarDetail;

        [TestModel]
        public RoomPlayersModel testModel;

        protected virtual RoomPlayerAvatar avatars => _avatarMgr ?? RoomPlayerAvatar.Instance;

        protected override void UpdateModel(RoomPlayersModel model, ref float timeTaken)
        {
            if (model.hideInfo)
            {
                foreach (var v in _infos)
                    v.gameObject.SetActive(false);
            }
            else
            {
                foreach (var player in model.players)
                {
                    if (player != null)
                    {
                        UpdateAvatar(player.seat, player.info);
                        // Each player gets its own coroutine, so the updates for different seats
                        // play in parallel.
                        StartCoroutine(UpdatePlayerCo(player));
                    }
                    
                }
            }
        }

        private VersusInfo GetInfo(TSeatType seat)
        {
            // An out-of-range seat gives null, and the coroutine then stops without touching any
            // panel.
            return (int) seat < 0 || (int) seat >= _infos.Length ? null : _infos[(int) seat];
        }

        private IEnumerator UpdatePlayerCo(PlayerInfoModel player)
        {
            var vi = GetInfo(player.seat);
            if (vi == null)
                yield break;

            var pause = 0f;
            if (player.info != null)
            {
                // The panel returns how long its update takes, and the change set is applied after
                // that. For example, a return of 0.5 delays the changes by half a second.
                pause = vi.UpdateModel(player.info);
            }

            if (pause > 0f)
                yield return new WaitForSeconds(pause);

            if (player.changes != null)
                vi.UpdateModel(player.changes);
        }

        private void UpdateAvatar(TSeatType seat, PlayerInfoViewModel model)
        {
            if (avatars == null)
                return;

            // A missing model, a missing avatar, or an avatar flagged empty clears the seat
            // instead of updating it.
            if (model == null || model.Avatar == null || model.Avatar.isEmpty)
                avatars.Clear(seat);
            else
                avatars.UpdatePlayerAvatar(seat, model.Avatar, model.Sex, true);
        }

        public void LookAtTable(float delay = 0.5f)
        {
            if (_avatarDetail != null)
                _avatarDetail.Hide(delay);
        }

        public void LookAtSeat(int seatType)
        {
            if (_avatarDetail != null)
            {
                // Unlike GetInfo, this indexes _infos without a range check, so seatType must be a
                // valid panel index.
                var avatarModel = _infos[seatType].model;
                _avatarDetail.Show(avatarModel, (TSeatType)seatType);
            }
        }
    }
}
