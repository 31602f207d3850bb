/*
 * Sets the main camera's anti-aliasing in response to topics: a login reads the user's saved SMAA
 * preference, and a GraphicsFeatureTopic turns anti-aliasing on or off with an optional forced
 * mode. Each request becomes a flags value that SetAntialiasing splits into the camera's MSAA
 * switch and the URP post-processing mode. The preferred mode combines whichever of MSAA and SMAA
 * the device supports.
 */
using System;
using System.Collections.Generic;
using Common;
using Components.Cam;
using Components.Topic;
using Components.TopicModel;
using Nornerio.Bamboo.PubSub;
using UnityEngine;
using UnityEngine.Rendering.Universal;

namespace Components
{
    public class GraphicsFeatureManager : ATopicApp
    {
        private CameraManager _cameraManager;

        public GraphicsFeatureManager(CameraManager cameraManager)
        {
            _cameraManager = cameraManager;
        }

        protected override IEnumerable<IDisposable> SubscribeTopic(PubSub topics)
        {
            // Anti-aliasing turns on at login only when the device supports SMAA and this user's
            // saved EnableSMAA value is true. The value defaults to false, so a user with nothing
            // saved gets no anti-aliasing.
            yield return topics.Subscribe<LoginSuccessTopic>(login =>
            {
                var enableSmaa = FeatureConfig.IsSupportSMAA() &&
                                 PlayerArchiveHelper.instance().GetGlobalValue(login.NewUsername, "EnableSMAA", false);

                SetAntialiasing(_cameraManager.CurrentMainCamera, enableSmaa ? GetPreferredAntialiasingMode() : AntialiasingMode.None);
            });
            
            yield return topics.Subscribe<GraphicsFeatureTopic>(t =>
            {
                var cam = _cameraManager.CurrentMainCamera;
                // Disabled wins over any forced mode; when enabled, ForceAntiAliasingMode replaces
                // the preferred mode if it is set.
                SetAntialiasing(cam, t.EnableAntiAliasing ? t.ForceAntiAliasingMode ?? GetPreferredAntialiasingMode() : AntialiasingMode.None);
            });
        }

        /// <summary>
        /// For example, MSAA|SMAA enables allowMSAA and selects SMAA post-processing, while None
        /// turns both off.
        /// </summary>
        private static void SetAntialiasing(Camera camera, AntialiasingMode mode)
        {
            SetMSAA(camera, mode.HasFlag(AntialiasingMode.MSAA));
            
            SetPostProcessingAA(camera.GetUniversalAdditionalCameraData(), mode);
        }

        private static void SetPostProcessingAA(UniversalAdditionalCameraData data, AntialiasingMode mode)
        {
            // FXAA takes priority over SMAA when both flags are set. A mode that has only MSAA, or
            // no post-processing flag at all, turns post-processing anti-aliasing off.
            data.antialiasing = 
                mode == AntialiasingMode.None ? UnityEngine.Rendering.Universal.AntialiasingMode.None :
                mode.HasFlag(AntialiasingMode.FXAA) ? UnityEngine.Rendering.Universal.AntialiasingMode.FastApproximateAntialiasing :
                mode.HasFlag(AntialiasingMode.SMAA) ? UnityEngine.Rendering.Universal.AntialiasingMode.SubpixelMorphologicalAntiAliasing :
                UnityEngine.Rendering.Universal.AntialiasingMode.None;
        }

        private static void SetMSAA(Camera camera, bool enable)
        {
            camera.allowMSAA = enable;
        }
        
        /// <summary>
        /// Turns off both MSAA and post-processing anti-aliasing on the given camera.
        /// </summary>
        public static void EnsurePostProcessingFeatureCompatibility(Camera camera)
        {
            SetAntialiasing(camera, AntialiasingMode.None);
        }

        private static AntialiasingMode GetPreferredAntialiasingMode()
        {
            var mode = AntialiasingMode.None;
            if (FeatureConfig.IsSupportMSAA())
            {
                mode |= AntialiasingMode.MSAA;
            }
            if (FeatureConfig.IsSupportSMAA())
            {
                mode |= AntialiasingMode.SMAA;
            }
            return mode;
        }
    }
}
