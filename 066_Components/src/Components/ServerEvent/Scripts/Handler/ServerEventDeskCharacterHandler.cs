/*
 * Builds desk-character tip models from server events and chooses their queue form by
 * App.database.CurrentGameStatus. During ShowBalance the event goes to HandleUnknownEvent instead.
 * Outside PlayingGame, Default3D tips and every rank tip are wrapped in a LazyLoadEventView model.
 * That model pushes the real model when clicked, or automatically once the status becomes
 * PlayingGame. In every other case the model is queued directly. Camera closeups are pushed on
 * show or on a main-body click, and reset on finish or close, through
 * GlobalScene.InsertCamLookCtrler.
 */
using System.Threading.Tasks;
using Components.Cam;
using Components.DataCenter;
using Components.ServerEvent.View;
using Nornerio.CoreData.Events;
using Nornerio.CoreData.Events.Extends;

namespace Components.ServerEvent.Scripts.Handler {
    public class ServerEventDeskCharacterHandler : AServerEventHandler {
        /// <summary>
        /// These properties are re-evaluated on each access, so they bind to whatever controller
        /// GlobalScene holds at call time.
        /// </summary>
        static System.Action<CameraPreset> PushCam => ServerEventHandlerComm.GlobalScene.InsertCamLookCtrler.PushCam;
        static System.Action ResetCam => ServerEventHandlerComm.GlobalScene.InsertCamLookCtrler.ResetCam;
        protected override Task<QueueTask> HandleServerEventDataAndGetQueueTask(ServerEventData eventData) {
            var directModel = ServerEventHandlerComm.BuildViewModel<DeskTipEventView.Model>(eventData);
            // Only the first matching case runs and copies its subtype's fields. Other event types
            // keep the fields as BuildViewModel set them.
            switch (eventData) {
                case ServerInteractiveRequestEventData requestEvent:
                    directModel.InteractiveType = requestEvent.InteractiveType;
                    break;
                case ServerInteractiveRespondEventData respondEvent:
                    directModel.InteractiveType = respondEvent.InteractiveType;
                    directModel.RespondType = respondEvent.RespondType;
                    break;
                case ServerDeskCharacterEventData deskCharacterEventData:
                    directModel.Character = deskCharacterEventData.Character;
                    if (deskCharacterEventData.Character?.EntityButton != null) {
                        directModel.EntityButton = ServerEventHandlerComm.BuildButtonModel(deskCharacterEventData.Character.EntityButton, eventData);
                    }
                    // OnClickFrom stays null when the character has no OnClick hyperlink.
                    directModel.OnClickFrom = deskCharacterEventData.Character?.OnClick == null ? null : ServerEventHandlerComm.GetHyperlinkOpener(deskCharacterEventData.Character?.OnClick);
                    break;
            }
            var qt = HandleWithLazyLoad(eventData, directModel);
            return Task.FromResult(qt);
        }
        /// <summary>
        /// Shared by the direct and internal paths. Status is read now, so a change before the view
        /// shows only matters through the autoClick predicate.
        /// </summary>
        public QueueTask HandleWithLazyLoad(ServerEventData eventData,DeskTipEventView.Model model) {
            if (App.database.CurrentGameStatus == GameStatus.ShowBalance) {
                return ServerEventHandlerComm.HandleUnknownEvent(eventData);
            }
            model.OnFinish = ResetCam;
            // The existing close callback is captured and run before the camera reset, so closing
            // does both.
            var onClickClose = model.OnClickClose;
            model.OnClickClose = () => {
                onClickClose?.Invoke();
                ResetCam();
            };
            if (App.database.CurrentGameStatus != GameStatus.PlayingGame) {
                if (model.EffectType == EffectType.Default3D) {
                    model.OnClickMainBody = OnClickMainBody;
                    // Outside play, a Default3D tip hides the clicked main body and pushes the
                    // closeup, and it is clicked automatically.
                    model.AutoClickMainBody = true;
                    
                    return new QueueTask(new LazyLoadEventView.Model {
                        directEventViewModel = model,
                        onClick = m => {
                            // Show is recorded only when the lazy view is clicked, not when the
                            // task is queued. The model the lazy view hands back is then
                            // force-pushed into this event's pipe.
                            ServerEventHandlerComm.HandleEventOperation(eventData, EventOperation.Show);
                            ServerEventHandlerComm.GetPipeByData(eventData).ForcePush(m);
                        },
                        autoClick = () => {
                            return App.database.CurrentGameStatus == GameStatus.PlayingGame;
                        },
                    });
                } else {  //非default3D立即显示
                    // Tips that are not Default3D show at once, outside play, and push the closeup
                    // when shown.
                    model.OnShow = () => {
                        PushCam(CameraPresetHelper.DeskCharacterCloseup);
                    };
                }
            }
            
            // Reached in PlayingGame or for non-Default3D tips. Only the reset hooks apply while
            // playing.
            ServerEventHandlerComm.HandleEventOperation(eventData, EventOperation.Show);
            return new QueueTask(model);
        }
        /// <summary>
        /// Does nothing while playing. Otherwise it deactivates the clicked object when that object
        /// is a GameObject, then pushes the closeup.
        /// </summary>
        static void OnClickMainBody(UnityEngine.Object obj) {
            if (App.database.CurrentGameStatus == GameStatus.PlayingGame) {
                return;
            }
            if (obj is UnityEngine.GameObject go) {
                go.SetActive(false);
            }
            PushCam(CameraPresetHelper.DeskCharacterCloseup);
        }
        internal async Task<QueueTask> HandleEventData(ServerEventData data) {
            return await HandleServerEventDataAndGetQueueTask(data);
        }

