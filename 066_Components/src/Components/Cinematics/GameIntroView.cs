/*
 * Drives the cameras and secondary UI for each GameIntroModel state. Ready and Balance request
 * preset room cameras and hide the secondary UI. Play either binds and runs the PlayableDirector
 * timeline when the server is highlighted, or plays a start sound and moves to the main camera.
 * Off moves to the main camera at once. Play and Off show the secondary UI again. The test methods
 * publish sample view models and trigger states by hand.
 */
using System.Collections;
using Cheers;
using Components.Audio;
using Components.Cam;
using Components.Cam.Obsolete;
using Components.EntityHub;
using Nornerio.PlayableExtend;
using Cinemachine;
using UnityEngine;
using UnityEngine.Playables;

namespace Components.Cinematics
{

    public class GameIntroView : ModelingViewInTime<GameIntroModel>
    {
        [SerializeField]
        private CinemachineVirtualCamera startPlayCam;
        [SerializeField]
        private PlayableDirector director;
        [SerializeField]
        private AudioClip gameStartClip;


        /// <summary>
        /// 主界面的部分内容需要显示到 DUIMger 上面
        /// </summary>
        public GameObject SecondaryGameObject { get; set; }

        /// <summary>
        /// timeTaken is set to the timeline duration for highlighted Play and to 0.1 for Balance.
        /// For Ready, non-highlighted Play and Off it keeps the value passed in.
        /// </summary>
        protected override void UpdateModel(GameIntroModel model, ref float timeTaken)
        {
            switch (model.state)
            {
                case GameIntroModel.State.Ready:
                    ReqCamera(CameraPresetHelper.RoomGameReady);

                    FadeSecondaryUI(isFaded: true);
                    break;
                case GameIntroModel.State.Play:
                    if (model.needHighlightServer)
                    {
                        // The main room camera is required first; the timeline is then bound and
                        // played, and its duration becomes timeTaken.
                        CameraManagerObsolete.RequireGlobalCamera(CameraManager.FindInstance, CameraPresetHelper.RoomMainCamera);
                        timeTaken = InitAndPlayEnterGame();
                    } else
                    {
                        var soundManager = AudioSourceMgr.instance();
                        if (soundManager != null)
                        {
                            soundManager.playGameStart();
                        } else 
                        {
                            // 大厅直接进游戏的场景不会加载 SoundManager，补一个进游戏音效
                            App.audioPlayer.PlayOneShot(gameStartClip, AudioSourceType.Sound);
                        }

                        // Not immediate: the start-play camera is required, one frame passes, and
                        // then the main room camera is required.
                        StartCoroutine(SwitchToMainCamera(false));
                    }

                    FadeSecondaryUI(isFaded: false);
                    break;
                case GameIntroModel.State.Balance:
                    timeTaken = 0.1f;
                    ReqCamera(CameraPresetHelper.RoomGameBalance);
                    FadeSecondaryUI(isFaded: true);
                    break;
                case GameIntroModel.State.Off:
                default:
                    // Immediate: the start-play camera and the main room camera are both required
                    // in the same frame.
                    StartCoroutine(SwitchToMainCamera(true));
                    FadeSecondaryUI(isFaded: false);
                    break;
            }
        }

