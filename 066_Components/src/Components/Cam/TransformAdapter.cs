/*
 * Positions, rotates and scales a target transform by the screen's aspect ratio. It finds the
 * configured anchors with the nearest ratio at or below and at or above the current ratio, then
 * blends linearly between them. Outside the configured range, the nearest anchor is used as it is.
 * It runs once in Start, then every frame on PC and every 64th frame on mobile, so window resizes
 * are picked up. Exceptions are logged, not thrown.
 */
using System;
using UnityEngine;

namespace Components.Cam
{
    [Serializable]
    public class TransformAdapterConfig
    {
        /// <summary>
        /// Width divided by height, compared against Screen.width / Screen.height.
        /// </summary>
        public float aspectRatio;
        public Transform anchor;
    }

    public class TransformAdapter : MonoBehaviour
    {
        [SerializeField]
        private Transform targetTR;

        [SerializeField]
        private TransformAdapterConfig[] transformAdapterConfigs;

        private void Start()
        {
            AdaptAspectRatio();
        }

        private void Update()
        {
            // Mobile rechecks only every 64th frame, so rotation changes can take up to 64 frames
            // to apply.
            if (FeatureConfig.IsPC || (FeatureConfig.IsMobile && Time.frameCount % 64 == 0))
            {
                AdaptAspectRatio();
            }
        }

        private void AdaptAspectRatio()
        {
            try
            {
                var screenW = Screen.width;
                var screenH = Screen.height;

                // A zero screen dimension would make the ratio infinite or undefined, so that
                // frame is skipped.
                if (screenW == 0 || screenH == 0)
                {
                    return;
                }

                float wph = screenW * 1.0f / screenH;

                AdaptTransform(wph);
            }
            catch (Exception e)
            {
                DebugWrapper.LogException(e);
            }
        }

        private void AdaptTransform(float wph)
        {
            if (transformAdapterConfigs.IsNullOrEmpty())
            {
                return;
            }

            // low is the largest ratio not above the screen ratio, and high is the smallest not
            // below it. Among equal ratios, the first config listed is kept.
            TransformAdapterConfig lowConfig = null;
            TransformAdapterConfig highConfig = null;
            foreach (var config in transformAdapterConfigs)
            {
                if (config.aspectRatio <= wph)
                {
                    if (lowConfig == null)
                    {
                        lowConfig = config;
                    }
                    else if (lowConfig.aspectRatio < config.aspectRatio)
                    {
                        lowConfig = config;
                    }
                }

                if (config.aspectRatio >= wph)
                {
                    if (highConfig == null)
                    {
                        highConfig = config;
                    }
                    else if (highConfig.aspectRatio > config.aspectRatio)
                    {
                        highConfig = config;
                    }
                }
            }

            var (position, rotation, scale) = CalculatePosition(lowConfig, highConfig, wph);
            targetTR.position = position;
            targetTR.rotation = rotation;
            // The anchor's lossyScale, which is world scale, is written to the target's
            // localScale.
            targetTR.localScale = scale;
        }

        private (Vector3 position, Quaternion rotation, Vector3 scale) CalculatePosition(TransformAdapterConfig lowConfig, TransformAdapterConfig highConfig, float wph)
        {
            if (lowConfig == null && highConfig != null)
            {
                return (highConfig.anchor.position, highConfig.anchor.rotation, highConfig.anchor.lossyScale);
            }
            else if (lowConfig != null && highConfig == null)
            {
                return (lowConfig.anchor.position, lowConfig.anchor.rotation, lowConfig.anchor.lossyScale);
            }

            // An exact match makes low and high the same config, so the range is 0 and the
            // config is used as it is.
            float aspectRatioRange = highConfig.aspectRatio - lowConfig.aspectRatio;
            if (aspectRatioRange == 0f)
            {
                return (lowConfig.anchor.position, lowConfig.anchor.rotation, lowConfig.anchor.lossyScale);
            }
            // For example, with low 1.5, high 2.0 and a screen ratio of 1.8, the range is 0.5,
            // lowRate is 0.4 and highRate is 0.6. The result is 40% of the low anchor plus 60% of
            // the high anchor.
            float lowRate = (highConfig.aspectRatio - wph) / aspectRatioRange;
            float highRate = (wph - lowConfig.aspectRatio) / aspectRatioRange;

            Vector3 lowPosition = lowConfig.anchor.position;
            Vector3 highPosition = highConfig.anchor.position;

            Quaternion lowRotation = lowConfig.anchor.rotation;
            Quaternion highRotation = highConfig.anchor.rotation;

            Vector3 lowScale = lowConfig.anchor.lossyScale;
            Vector3 highScale = highConfig.anchor.lossyScale;

            // Rotation is slerped by highRate, so it moves toward the high anchor by the same
            // fraction as position and scale.
            return (lowPosition * lowRate + highPosition * highRate, Quaternion.Slerp(lowRotation, highRotation, highRate), lowScale * lowRate + highScale * highRate);
        }
    }
}
