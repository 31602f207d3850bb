/*
 * A world-space guide bubble. Show replays the appear animation, writes the guide text and button
 * label, and binds the click callback. The animation replays whenever a renderer becomes visible,
 * and the bubble turns toward the main camera after each frame's movement.
 */
using Components.UI;
using Components.Cam;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
namespace Components.Guide.Scripts
{
    public class Guide3DView : GuideViewBase
    {
        [SerializeField] private FlagView guideButtonFlagView;
        [SerializeField] private FlagView guideTextFlagView;
        [SerializeField] private Animator animator;
        private static readonly int Appear = Animator.StringToHash("appear");

        public override void Show(Transform guideParent, string text, string buttonText, System.Action onclickAction)
        {
            animator.SetTrigger(Appear);
            guideTextFlagView.txtMesh.text = text;
            // An empty or null label falls back to the built-in default text.
            guideButtonFlagView.txtMesh.text = string.IsNullOrEmpty(buttonText) ? "知道了" : buttonText;
            guideButtonFlagView.SetSingleListener(() =>
            {
                onclickAction?.Invoke();
            }, -1);
        }

        private void OnBecameVisible()
        {
            animator.SetTrigger(Appear);
        }

        private void LateUpdate()
        {
            transform.LookAt(CameraManager.CurrentInstance.CurrentMainCamera.transform.position);
        }
    }
}
