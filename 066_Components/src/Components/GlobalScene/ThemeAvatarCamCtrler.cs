/*
 * Controls the touch layer over the theme avatar and the camera moves it triggers at home, in a
 * room, in a friend's home or in picture-in-picture view. Scene loads, app status changes and
 * several topics all lead to Refresh, which pushes a fresh touch-view model with its visibility
 * and input callbacks and then resets the camera rotation. The camCloseup flag records whether a
 * double click has moved the camera close, and scene or status changes reset it to false.
 * GetThemeCamRotateContext picks the context and RequireCamera applies the camera target for it.
 */
using System.Collections.Generic;
using Components.Cam;
using Components.DataCenter;
using Home3D;
using Nornerio.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using UniRx;
using Nornerio.Bamboo.PubSub;
using Components.Topic;
using Common;
using Components.Friends;

namespace Components.GlobalScene {
    public class ThemeAvatarCamCtrler : SubCtrler {
        /// <summary>
        /// Set from KickOutTopic; while guiding is on, the touch layer is hidden.
        /// </summary>
        bool isKickOutGuiding = false;
        /// <summary>
        /// True while the game entrance view is shown with its server list expanded, which also
        /// hides the touch layer.
        /// </summary>
        bool isShowServer = false;
        bool camCloseup = false;

        public ThemeAvatarCamCtrler Init() {
            // Only Home and RoomScene loads reset the closeup flag and refresh; other scene types
            // are filtered out.
            SceneLoader.Instance.OnSceneLoadFinish
                .Where(x => x == SceneType.Home || x == SceneType.RoomScene)
                .Subscribe((SceneType sceneType) => {
                    camCloseup = false;
                    Refresh();
                });
            App.database.OnAppStatusChanged += (_) => {
                camCloseup = false;
                Refresh();
            };
            return this;
        }

        /// <summary>
        /// Each subscription is yielded as a disposable, and every topic ends in Refresh so
        /// visibility follows the latest state.
        /// </summary>
        protected override IEnumerable<System.IDisposable> SubscribeTopic(PubSub topics) {
            yield return topics.Subscribe<CameraStatus>(Refresh);
            yield return topics.Subscribe<KickOutTopic>((KickOutTopic topic) => {
                isKickOutGuiding = topic.isGuiding;
                Refresh();
            });
            yield return topics.Subscribe<GameEntrance.EntranceViewUpdatedTopic>((GameEntrance.EntranceViewUpdatedTopic topic) => {
                var model = topic.Model;
                this.isShowServer = model.IsShow && model.IsExpandServer;
                Refresh();
            });
            yield return topics.Subscribe<HonorLevel.HonorLevelUpView.Model>(Refresh);
        }

        /// <summary>
        /// Returns true when the current camera preset is one of the listed close-up or special
        /// views, where the touch layer must stay hidden. With no camera manager it never hides.
        /// </summary>
        bool NeedHideByCamera() {
            var cam = Components.Cam.CameraManager.FindInstance;
            if (cam == null) {
                return false;
            }
            var type = cam.CurrentCameraPreset.type;
            switch (type) {
            case CameraPresetType.MainlineTaskBoxClose:
            case CameraPresetType.MainlineTaskBoxNear:
            case CameraPresetType.MatchBoardCloseup:
            case CameraPresetType.Task3DFlowerCloseup:
            case CameraPresetType.MusicBoxFlowerCloseup:
            case CameraPresetType.FriendDoorCloseup:
            case CameraPresetType.FriendDoorForHomeCloseup:
            case CameraPresetType.TreasureBox:
            case CameraPresetType.FinalScore:
                return true;
            default:
                return false;
            }
        }

