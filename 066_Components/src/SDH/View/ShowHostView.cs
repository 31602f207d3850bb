/*
 * Shows which suit was declared host by placing a suit marker taken from hostPrefabs. For a live
 * declaration, it plays the declaring avatar's throw gesture and holds the marker at the avatar's
 * fingertip. Two coroutines then throw it to that seat's spot and move it to hostRoot's origin,
 * holding a close-up camera during the throw when the camera type asks for one. A history entry
 * only shows the marker with its shadow at local zero, and a reset model only hides the current
 * marker. hostObj remembers the last marker shown so the next model can hide it first.
 */
using System;
using System.Collections;
using Components;
using static Components.App;
using Components.Avatar;
using Components.Cam;
using DG.Tweening;
using GameBase;
using Nornerio.CoreData.StoredItem.Extends.Camera;
using UnityEngine;
using CameraType = Nornerio.CoreData.StoredItem.Extends.Camera.CameraType;

namespace SDH.View
{
    public class ShowHostView : ModelingViewInTime<ShowHostView.Model>
    {
        [Serializable]
        public struct Model
        {
            public bool reset;
            public TSeatType seat;
            public ChinesePokerAI.SDH.TCardHostType hostType;
            public bool isHistory;

            public PlayerVoiceInfo voiceInfo;

            public CameraType cameraType;
        }
        
        [SerializeField] private string animKey = "poker_dhs";
        
        [Tooltip("最终停留在的位置")]
        [SerializeField] private Transform hostRoot;
        [Tooltip("各家丢的位置")]
        [SerializeField] private Transform[] hostThrowPos;
        [SerializeField] private HostObject[] hostPrefabs;

        [Header("动画参数配置")]
        [Tooltip("从手上丢到牌桌上用时")]
        [SerializeField] private float throwTime = 0.3f;
        [Tooltip("从丢的地方飞到牌桌左上角用时")]
        [SerializeField] private float flyTime = 0.4f;
        [Tooltip("丢在桌上后停顿时间")]
        [SerializeField] private float pauseTime = 0.2f;

        [SerializeField] private Vector3 hostInHandOffset;
        [SerializeField] private Vector3 hostInHandRot;
        [Tooltip("1阶段动画曲线")]
        [SerializeField] private Ease throwEase;
        [Tooltip("2阶段动画曲线")]
        [SerializeField] private Ease flyEase;

        private HostObject hostObj;

        protected override void UpdateModel(Model model, ref float timeTaken)
        {
            // The previously shown marker is hidden before anything else, including on reset.
            if (hostObj != null)
            {
                hostObj.gameObject.SetActive(false);
            }
            
            if (model.reset)
            {
                timeTaken = 0f;
                return;
            }

            // The marker is picked by the host type's integer value, so hostPrefabs must follow
            // TCardHostType's order. The referenced object itself is moved and reused, not cloned.
            hostObj = hostPrefabs[(int) model.hostType];

            if (!model.isHistory)
            {
                SDHAudioSourceMgr.Instance?.PlayChoostHost(model.seat, model.hostType, model.voiceInfo);
                // timeTaken is not set on this path, so it keeps the value passed in and does not
                // cover the throw.
                StartCoroutine(PlayThrowHostAnim(model.seat, hostObj, model.cameraType));
            }
            else
            {
                hostObj.Reset(true);
                hostObj.transform.localPosition = Vector3.zero;
                timeTaken = 0f;
            }
        }

        private IEnumerator PlayThrowHostAnim(TSeatType seat, HostObject host, CameraType cameraType)
        {
            //挥手动画
            yield return AvatarAnimHelper.Run((int)seat, new AvatarAnimHelper.AvatarAnimParameter(Nornerio.CoreData.Hyperlink.Extends.Types.AvatarGesture.Throw, animKey, "Win_DiuPaiFinish"),
                avatar =>
                {
                    // The close-up camera is required here and disposed in ThrowHostAnim2 once the
                    // marker lands, so it is held only for the throw.
                    var irp = GetCamera(cameraType, (int) seat);
                    if (irp != null)
                        CameraManager.CurrentInstance.Require(irp);

                    // The shadow stays hidden while the marker is in the hand. ThrowHostAnim2
                    // turns it on after landing.
                    host.Reset(false);
                    var hand = avatar.poi[AvatarPoi.Interest.IndexFingerTipR];
                    // The marker is reparented with its world position kept, then its local
                    // position, rotation and scale are overwritten to pin it to the fingertip. The
                    // scale is multiplied by 0.2, and ThrowHostAnim2 tweens it back to one.
                    host.transform.SetParent(hand, true);
                    host.transform.localPosition = hostInHandOffset;
                    host.transform.localRotation = Quaternion.EulerAngles(hostInHandRot);
                    host.transform.localScale *= 0.2f;
                    AudioManager.PlayOneShot(Components.ResourceDatabase.AudioTag.SoundDecideSuits);
                },
                () =>
                {
                    StartCoroutine(ThrowHostAnim2(seat, host, cameraType));
                },
                () =>
                {
                    StartCoroutine(ThrowHostAnim2(seat, host, cameraType));
                });
        }
        
        private IEnumerator ThrowHostAnim2(TSeatType seat, HostObject host, CameraType cameraType)
        {
            // Each seat has its own landing spot, indexed by the seat's integer value.
            var target = hostThrowPos[(int)seat];
            
            host.transform.SetParent(target, true);

            // Move, scale and rotation run together for throwTime. Only the rotation tween is
            // awaited, since all three have the same length.
            host.transform.DOLocalMove(Vector3.zero, throwTime)
                .SetEase(throwEase);
            host.transform.DOScale(Vector3.one, throwTime);

            yield return host.transform.DOLocalRotateQuaternion(Quaternion.identity, throwTime)
                .WaitForCompletion();

            // Reparenting keeps the world position, so the marker stays where it landed until the
            // last move carries it to hostRoot's origin.
            host.transform.SetParent(hostRoot, true);
            
            if (host.shadowObj != null)
            {
                host.shadowObj.SetActive(true);
            }

            host.PlayThrowEffect();
            
            var irp = GetCamera(cameraType, (int) seat);
            if (irp != null)
                CameraManager.CurrentInstance.Dispose(irp);
            
            // The marker rests for pauseTime before the final move. With the defaults, that is a
            // 0.2 s pause followed by a 0.4 s fly.
            yield return new WaitForSeconds(pauseTime);

            yield return host.transform.DOLocalMove(Vector3.zero, flyTime)
                .SetEase(flyEase)
                .WaitForCompletion();
        }

        /// <summary>
        /// Only the Closeup type maps to a camera, chosen by the seat's slope preset. Every other
        /// type gives null, and callers then skip both Require and Dispose.
        /// </summary>
        private static IPriorityCamera GetCamera(CameraType cameraType, int seat)
        {
            switch (cameraType)
            {
                case CameraType.Closeup:
                    return CameraManager.CurrentInstance.CameraIdHub.GetCamera(CameraPresetHelper.RoomAvatarSlope(seat));
            }

            return null;
        }
    }
}
