/*
 * Plays scripted avatar animations as coroutines: the mahjong win actions, a repeating gesture
 * loop and a randomized standing idle. Each routine starts a mix through the avatar's anim player
 * and yields either on a WaitForSignal fired from the animation's kill callback or on random
 * waits. The win routines also take over a camera from CameraManager while the animation runs and
 * release it later. The last enabled instance is exposed through Current.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Cinemachine;
using Components.Cam;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using UniRx;
using UnityEngine;
using ViewComponents.Async;
using ViewComponents.Runtime.Script.Ext;

namespace Components.Avatar
{
    public class AvatarBuiltInAnim : MonoBehaviour
    {
        public static AvatarBuiltInAnim Current { get; private set; }

        private void Awake()
        {
            // Current is set from Awake, so whichever instance wakes last wins and the value stays
            // null until one has woken.
            Current = this;
        }

        /// <summary>
        /// Destroys every tracked object and empties the list.
        /// </summary>
        public void Clear()
        {
            foreach (var obj in m_cacheObjs)
            {
                GameObject.Destroy(obj);
            }

            m_cacheObjs.Clear();
        }

        [SerializeField]
        private GameObject PaiMj_Effect_Prefab;
        [SerializeField]
        private Vector3 PaiMj_OffsetPos = new Vector3(0, 0, -0.28f);
        [SerializeField]
        private Vector3 PaiMj_OffsetRot = new Vector3(30, 9, 107);

        /// <summary>
        /// Range in seconds, x as minimum and y as maximum, for the pause between GestureLoop
        /// cycles.
        /// </summary>
        [SerializeField]
        private Vector2 loopDuration = new Vector2(10, 20);
        /// <summary>
        /// Range in seconds, x as minimum and y as maximum, for how long each StandIdle pose is
        /// held before the next roll.
        /// </summary>
        [SerializeField]
        private Vector2 standIdleDuration = new Vector2(10, 20);

        private List<GameObject> m_cacheObjs = new List<GameObject>();

        public IEnumerator PaiMJ(Mahjong.WindDirection seat, AvatarPlayer winnerAvatar, Mahjong.Tile winTile,
            Vector3 destination, Action keyAction = null)
        {
            // With a null or invalid winner the coroutine ends at once, and keyAction is never
            // invoked.
            if (winnerAvatar != null && winnerAvatar.isValid)
            {
                var tile = winTile.transform;
                
                // The winning tile stays hidden while the avatar plays the slap animation and
                // reappears at the destination when the animation event fires.
                tile.gameObject.SetActive(false);

                var cm = CameraManager.CurrentInstance;
                var camPreset = CameraPresetHelper.RoomAvatarSlope((int) seat);
                var cam = cm.CameraIdHub.GetCamera(camPreset);
                cm.Require(cam);

                _ = winnerAvatar.poi[AvatarPoi.Interest.IndexFingerTipR];

                // Runs at the MJ_Win_PiaPai animation event: it releases the seat camera, waits
                // for the end of the frame, then moves and shows the tile, spawns the effect there
                // and finally calls keyAction.
                async void PlayTileTransform()
                {
                    cm.Dispose(cam);
                    await new WaitForEndOfFrame();

                    // The Unity bool check skips the tile work if the tile was destroyed during
                    // the animation, but keyAction still runs.
                    if (tile)
                    {
                        tile.position = destination;
                        tile.gameObject.SetActive(true);

                        if (PaiMj_Effect_Prefab != null)
                        {
                            var effectObj = Instantiate(PaiMj_Effect_Prefab);

                            effectObj.transform.position = tile.position;
                            effectObj.transform.localScale = PaiMj_Effect_Prefab.transform.localScale;
                        }
                    }

                    keyAction?.Invoke();
                }

                Action cb = () => PlayTileTransform();
                var signal = new WaitForSignal();
                winnerAvatar.anim
                    .Play(AvatarAnimMix.Make(AvatarGesture.Double, null, null, "mj_pia")
                        .AddEventCallback(AvatarConstants.AnimEvents.MJ_Win_PiaPai, cb, cb)
                        .OnKill(_ =>
                        {
                            signal.Trigger();
                        }), true);
                // The coroutine resumes only when the animation is killed, which is after the tile
                // has been placed whenever the event fired first.
                yield return signal;
            }
        }

        /// <summary>
        /// Plays the "mj_tui" animation, calls keyAction at the MJ_Win_TuiPai event, and calls
        /// endAction when the animation is killed. When isSelf is true it also holds the room main
        /// camera, with the screen-adapted lens, until the animation ends.
        /// </summary>
        public IEnumerator TuiMJ(AvatarPlayer player, Action keyAction, bool isSelf, Action endAction = null)
        {
            Action cb = () =>
            {
                if (keyAction != null)
                {
                    keyAction();
                }
            };

            var signal = new WaitForSignal();
            player.anim
                .Play(AvatarAnimMix.Make(AvatarGesture.Double, null, null, "mj_tui")
                    .AddEventCallback(AvatarConstants.AnimEvents.MJ_Win_TuiPai, cb, cb).OnKill(_ =>
                    {
                        endAction?.Invoke();
                        signal.Trigger();
                    }), true);
            // Camera work starts right after the animation is started and before the first yield,
            // so the switch happens in the same frame.
            var cm = CameraManager.FindInstance;
            var camPreset = new CameraPreset(CameraPresetType.RoomSafeMainCamera, 0);
            var cam = cm.CameraIdHub.GetCamera(camPreset);
            if (isSelf)
            {
                if (cam.CameraEntity is CinemachineVirtualCamera vCamera)
                {
                    vCamera.m_Lens = cm.CameraIdHub.AdapterScreenLensSettings;
                }

                cm.Require(cam);
            }

            yield return signal;

            if (isSelf)
            {
                cm.Dispose(cam);
            }
        }

        public IEnumerator GestureLoop(AvatarPlayer player, AvatarGesture gesture, string key, Func<bool> checkRunningDlg)
        {
            yield return GestureLoop(player, AvatarAnimMix.Make(gesture, null, null, key), loopDuration.x, loopDuration.y,
                checkRunningDlg);
        }

        /// <summary>
        /// Replays mix, waiting for it to complete, then pauses for a random time between
        /// minDuration and maxDuration. checkRunningDlg is only checked before each cycle, so a
        /// stop request is honoured after the current play and pause. A null delegate ends the
        /// routine at once.
        /// </summary>
        public IEnumerator GestureLoop(AvatarPlayer player, AvatarAnimMix mix, float minDuration, float maxDuration,
            Func<bool> checkRunningDlg)
        {
            if (checkRunningDlg == null)
            {
                yield break;
            }

            while (checkRunningDlg())
            {
                yield return player.anim.Play(mix, true).WaitForCompletion();
                yield return new WaitForSeconds(UnityEngine.Random.Range(minDuration, maxDuration));
            }
        }

        public IEnumerator StandIdle(AvatarPlayer player, Func<bool> checkRunningDlg)
        {
            if (checkRunningDlg == null)
            {
                yield break;
            }

            string dirKey = null;
            while (checkRunningDlg())
            {
                AvatarGesture gesture;
                // The roll is 0 to 99. Above 30 gives a turning idle: 31 to 65 picks "left" and 66
                // to 99 picks "right", but an existing direction is kept, so the avatar keeps
                // turning one way until a roll of 30 or less resets it. A low roll gives no
                // direction, with Stand on even rolls and Disc on odd ones. Example: dirKey null
                // and roll 80 gives Disc, "right", Stand_idle_rot; a later roll of 40 still keeps
                // "right".
                int rand = UnityEngine.Random.Range(0, 100);
                if (rand > 30)
                {
                    gesture = AvatarGesture.Disc;
                    if (dirKey != "left" && dirKey != "right")
                        dirKey = rand > 65 ? "right" : "left";
                }
                else
                {
                    dirKey = null;
                    gesture = rand % 2 == 0 ? AvatarGesture.Stand : AvatarGesture.Disc;
                }

                var stance = string.IsNullOrEmpty(dirKey) ? AvatarStance.Stand_idle : AvatarStance.Stand_idle_rot;
                // The direction key is used for both the gesture key and the stance key. The play
                // call is not awaited, so the pose is replaced after the random hold even if it
                // has not finished.
                player.anim.Play(AvatarAnimMix.Make(gesture, stance, null, dirKey, dirKey), true);
                yield return new WaitForSeconds(
                    UnityEngine.Random.Range(standIdleDuration.x, standIdleDuration.y));
            }
        }
    }
}
