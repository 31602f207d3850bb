/*
 * Routes room events for each seat to a per-seat RoomPlayerInfoSprite and to a shared
 * RoomPlayerAvatar. The seat's TSeatType value serves as the index into PlayerInfos. Updates to
 * one seat's info, money, ready state, experience or departure first check that index against
 * PlayerInfos and silently ignore seats out of range. Bulk methods apply one change to every seat
 * sprite. An optional AvatarDetail panel shows a seat's view model while Interactable is set.
 */
using System.Collections.Generic;
using System.Linq;
using Components.UI.VersusScreen;
using Components.Avatar;
using GameBase;
using Nornerio.UI;
using Components.PlayerInfo;
using UnityEngine;

namespace Common
{
    public class RoomPlayerInfoManager : MonoBehaviour
    {
        public RoomPlayerInfoSprite[] PlayerInfos;
        public VersusInfo[] VersusInfos;

        [SerializeField] private RoomPlayerAvatar avatarMgr;
        /// <summary>
        /// Uses the serialized avatar manager when one is assigned and otherwise falls back to
        /// RoomPlayerAvatar.Instance; being virtual, subclasses may supply another source.
        /// </summary>
        protected virtual RoomPlayerAvatar avatars => avatarMgr != null ? avatarMgr : RoomPlayerAvatar.Instance;

        [SerializeField] private AvatarDetail _avatarDetail;

        public bool Interactable { get; set; }

        public void LookAtTable(float delay = 0.5f)
        {
            if (_avatarDetail != null)
            {
                _avatarDetail.Hide(delay);
            }
        }

        public void LookAtSeat(int seatIndex)
        {
            // Clicks are ignored until Interactable is set; the seat index is not range-checked
            // here, so it must lie within whichever array is chosen below.
            if (!Interactable) return;
            if (_avatarDetail != null)
            {
                // VersusInfos takes priority over PlayerInfos whenever it has any entries; the int
                // seat is cast back to TSeatType for the panel.
                if (VersusInfos != null && VersusInfos.Length > 0)
                {
                    _avatarDetail.Show(VersusInfos[seatIndex].model, (TSeatType)seatIndex);
                }
                else if (PlayerInfos != null && PlayerInfos.Length > 0)
                {
                    _avatarDetail.Show(PlayerInfos[seatIndex].model, (TSeatType)seatIndex);
                }
            }
        }

        public void PlayAddExpAnimation(TSeatType st, TGrade oldGrade, TGrade newGrade)
        {
            // Seats outside 0 to PlayerInfos.Length - 1 are ignored; the coroutine runs on this
            // component, so it stops if this object is deactivated.
            if (st < 0 || st >= (TSeatType)PlayerInfos.Length)
            {
                return;
            }
            StartCoroutine(PlayerInfos[(int)st].PlayGradeExpAnimation(oldGrade, newGrade));
        }

        public void UpdatePlayerInfo(TSeatType st, TCharacterBase info)
        {
            // A null info leaves both the sprite and the avatar untouched; otherwise the sprite is
            // filled first, then the avatar is updated from the same record.
            if (info != null)
            {
                if (st < 0 || st >= (TSeatType)PlayerInfos.Length)
                {
                    return;
                }
                PlayerInfos[(int)st].UpdateInfo(info);
                UpdatePlayerAvatar(st, info.m_Avatar, info.AvatarSex);
            }
        }

        public void MakesureAvatars()
        {
            // Reads the avatars property only to run its getter, which resolves the fallback to
            // RoomPlayerAvatar.Instance when no manager is assigned; the value is discarded.
            var r = avatars;
        }

        public void SetAllPlayerIsActive(bool isActive)
        {
            avatars.SetAllPlayerIsActive(isActive);
        }
        public virtual void PlayerOut(TSeatType st)
        {
            if (st < 0 || st >= (TSeatType)PlayerInfos.Length)
            {
                return;
            }
            // A player leaving clears both the seat sprite and that seat's avatar, unlike
            // ClearAll, which resets the sprites only.
            PlayerInfos[(int)st].PlayerOut();
            avatars.Clear(st);
        }

        public void ClearAll()
        {
            foreach (var sp in PlayerInfos)
            {
                sp.PlayerOut();
            }
        }

        public void UpdatePlayerAvatar(TSeatType st, AvatarItemSet avatar, TSex sex)
        {
            // A null item set changes nothing, while a non-null but empty set removes the seat's
            // avatar; the seat is passed to the avatar manager without a range check.
            if (avatar == null)
            {
                return;
            }
            if (!avatar.isEmpty)
            {
                avatars.UpdatePlayerAvatar(st, avatar, sex, true);
            }
            else
            {
                avatars.Clear(st);
            }
        }


        public void UpdateMoney(TSeatType st, long money)
        {
            if (st < 0 || st >= (TSeatType)PlayerInfos.Length)
            {
                return;
            }
            PlayerInfos[(int)st].UpdateMoney(money);
        }

        public void SetIsBattle(bool isBattle)
        {
            foreach (var sp in PlayerInfos)
            {
                sp.SetIsBattle(isBattle);
            }
        }

        public void UpdateReadyState(TSeatType st, bool isReady)
        {
            if (st < 0 || st >= (TSeatType)PlayerInfos.Length)
            {
                return;
            }
            PlayerInfos[(int)st].UpdateReadyState(isReady);
        }

        public bool IsAllSeatHasPlayer()
        {
            foreach (var sp in PlayerInfos)
            {
                // A seat counts as occupied when its name text is non-empty; PlayerOut blanks that
                // text, so a vacated seat makes this return false, and an empty PlayerInfos array
                // returns true.
                if (string.IsNullOrEmpty(sp.textName.text))
                {
                    return false;
                }
            }
            return true;
        }

        public void ResetAllReadyStates()
        {
            foreach (var sp in PlayerInfos)
            {
                sp.UpdateReadyState(false);
            }
        }

        /// <summary>
        /// Projected lazily, so each enumeration reads the sprites' models as they are at that
        /// moment, in seat order.
        /// </summary>
        public IEnumerable<PlayerInfoViewModel> PlayerInfoViewModels => PlayerInfos.Select(pi => pi.model);
    }
}
