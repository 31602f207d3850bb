/*
 * A UI 3D renderer whose per-frame update hooks are emptied. It refreshes camera settings only
 * when enabled or resized: once at once and once more a frame later.
 */
using System.Collections;
using Cheers;
using UnityEngine;
using ViewComponents.Data;

namespace Components.UI
{
    public class UIAvatarRenderer : UI3DRenderer
    {
        protected override void DoUpdate()
        {
        }

        protected override void DoLateUpdate()
        {
        }

        protected override void DoEnable()
        {
            base.DoEnable();
            RefreshCameraSetting();
            StartCoroutine(DelayUpdate());
        }

        protected override void DoRectTransformDimensionsChange()
        {
            base.DoRectTransformDimensionsChange();
            RefreshCameraSetting();
            StartCoroutine(DelayUpdate());
        }

        /// <summary>
        /// yield return null resumes on the next frame, so this second refresh runs after the rest
        /// of the current frame's updates.
        /// </summary>
        IEnumerator DelayUpdate()
        {
            yield return null;
            RefreshCameraSetting();
        }

        /// <summary>
        /// A manual trigger for the same camera refresh.
        /// </summary>
        [ClickMe]
        void TestUpdateCamSetting()
        {
            RefreshCameraSetting();
        }
    }
}
