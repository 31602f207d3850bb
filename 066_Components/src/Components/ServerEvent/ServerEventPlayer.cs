/*
 * Decides when received server events play, based on a show condition driven by camera presets and
 * login. Events whose Show.Conditions are empty or include the current condition play at once
 * after an optional delay. Others are parked in _playList and re-checked each time the condition
 * changes, with expired entries dropped first. Entering the Home scene arms a flag so that the
 * next login success switches the condition to HomeAfterAuth.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Components.Cam;
using Components.TopicModel;
using Components.Topic;
using Nornerio.Bamboo.PubSub;
using UnityEngine;
using Nornerio.CoreData.Events;
using UniRx;
using ViewComponents.Async;
using Components.ServerEvent.Scripts.Handler;

namespace Components.ServerEvent
{
    public class ServerEventPlayer : ATopicApp
    {
        /// <summary>
        /// Starts at the enum's default value until a camera or login change sets it.
        /// </summary>
        private ServerEventShowCondition _currentServerEventShowCondition;
        private List<ReceivedServerEventTopic> _playList = new List<ReceivedServerEventTopic>();
        /// <summary>
        /// Set on entering Home and consumed by the next login success, so a login elsewhere does
        /// not select HomeAfterAuth.
        /// </summary>
        private bool _waitingLoginAtHome;
        
        protected override IEnumerable<IDisposable> SubscribeTopic(PubSub topics)
        {
            yield return topics.Subscribe<CameraStatus>(OnCameraStatusChange);
            yield return topics.Subscribe<ReceivedServerEventTopic>(AddToPlayList);
            yield return topics.Subscribe<LoginSuccessTopic>(OnLoginSuccess);
            yield return topics.Subscribe<SceneChangedTopic>(OnSceneChanged);
        }

        private void OnSceneChanged(SceneChangedTopic topic)
        {
            if (topic.To == SceneType.Home) _waitingLoginAtHome = true;
        }

        private void OnLoginSuccess(LoginSuccessTopic topic)
        {
            if (!_waitingLoginAtHome) return;
            _waitingLoginAtHome = false;
            SetShowCondition(ServerEventShowCondition.HomeAfterAuth);
        }

        private void AddToPlayList(ReceivedServerEventTopic topic)
        {
            var showCondition = topic.RawServerEventData?.Show?.Conditions;
            // Null or empty conditions mean the event plays regardless of the current condition.
            if (showCondition.IsNullOrEmpty() || showCondition.Contains(_currentServerEventShowCondition))
            {
                DelayPlayEvent(topic.RawServerEventData, topic.GetQueueTasks);
            }
            else
            {
                _playList.Add(topic);
                ServerEventHandlerComm.HandleEventOperation(topic.RawServerEventData, EventOperation.Wait);
            }
        }

        /// <summary>
        /// Declared async void, so callers continue immediately and several events can be waiting
        /// at once. Delay is in milliseconds: 1500 waits 1.5 seconds.
        /// </summary>
        private static async void DelayPlayEvent(ServerEventData eventData, ServerEventController.GetQueueTasks getQueueTasks)
        {
            if (eventData.Show?.Delay > 0) await new WaitForSeconds(eventData.Show.Delay / 1000f);
            var qTasks = await getQueueTasks(eventData);
            ServerEventHandlerComm.SyncDataAndHandleQueueTask(eventData, qTasks);
        }

        private void SetShowCondition(ServerEventShowCondition condition)
        {
            // Repeating the current condition is a no-op; parked events are neither re-checked nor
            // pruned for expiry.
            if (_currentServerEventShowCondition == condition) return;
            _currentServerEventShowCondition = condition;
            // ExpiredAt 0 means never expires; otherwise an event is kept only while ExpiredAt is
            // later than the server's current time in ms.
            _playList = _playList.Where(topic => topic.RawServerEventData.Show?.ExpiredAt == 0 ||
                                                 topic.RawServerEventData.Show?.ExpiredAt >
                                                 App.database.NowMsInPropSvr).ToList();
            // Matching events are started first, then removed from the list; the rest stay parked
            // for a later condition.
            _playList.Where(topic => topic.RawServerEventData.Show.Conditions.Contains(_currentServerEventShowCondition))
                .ForEach(topic => { DelayPlayEvent(topic.RawServerEventData, topic.GetQueueTasks); });
            _playList = _playList
                .Where(topic => !topic.RawServerEventData.Show.Conditions.Contains(_currentServerEventShowCondition))
                .ToList();
        }

        private void OnCameraStatusChange(CameraStatus cameraStatus)
        {
            switch (cameraStatus.Preset.type)
            {
                case CameraPresetType.Home3D:
                    SetShowCondition(ServerEventShowCondition.Home);
                    break;
                case CameraPresetType.FriendHome:
                    SetShowCondition(ServerEventShowCondition.FriendHome);
                    break;
                case CameraPresetType.HomeEnterRoom:
                    SetShowCondition(ServerEventShowCondition.Idle);
                    break;
                case CameraPresetType.RoomGameReady:
                    SetShowCondition(ServerEventShowCondition.Idle);
                    break;
                case CameraPresetType.RoomGameBalance:
                    SetShowCondition(ServerEventShowCondition.ShowBalance);
                    break;
                case CameraPresetType.RoomMainCamera:
                    SetShowCondition(ServerEventShowCondition.PlayingGame);
                    break;
                // These presets leave the current condition unchanged.
                case CameraPresetType.RoomAvatarPreCloseup:
                case CameraPresetType.Home3DAvatarCloseup:
                case CameraPresetType.RoomAvatarHonor:
                case CameraPresetType.RoomSafeMainCamera:
                    break;
            }
        }
    }
}