        void Refresh() {
            // The layer is shown only when the game status is Idle, no listed camera preset is
            // active, no kick-out guide is running and the server list is closed.
            PushToViewNoBlocking(new ThemeAvatarTouchUIView.Model() {
                isShow = App.database.CurrentGameStatus == Components.DataCenter.GameStatus.Idle && !NeedHideByCamera() && !isKickOutGuiding && !isShowServer,
                onTouch = avatarType => {
                    // The analytics tag is room when the user scene is in a game, otherwise home.
                    GA.Report(GADesigns.ThemeAvatarCamOnTouch(App.database.NowUserScene.IsInGame ? "room" : "home"));
                    PushToView(new Home3DAvatarShowView.Model() {
                        avatarType = avatarType, showType = Home3DAvatarShowView.ShowType.greeting
                    });
                },
                onDoubleClick = () => {
                    GA.Report(GADesigns.ThemeAvatarCamOnDoubleClick(App.database.NowUserScene.IsInGame ? "room" : "home"));
                    // The flag is toggled before the call so RequireCamera gets the new state:
                    // starting from false, a double click asks for the close-up.
                    camCloseup = !camCloseup;
                    RequireCamera(camCloseup, GetThemeCamRotateContext());
                },
                onDragRotate = rotateAngle => {
                    PushToView(new ThemeCamRotateView.Model() {
                        context = GetThemeCamRotateContext(),
                        rotateAngle = rotateAngle
                    });
                },
                onEndDragRotate = () => {
                    GA.Report(GADesigns.ThemeAvatarCamOnDragRotate(App.database.NowUserScene.IsInGame ? "room" : "home"));
                },
                onHide = () => {
                    // Leaves the close-up only if the camera is still on the avatar close-up
                    // preset.
                    var cam = Components.Cam.CameraManager.FindInstance;
                    if (cam != null && cam.CurrentCameraPreset.type == CameraPresetType.Home3DAvatarCloseup) {
                        RequireCamera(false, GetThemeCamRotateContext());
                    }
                }
            });
            // Every refresh also resets the rotation for the current context.
            PushToView(new ThemeCamRotateView.Model() {
                context = GetThemeCamRotateContext(),
                isReset = true 
            });
        }

        /// <summary>
        /// Home and Room switch between a close-up preset and a normal one according to the flag.
        /// Friend and Pip ignore the flag and instead ask FriendRoomView to switch its camera or
        /// its active camera.
        /// </summary>
        void RequireCamera(bool isCamCloseup, ThemeCamRotateContext context) {
            switch (context) {
                case ThemeCamRotateContext.Home:
                    Components.Cam.Obsolete.CameraManagerObsolete.RequireGlobalCamera(Components.Cam.CameraManager.FindInstance, isCamCloseup ? Components.Cam.CameraPresetHelper.Home3DAvatarCloseup : Components.Cam.CameraPresetHelper.Home3D);
                    break;
                case ThemeCamRotateContext.Room:
                    Components.Cam.Obsolete.CameraManagerObsolete.RequireGlobalCamera(Components.Cam.CameraManager.FindInstance, isCamCloseup ? Components.Cam.CameraPresetHelper.RoomGameReady : Components.Cam.CameraPresetHelper.RoomGameReadyFarShot);
                    break;
                case ThemeCamRotateContext.Friend:
                    PushToView(new FriendRoomView.Model() {switchCam = true});
                    break;
                case ThemeCamRotateContext.Pip:
                    PushToView(new FriendRoomView.Model() {switchActiveCam = true});
                    break;
            }
        }

        ThemeCamRotateContext GetThemeCamRotateContext() {
            var cam = Cam.CameraManager.FindInstance;
            if (cam != null) {
                // An inactive main camera means picture-in-picture, and this is checked before the
                // preset type.
                if (!cam.IsMainCameraActive) {
                    return ThemeCamRotateContext.Pip;
                }
                var cameraType = cam.CurrentCameraPreset.type;
                if (cameraType == CameraPresetType.FriendHome || cameraType == CameraPresetType.FriendHomeClose) {
                    return ThemeCamRotateContext.Friend;
                }
            }
            // Without a camera manager, or outside friend presets, the scene decides: in a game it
            // is Room, otherwise Home.
            return App.database.NowUserScene.IsInGame ? ThemeCamRotateContext.Room : ThemeCamRotateContext.Home;
        }
    }
}
