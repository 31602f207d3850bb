/*
 * Holds what an EntityPhotoSyncer run attaches to a view: the tracking loop's cancellation source,
 * the hyperlink close action, the camera and the RenderTexture in the raw image. DisposeRes
 * releases them in that order, and destruction of the view calls it too.
 */
using System;
using System.Threading;
using clojure.lang;
using UnityEngine;
using UnityEngine.UI;

namespace Nornerio.UI.Unity.BasicViews
{
    public class EntityPhotoView : APrefabView
    {
        public Action EntityDisposeAction { get; set; }
        public CancellationTokenSource EntityIndexTask { get; set; }
        public Camera Camera { get; set; }
        public RawImage image;

        protected override void OnDestroy()
        {
            base.OnDestroy();
            DisposeRes();
        }

        /// <summary>
        /// Each resource is nulled after release, so a repeated call skips it. Passing false keeps
        /// the rendered texture on the image, as photo mode needs.
        /// </summary>
        public void DisposeRes(bool releaseRT = true)
        {
            if (EntityIndexTask != null)
            {
                EntityIndexTask.Cancel(false);
                EntityIndexTask = null;
            }

            if (EntityDisposeAction != null)
            {
                EntityDisposeAction();
                EntityDisposeAction = null;
            }

            if (Camera != null)
            {
                UnityEngine.Object.Destroy(Camera.gameObject);
                Camera = null;
            }

            if (releaseRT)
            {
                // Only a RenderTexture is released, matching RenderTexture.GetTemporary; any other
                // texture stays on the image.
                if (image.texture is RenderTexture rt)
                {
                    RenderTexture.ReleaseTemporary(rt);
                    image.texture = null;
                }
            }
        } 
    }
}
