/*
 * Positions each seat's avatar either at a table seat spot or at one of the shared waiting spots,
 * and plays spawn and despawn effects when an avatar appears somewhere new. Seat spots are found
 * by table angle when seatSpotCfg has entries, and otherwise by seat index into seatSpots.
 * _avatarLocations records each seat's current spot and _waitingAvatars records which avatar holds
 * each waiting spot; PlaceAvatar keeps both in step. A new avatar goes to a waiting spot only if
 * its seat has no location yet, and BlinkByTable or BlinkAllByTable later move avatars to the
 * table.
 */
using System.Collections.Generic;
using System.Linq;
using Cheers;
using Common.GameModel.View;
using GameBase;
using UnityEngine;

namespace Components.Avatar
{
    public class AvatarPlacer : MonoBehaviour
    {
        [System.Serializable]
        public struct SeatSpotConfig
        {
            public int angle;
            public Transform trans;
        }
        
        [TooltipAttribute("3D形象缩放比例")]
        [SerializeField]
        private float scaleInScene = 1;
        
        [TooltipAttribute("默认摄影机尺寸")]
        [SerializeField]
        private float defaultCameraSize = 0.8f;

        [Header("场景相关设置设置")]
        [SerializeField]
        private SeatSpotConfig[] seatSpotCfg;
        
        [TooltipAttribute("桌子旁的座位位置")]
        [SerializeField]
        private Transform[] seatSpots;

        [SerializeField]
        private bool useWaitSpots = false;

        [TooltipAttribute("场景内的等待位置，如果没有或不足会用座位位置代替")]
        [SerializeField]
        private Transform[] waitSpots;

        [Header("进场特效")]
        [SerializeField]
        private ParticleSystem spawnFxPrefab;
        [SerializeField]
        private ParticleSystem despawnFxPrefab;

        /// <summary>
        /// Maps a seat number to the spot its avatar was last placed at; a missing or null entry
        /// means the avatar is not yet placed.
        /// </summary>
        private Dictionary<int, Transform> _avatarLocations = new Dictionary<int, Transform>();


        /// <summary>
        /// Parallel to waitSpots: slot i holds the avatar standing at waitSpots[i], or null if
        /// free. It is created on the first request.
        /// </summary>
        private AvatarPlayer[] _waitingAvatars;
        
        private Common.RoomPlayerAvatar avatars => Common.RoomPlayerAvatar.GetInstance(false);
        private AvatarPlayer GetAvatar(TSeatType seat) => avatars.Avatars[(int)seat];

        /// <summary>
        /// Returns -1 when waiting spots are off or the avatar holds no slot.
        /// </summary>
        private int GetUsedWaitSpotIndex(AvatarPlayer avatar)
        {
            if (!useWaitSpots)
                return -1;
            if (avatar == null || _waitingAvatars == null || _waitingAvatars.Length == 0)
                return -1;
            return System.Array.IndexOf(_waitingAvatars, avatar);
        }
        
        /// <summary>
        /// An avatar that already holds a slot keeps it. Otherwise a random free slot is picked;
        /// with slots 1 and 3 free, each has even odds. -1 makes the caller fall back to the seat
        /// spot. The slot is claimed later, in PlaceAvatar.
        /// </summary>
        private int RequestWaitSpotIndex(TSeatType seat)
        {
            if (!useWaitSpots || waitSpots == null || waitSpots.Length == 0)
                return -1;

            if (_waitingAvatars == null)
            {
                _waitingAvatars = new AvatarPlayer[waitSpots.Length];
            }
            var avatar = GetAvatar(seat);
            var waitSpotIdx = GetUsedWaitSpotIndex(avatar);
            if (waitSpotIdx >= 0)
                return waitSpotIdx;

            var emptyIndices = new List<int>();
            _waitingAvatars.ForEach((ows, i) =>
            {
                if (ows == null)
                    emptyIndices.Add(i);
            });

            if (emptyIndices.Count == 0)
                return -1;

            return emptyIndices.ElementAt(UnityEngine.Random.Range(0, emptyIndices.Count));
        }

        private Transform GetWaitingSpot(TSeatType seat)
        {
            var spot = GetSeatSpotTrans(seat);
            var waitSpotIdx = RequestWaitSpotIndex(seat);
            if (waitSpotIdx >= 0)
                spot = waitSpots[waitSpotIdx];
            return spot;
        }

