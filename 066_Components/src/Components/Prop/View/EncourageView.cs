/*
 * Shows or hides an encouragement close-up. Showing requests the close-up virtual camera from the
 * current camera manager, activates the root, waits one second, then runs OnShow. Hiding disposes
 * the camera and deactivates the root. RunTest drives a sample flow from a prop JSON entered in
 * the Inspector.
 */
using Components.Parsers.Json;
using Cheers;
using System;
using System.Threading.Tasks;
using Cinemachine;
using UnityEngine;
using ViewComponents.Async;

namespace Components.Prop.View
{
    public class EncourageView : ModelingView<EncourageView.Model>
    {
        [Serializable]
        public class Model
        {
            public bool isShow;
            public Action OnShow;
        }

        [SerializeField]
        private CinemachineVirtualCamera _cinemachineCam;
        [SerializeField]
        private GameObject _root;

        [SerializeField, Header("测试道具")]
        private string testProp;
        [SerializeField]
        private Model _testModel;
        
        public override async Task UpdateView(Model model)
        {
            var manager = Cam.CameraManager.CurrentInstance;
            // A new pair with the same preset id and virtual camera is built on each call, for
            // Require when showing and Dispose when hiding.
            var camObjWithId = new Cam.CameraWithId(Cam.CameraPresetHelper.EncourageAvatarCloseup, _cinemachineCam);
            if (model.isShow)
            {
                manager.Require(camObjWithId);
                _root.SetActive(true);
                // OnShow runs one second after the root becomes visible.
                await new WaitForSeconds(1f);
                model.OnShow.Invoke();
            }
            else
            {
                manager.Dispose(camObjWithId);
                _root.SetActive(false);
            }
        }
        
        
        /// <summary>
        /// Parses testProp, then sets OnShow to publish a guiding KickOutTopic and open the prop
        /// panel in Encourage mode. The panel's async callback publishes the non-guiding topic and
        /// hides this view.
        /// </summary>
        [ClickMe]
        private async void RunTest()
        {
            Nornerio.CoreData.Prop.PropertySeed prop = JsonSmartParser.Parse<Nornerio.CoreData.Prop.PropertySeed>(testProp);
            _testModel.OnShow = () =>
            {
                // This publish is not awaited, so the panel opens without waiting for it to
                // finish.
                _ = App.Topics.Publish(new Topic.KickOutTopic()
                {
                    isGuiding = true
                });
                (App.controllerHub.GetSceneController(SceneType.GlobalDefault) as GlobalScene.GlobalSceneController)?.packageCtrler
                    .ShowPropPanel(prop, PropEffectMode.Encourage,
                    true, null, "悟性不足100，请使用", false, async () =>
                    {
                        await App.Topics.Publish(new Topic.KickOutTopic()
                        {
                            isGuiding = false
                        });
                        await UpdateView(new Model()
                        {
                            isShow = false,
                        });
                    }, () => { });
            };
            await UpdateView(_testModel);
        }
    }
}