        /// <summary>
        /// Rank variant: outside play the lazy model carries no inner model. The rank model is
        /// built only at click time, so its camera hooks follow the status at that moment. It is
        /// then synced and force-pushed.
        /// </summary>
        internal static QueueTask SyncAndHandleRankDeskCharacterEvent(ServerEventData data, System.Action<RankDeskTipEventView.Model> handleModel) {
            if (App.database.CurrentGameStatus == GameStatus.ShowBalance) {
                return ServerEventHandlerComm.HandleUnknownEvent(data);
            }
            if (App.database.CurrentGameStatus != GameStatus.PlayingGame) {
                //非 playing 状态才走 lazy load
                return new QueueTask(new LazyLoadEventView.Model {
                    onClick = (_) => {
                        ServerEventHandlerComm.SyncDataAndForcePushModel(data, HandleRankDeskCharacterEvent(data, handleModel));
                    },
                    autoClick = () => {
                        return App.database.CurrentGameStatus == GameStatus.PlayingGame;
                    },
                }, nameof(LazyLoadEventView));
            }

            return new QueueTask(HandleRankDeskCharacterEvent(data, handleModel), nameof(RankDeskTipEventView));
        }
        
        /// <summary>
        /// Idle pushes the closeup on show. Other non-playing states attach the main-body click,
        /// and PlayingGame attaches neither. Every status gets the camera reset on finish and
        /// close.
        /// </summary>
        static RankDeskTipEventView.Model HandleRankDeskCharacterEvent(ServerEventData eventData, System.Action<RankDeskTipEventView.Model> handleModel) {
            var model = ServerEventHandlerComm.BuildViewModel<RankDeskTipEventView.Model>(eventData);
            handleModel(model);
            
            if (App.database.CurrentGameStatus == GameStatus.Idle) {
                model.OnShow = () => {
                    PushCam(CameraPresetHelper.DeskCharacterCloseup);
                };
            } else if (App.database.CurrentGameStatus != GameStatus.PlayingGame) {
                model.OnClickMainBody = OnClickMainBody;
            }
            model.OnFinish = ResetCam;
            var onClickClose = model.OnClickClose;
            model.OnClickClose = () => {
                onClickClose?.Invoke();
                ResetCam();
            };
            ServerEventHandlerComm.HandleEventOperation(eventData, EventOperation.Show);
            return model;
        }
    }
}
