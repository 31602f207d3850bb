/*
 * Plays the transfer effect. It shows the image canvas, runs the start callback, triggers the
 * camera animation and shows particles just before the animation ends. It then hides the particles
 * and runs the end callback.
 */
using System;
using System.Threading.Tasks;
using UnityEngine;
using ViewComponents.Async;


namespace Components.Transfer.Scripts
{
    public class TransferSceneView : ModelingView<TransferSceneView.Model>
    {
        /// <summary>
        /// Hashed once; the Animator returned by the model needs a trigger parameter named play.
        /// </summary>
        private static readonly int Play = Animator.StringToHash("play");
        private Animator _animator;

        [SerializeField] private Canvas imageCanvas;
        [SerializeField] private Canvas particleCanvas;
        [SerializeField] private GameObject particleEffect;
        
        //在运镜结束前多久播放
        [SerializeField] private float beforeShowParticleSecond = 1f;

        //特效播放等多久
        [SerializeField] private float waitForParticle = 1f;

        public class Model
        {
            public Camera TargetCamera;
            public Camera TargetUICamera;
            public Action OnTransferStart;
            public Action OnTransferOver;
            public Func<Animator> Animator;
        }

        public override async Task UpdateView(Model model)
        {
            particleCanvas.worldCamera = model.TargetUICamera;
            imageCanvas.worldCamera = model.TargetCamera;
            imageCanvas.renderMode = RenderMode.ScreenSpaceCamera;
            imageCanvas.gameObject.SetActive(true);

            await new WaitForFixedUpdate();
            // The canvas spends one fixed update in screen-space camera mode before it is moved
            // into world space.
            imageCanvas.renderMode = RenderMode.WorldSpace;
            imageCanvas.gameObject.SetActive(true);
            model.OnTransferStart?.Invoke();

            _animator = model.Animator();
            _animator.SetTrigger(Play);

            await new WaitForSeconds(0.1f);
            // The length is read 0.1 s after the trigger, from layer 0's current state.
            var state = _animator.GetCurrentAnimatorStateInfo(0);

            var length = state.length;
            // Example: with a 3 s clip and the default 1 s, particles show after 2 s, then hide 3
            // - 2 + 1 = 2 s later; a clip shorter than beforeShowParticleSecond gives no wait at
            // all.
            var beforeParticle = Mathf.Max(0, length - beforeShowParticleSecond);
            await new WaitForSeconds(beforeParticle);
            particleEffect.SetActive(true);

            await new WaitForSeconds(length - beforeParticle + waitForParticle);
            particleEffect.SetActive(false);
            // Runs only after the whole sequence ends; with the controller's model, this loads the
            // server scene.
            model.OnTransferOver?.Invoke();
        }
    }
}