        /// <summary>
        /// Walks the timeline's outputs and fills in a binding for each one that has none,
        /// resolving it by the output's target type. The CinemachineBrain comes from
        /// CameraManager.main, the tagged scene objects come through GameObjectIdTag, and the
        /// AudioSource is the Sound channel. An output whose target can't be found is left unbound.
        /// Returns the timeline length.
        /// </summary>
        private float InitAndPlayEnterGame()
        {
            foreach(var outPut in director.playableAsset.outputs)
            {
                // Existing bindings are kept, so repeated calls only fill in the gaps.
                if (director.GetGenericBinding(outPut.sourceObject) != null) continue;

                Object value = null;
                if (outPut.outputTargetType == typeof(CinemachineBrain))
                {
                    value = CameraManager.main.GetComponent<CinemachineBrain>();
                }
                else if (outPut.outputTargetType == typeof(Nornerio.PlayableExtend.TransformArray))
                {
                    if (GameObjectIdTag.TryGet("enter-game/rule", out GameObject ruleHolder))
                    {
                        value = ruleHolder.GetComponent<Nornerio.PlayableExtend.TransformArray>();
                    }
                }
                else if (outPut.outputTargetType == typeof(RendererArray))
                {
                    if (GameObjectIdTag.TryGet("enter-game/rule-renderer", out GameObject ruleHolder))
                    {
                        value = ruleHolder.GetComponent<RendererArray>();
                    }
                }
                else if (outPut.outputTargetType == typeof(UnityEngine.UI.Graphic))
                {
                    if (GameObjectIdTag.TryGet("enter-game/room-text", out GameObject ruleHolder))
                    {
                        // Graphic outputs are bound to the Text component, and Outline outputs
                        // (below) to the Outline on the same room-text object.
                        value = ruleHolder.GetComponent<UnityEngine.UI.Text>();
                    }
                } else if(outPut.outputTargetType == typeof(UnityEngine.UI.Outline))
                {
                    if (GameObjectIdTag.TryGet("enter-game/room-text", out GameObject ruleHolder))
                    {
                        value = ruleHolder.GetComponent<UnityEngine.UI.Outline>();
                    }
                }
                else if (outPut.outputTargetType == typeof(GameObject))
                {
                    if (GameObjectIdTag.TryGet("enter-game/highlight-effect", out GameObject ruleHolder)) {
                        value = ruleHolder;
                    }
                }
                else if(outPut.outputTargetType == typeof(AudioSource))
                {
                    value = App.audioPlayer.GetAudioSource(AudioSourceType.Sound);
                }

                if (value != null)
                {
                    director.SetGenericBinding(outPut.sourceObject, value);
                }
            }
            
            // 播放新的动画序列。
            director.Play();

            // PlayableDirector.duration is a double, so it is narrowed to float for timeTaken.
            return (float)director.duration;
        }

        private IEnumerator SwitchToMainCamera(bool immediately)
        {
            CameraManager.FindInstance.Require(new CameraWithId(new CameraPreset(CameraPresetType.RoomGameStartPlay), startPlayCam));
            if(!immediately) {
                yield return null;
            }
            CameraManagerObsolete.RequireGlobalCamera(CameraManager.FindInstance, CameraPresetHelper.RoomMainCamera);
        }

        /// <summary>
        /// When the preset resolves to a CinemachineVirtualCamera, its lens is overwritten with the
        /// hub's screen-adapted lens before the camera is required.
        /// </summary>
        private static void ReqCamera(CameraPreset id) {
            var cameraManager = CameraManager.FindInstance;
            var intro = cameraManager.CameraIdHub.GetCamera(id);
            if(intro.CameraEntity is CinemachineVirtualCamera rule) {
                rule.m_Lens = cameraManager.CameraIdHub.AdapterScreenLensSettings;
            }
            cameraManager.Require(intro);
        }
        /// <summary>
        /// 将主界面元素进行隐藏。
        /// </summary>
        private void FadeSecondaryUI(bool isFaded)
        {
            if (SecondaryGameObject != null)
            {
                // isFaded true hides the object; a null SecondaryGameObject is ignored.
                SecondaryGameObject.SetActive(!isFaded);
            }
        }

        [ClickMe]
        private void TestReady()
            => UpdateModel(new GameIntroModel(GameIntroModel.State.Ready, false));

        [ClickMe]
        private void TestPlay()
        {
            // Publishes a sample game type and room info, resetting the room info before setting
            // it, and then runs a highlighted Play.
            App.viewModelPubsub.Publish(new Table.Scripts.GameSetView.Model { GameType = Common.GameType.PDK });
            App.viewModelPubsub.Publish(new Common.RoomInfoViewModel { isReset = true });
            App.viewModelPubsub.Publish(new Common.RoomInfoViewModel("超级高手", Common.RoomInfoPosition.TABLE));
            UpdateModel(GameIntroModel.Play(true));
        }

    }
}
