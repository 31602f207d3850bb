/*
 * Switches the view from the scene's main camera to a dedicated intro camera for a pre-match
 * cinematic, and back again. Ready assigns the drama's animator controller, activates this object
 * and disables the main camera. Play sets the animator's IsGameStarted flag to true. Exit, also
 * reached through OnIntroAnimFinish, re-enables the main camera, deactivates this object and fires
 * onExit. IsReady is true only between Ready and the next Play or Exit.
 */
using Components.Attributes;
using Components.Cam;
using UnityEngine;
using UnityEngine.Events;

namespace Components.Cinematics
{
    /// <summary>
    ///     为对局开始前的过场动画专门使用的镜头对象。
    /// </summary>
    public class GameIntroCam : MonoBehaviour
    {
        /// <summary>
        /// Used only when no CameraManager instance is found; otherwise the manager's current main
        /// camera is used.
        /// </summary>
        [AllowNone]
        [SerializeField]
        private Camera mainCam;
        [SerializeField]
        private Camera gameIntroCam;
        [SerializeField]
        private Animator animator;
        public UnityEvent onExit;
        private Camera MainCam => CameraManager.FindInstance != null ? CameraManager.FindInstance.CurrentMainCamera : mainCam;
        public bool IsReady { get; private set; }

        private void SetDramaAnimation(GameIntroDrama drama)
        {
            if (drama == null)
            {
                PrettyLog.Error("Failed to set GameIntroCam's aniamtion: GameIntroDrama is null");
                return;
            }
            var controller = drama.IntroCamAnim;
            // The controller is assigned only when it differs from the current one, so calling
            // Ready and then Play with the same drama assigns it once.
            if (animator.runtimeAnimatorController != controller)
            {
                animator.runtimeAnimatorController = controller;
            }
        }

        public void Ready(GameIntroDrama drama)
        {
            SetDramaAnimation(drama);
            gameObject.SetActive(true);
            // The flag is held false here; Play later sets it to true.
            animator.SetBool("IsGameStarted", false);

            var mainCamera = MainCam;
            if (mainCamera != null)
            {
                mainCamera.enabled = false;
                if (gameIntroCam != null)
                {
                    // The intro camera starts with the same field of view as the main camera it
                    // replaces.
                    gameIntroCam.fieldOfView = mainCamera.fieldOfView;
                }
            }

            IsReady = true;
        }

        public void Play(GameIntroDrama drama)
        {
            SetDramaAnimation(drama);
            animator.SetBool("IsGameStarted", true);
            IsReady = false;
        }

        /// <summary>
        /// 允许把镜头切换回到主镜头。
        /// </summary>
        public void Exit()
        {
            if (MainCam != null)
            {
                // 最后将原本的主镜头调回
                MainCam.enabled = true;
            }

            gameObject.SetActive(false);

            // 把处于播放状态的动画显式地进行切换
            if (animator != null && animator.runtimeAnimatorController != null)
            {
                // Guarded so Exit can run even when no animator or controller was ever assigned.
                animator.SetBool("IsGameStarted", false);
            }
            IsReady = false;
            // 用户可以处理播放结束之后的退出回调，可以重设一下镜头的位置。
            onExit.Invoke();
        }

        public void OnIntroAnimFinish() => Exit();
    }
}
