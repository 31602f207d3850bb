/*
 * Handles a transfer topic by hiding the loading view and publishing the transfer view's model.
 * The model's callbacks switch camera presets and, once the animation ends, load the server scene.
 * Init subscribes this controller to App.Topics and Dispose unsubscribes it.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Components.Cam;
using Components.Cam.Obsolete;
using Nornerio.Bamboo.PubSub;
using UnityEngine;
using ViewComponents.Async;

namespace Components.Transfer.Scripts
{
    public class TransferSceneController : QueuedModelingViewController,ISubscriber<TransferSceneController.Model>
    {
        public TransferSceneController(IPub pub) : base(pub)
        {
        }

        public class Model
        {
            public bool ShowTransfer;
            public  AppLoadingView AppLoadingView;
        }
        

        public override void Init()
        {
            base.Init();
            App.Topics.Subscribe(this);
        }

        public override void Dispose()
        {
            base.Dispose();
            App.Topics.UnSubscribe(this);
        }

        public Task HandleTopic(Model topic)
        {
            // When ShowTransfer is false, nothing is done and the loading view stays as it is.
            if (!topic.ShowTransfer)
            {
                return Task.CompletedTask;
            }

            topic.AppLoadingView.UpdateView(new AppLoadingView.Model()
            {
                ShowLoading = false,
            });
            // The publish isn't awaited, so the handler returns once the model is sent, and the
            // callbacks run later as the view plays.
            App.viewModelPubsub.Publish(new TransferSceneView.Model()
            {
                TargetCamera = CameraManager.CurrentInstance.CurrentMainCamera,
                TargetUICamera = CameraManager.CurrentInstance.UICamera,
                OnTransferStart = () =>
                {
                    //镜头切换（如果新场景没有相机预设为默认镜头）
                    CameraManagerObsolete.RequireGlobalCamera(CameraManager.CurrentInstance,
                        CameraPresetHelper.Transfer);
                },
                OnTransferOver = async () =>
                {
                    //镜头切换（如果新场景没有相机预设为默认镜头）
                    CameraManagerObsolete.RequireGlobalCamera(CameraManager.CurrentInstance,
                        CameraPresetHelper.Home3D);
                    //等一帧再进新场景可以让镜头动画不出错
                    await new WaitForFixedUpdate();
                    Common.AppController.Instance.LoadServerScene();
                },
                Animator = GetCameraAnimator,
            });
            return Task.CompletedTask;
        }

        Animator GetCameraAnimator()
        {
            // Looked up when the view calls it, not when the model is built, so it uses the camera
            // object current at that moment, which must carry an Animator.
            return CameraManager.CurrentInstance.CurrentCameraGameObject.GetComponent<Animator>();
        }

        public Task HandleTopic(object topic)
        {
            // Untyped publishes are sent on to the typed handler; GetSupportTopics lists Model as
            // the only topic type.
            return HandleTopic(topic as Model);
        }

        public IEnumerable<Type> GetSupportTopics()
        {
            return new[]
            {
                typeof(Model)
            };
        }
    }
}