        private Transform GetSeatSpotTrans(TSeatType seat)
        {
            if (seatSpotCfg.Length > 0)
            {
                var angle = TableUtils.ViewSeatToAngleIdx((int)seat);
                // Array.Find over this struct array returns a default entry with a null trans when
                // no angle matches; that case is logged and null is returned.
                var cfg = System.Array.Find(seatSpotCfg, t => t.angle == angle);
                if (cfg.trans == null)
                {
                    global::DebugWrapper.LogError($"错误：AvatarPlacer#seatSpotCfg中找不到角度为{angle}的配置");
                }

                return cfg.trans;
            }
            if ((int)seat < 0 || (int)seat >= seatSpots.Length)
                return null;
            return seatSpots[(int)seat];
        }

        /// <summary>
        /// Frees the avatar's old waiting slot when it moves elsewhere and claims the new slot when
        /// spot is a waiting spot, then moves and scales the avatar's parent. The render camera
        /// size follows the scale, e.g. 0.8 × 1.5 = 1.2.
        /// </summary>
        private AvatarPlayer PlaceAvatar(TSeatType seat, Transform spot)
        {
            var avt = GetAvatar(seat);
            if (useWaitSpots)
            {
                int waitIdx = GetUsedWaitSpotIndex(avt);
                if (waitIdx >= 0 && spot != waitSpots[waitIdx])
                {
                    _waitingAvatars[waitIdx] = null;
                }

                waitIdx = System.Array.IndexOf(waitSpots, spot);
                if (waitIdx >= 0)
                {
                    _waitingAvatars[waitIdx] = avt;
                }
            }
            var viewParent = avt.transform.parent;
            viewParent.SetPositionAndRotation(spot.position, spot.rotation);
            viewParent.localScale = Vector3.one * scaleInScene;
            avatars.CameraRenders[(int)seat].orthographicSize = defaultCameraSize * scaleInScene;
            _avatarLocations[(int)seat] = spot;
            return avt;
        }

        public void BlinkTo(TSeatType seat, Transform dest)
        {
            // Effects play only when the seat has no recorded spot or a different one. Despawn
            // also needs a previous spot, so a first placement plays only the spawn effect.
            var needSpawnEffect = !_avatarLocations.TryGetValue((int)seat, out var last) || last != dest;;
            if (needSpawnEffect && last != null)
            {
                PlayDespawnFx(GetAvatar(seat));
            }

            var avt = PlaceAvatar(seat, dest);

            if (needSpawnEffect)
            {
                PlaySpawnFx(avt);
            }
        }
        
        public void BlinkByTable(TSeatType seat)
        {
            var spot = GetSeatSpotTrans(seat);
            if (spot == null)
                return;
            BlinkTo(seat, spot);
        }

        [ClickMe]
        public void BlinkAllByTable()
        {
            // With angle config the loop runs over the player panels; otherwise it runs over the
            // avatars.
            if (seatSpotCfg.Length > 0)
            {
                for (int i = 0; i < PlayerViewHub.Instance.panels.Length; i++)
                {
                    BlinkByTable((TSeatType)i);
                }
                return;
            }
            if (seatSpots == null)
                return;
            for (int i = 0; i < avatars.Avatars.Count; i++)
            {
                BlinkByTable((TSeatType)i);
            }
        }

        public void PlaySpawnFx(AvatarPlayer avatar)
        {
            if (avatar == null)
                return;
            avatar.PlayAvatarFx(spawnFxPrefab, true);
        }

        public void PlayDespawnFx(AvatarPlayer avatar)
        {
            if (avatar == null)
                return;
            avatar.PlayAvatarFx(despawnFxPrefab, false);
        }

        /// <summary>
        /// Only an avatar with no recorded spot is placed, at a waiting spot; an avatar that is
        /// already placed stays where it is.
        /// </summary>
        public void OnAvatarUpdated(TSeatType seat, AvatarPlayer avatar)
        {
            if (!_avatarLocations.TryGetValue((int)seat, out var loc) || loc == null)
            {
                BlinkTo(seat, GetWaitingSpot(seat));
            }
        }
    
        /// <summary>
        /// Only plays the despawn effect; the seat's recorded spot and waiting slot are left
        /// unchanged.
        /// </summary>
        public void OnAvatarCleared(TSeatType seat, AvatarPlayer avatar)
        {
            PlayDespawnFx(avatar);
        }
    }
}
