using UnityEngine;

namespace Nornerio.RenderPipeline.Runtime
{
    public static class RenderPipelineHelper
    {
        /// <summary>
        /// Renders camera once, now, into its target; baseCamera is the camera whose pipeline
        /// setup the render follows.
        /// </summary>
        public static void Render(Camera camera, Camera baseCamera)
        {
            camera.Render();
        }
    }
}
