/*
 * Plays a host player's entrance timeline. UpdateView picks a prefab whose name matches the
 * model's effect id and instantiates it under enterEffectRoot. It mutes the position sub-tracks
 * that don't fit the host's angle, fills and binds the honors UI, and routes UI-camera signal
 * tracks to this component. It then plays the director and polls until playback ends. While the
 * timeline runs, OnNotify toggles the UI camera. The finally block destroys the instance,
 * re-enables the camera if a signal changed it, and invokes the finish callback.
 */
using Components.Cam;
using Components.Timeline;
using Components.Timeline.Avatar;
using Nornerio.CoreData.User;
using JetBrains.Annotations;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;

namespace Components.HostEffect
{
    [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
    public class HostEffectModel
    {
        /// <summary>
        /// Compared against maxAllowedDelaySeconds; outside the editor, a delay at or above that
        /// limit skips the effect entirely.
        /// </summary>
        public TimeSpan Delay;
        /// <summary>
        /// 主场玩家的正面朝向角度
        /// </summary>
        public int HostAngle;
        /// <summary>
        /// Must equal the name of one of the enterEffectPrefabs, or nothing plays.
        /// </summary>
        public string HostFxId;
        public UserPropInfo HostUserInfo;
        public IList<Nornerio.CoreData.StoredItem.UserItem> HostHonors;
        public string HostUserName;
        public string HostUserTitle;
        /// <summary>
        /// Invoked on the delay skip and in UpdateView's finally block, so it also runs after a
        /// missing prefab or a caught exception.
        /// </summary>
        public Action OnFinishCallback;
    }

    public class HostEffectPlayer : ModelingView<HostEffectModel>, INotificationReceiver
    {
        private string TAG => nameof(HostEffectPlayer);

        /// <summary>
        /// With the default 1.5, a Delay of exactly 1.5 seconds is already skipped, because the
        /// check is &gt;=.
        /// </summary>
        [SerializeField] private float maxAllowedDelaySeconds = 1.5f;
        [SerializeField] private HostHonorsUI honorsUI;
        [SerializeField] private string uiMarkerId;
        [SerializeField] private GameObject[] enterEffectPrefabs;
        [SerializeField] private string posTrackName;
        [SerializeField] private string uiActivationTrackName;
        [SerializeField] private Transform enterEffectRoot;
        /// <summary>
        /// The first entry whose angles contain HostAngle wins, and its position names the only
        /// child track of posTrackName left unmuted.
        /// </summary>
        [SerializeField] private PositionBindAngles[] positionBindAngles;
        
        private Camera uiCamera;
        /// <summary>
        /// Set only when a signal changes the camera, so cleanup re-enables a camera that this run
        /// actually touched.
        /// </summary>
        private bool uiCameraTouched = false;
        
        /// <summary>
        /// Reached because UpdateView binds every signal-carrying track to this GameObject; other
        /// notifications, or a missing UI camera, are ignored.
        /// </summary>
        public void OnNotify(Playable origin, INotification notification, object context)
        {
            if (notification is UICameraSignalEmitter t && uiCamera != null)
            {
                uiCamera.enabled = t.show;
                uiCameraTouched = true;
            }
        }
        
        private void Awake()
        {
            // Starts hidden; UpdateView later binds it to the track named uiActivationTrackName.
            honorsUI.gameObject.SetActive(false);
        }

        public override async Task UpdateView(HostEffectModel model)
        {
            // The delay check is skipped in the editor, so there the effect plays regardless of
            // the delay.
            if (!FeatureConfig.IsInEditor && model.Delay >= TimeSpan.FromSeconds(maxAllowedDelaySeconds))
            {
                // 延迟太高，直接回调
                model.OnFinishCallback?.Invoke();
                return;
            }

            try
            {
                var enterEffect = enterEffectPrefabs.FirstOrDefault(p => p.name == model.HostFxId);
                // This return still passes through finally, so the root is cleared and the
                // callback fires.
                if (enterEffect == null)
                {
                    return;
                }

                // The camera is captured per call and the flag is reset, so state from a previous
                // run does not carry over.
                uiCamera = CameraManager.CurrentInstance?.UICamera;
                uiCameraTouched = false;
                
                var instance = Instantiate(enterEffect, enterEffectRoot);
                instance.SetActive(true);
                
                var director = instance.GetComponent<PlayableDirector>();

                // Example: an entry with angles {0, 90} and position "Left" leaves only the child
                // track "Left" playing for HostAngle 90. An angle listed by no entry leaves every
                // child track as authored.
                var posBind = positionBindAngles.FirstOrDefault(i => i.angles.Contains(model.HostAngle));
                if (posBind != null)
                {
                    var posTracks = director.TracksMatch(t => t.name == posTrackName).FirstOrDefault();
                    if (posTracks != null)
                    {
                        foreach (var t in posTracks.GetChildTracks())
                        {
                            t.muted = t.name != posBind.position;
                        }
                    }
                }

                if (instance.TryGetComponent<PlayableAvatarSpawnContext>(out var spawnContext))
                {
                    spawnContext.UserPropInfo = model.HostUserInfo;
                }
                
                // Filled before play so the panel already holds the host's data when the timeline
                // activates it.
                await honorsUI.UpdateView(new HostHonorsUI.Model
                {
                    honors = model.HostHonors,
                    userName = model.HostUserName,
                    userTitle = model.HostUserTitle
                });

                director.SetBindingWithFirstMatchTrack(honorsUI.gameObject, t => t.name == uiActivationTrackName);

                // Unity delivers signals from these tracks to INotificationReceiver components on
                // the bound object, which here is this one.
                var uiSignalTracks = director.TracksMatch(t => t.GetMarkers().OfType<UICameraSignalEmitter>().Any());
                foreach (var t in uiSignalTracks)
                {
                    director.SetGenericBinding(t, gameObject);
                }
                
                director.Play();

                // After a 100 ms wait, yields while the director is Playing and short of its
                // duration; a director that never stops and never reaches its end keeps this call
                // waiting.
                await Task.Delay(100);
                while (director.state == PlayState.Playing && director.time < director.duration)
                {
                    await Task.Yield();
                }
            }
            catch (Exception err)
            {
                // The exception is logged and swallowed, so callers awaiting UpdateView still
                // complete and get the callback.
                DebugWrapper.LogExceptionWithExtraMessage(err, "展示荣誉和主场玩家时出错");
            }
            finally
            {
                // Removes the spawned instance, along with anything else under the root.
                enterEffectRoot.DestroyChildren();
                if (uiCameraTouched && uiCamera != null)
                {
                    uiCamera.enabled = true;
                    uiCameraTouched = false;
                }
                model.OnFinishCallback?.Invoke();
            }
        }

        /// <summary>
        /// Inspector-set mapping from a list of host angles to a position child-track name.
        /// </summary>
        [Serializable]
        class PositionBindAngles
        {
            public string position;
            public int[] angles;
        }
    }
}
