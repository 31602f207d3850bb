/*
 * Sets the weights of a Cinemachine mixing camera from the screen's width-to-height ratio. It
 * checks every frame on PC and every 64th frame on mobile. Configs must run from largest ratio to
 * smallest; the first config the ratio reaches gets weight, blended against the config before it.
 * The first pass also schedules a delayed analytics report of the screen size and arms a one-time
 * report for zero or very narrow sizes. Exceptions are published as a topic and logged, not
 * thrown.
 */
using System;
using Components.Topic.ActionTopic;
using Cinemachine;
using DG.Tweening;
using UnityEngine;
using ViewComponents.Async;

namespace Components.Cam
{
    public class AspectRatioAdapter : MonoBehaviour
    {
        [Header("横纵比适配,配置需从大到小排列")]
        [SerializeField] private CinemachineMixingCamera mainMixAdapter;
        [SerializeField] private AspectRatioConfig[] adapterConfigs;

        /// <summary>
        /// Set only on the first pass on mobile or in the editor, and cleared after the first
        /// unexpected-size report so that report fires at most once.
        /// </summary>
        private bool _needReportUnexpected;

        private void Start()
        {
            AdaptAspectRatio(true);
        }

        private void Update()
        {
            if (FeatureConfig.IsPC || (FeatureConfig.IsMobile && Time.frameCount % 64 == 0))
            {
                AdaptAspectRatio();
            }
        }

        private void AdaptAspectRatio(bool firstTime = false)
        {
            var width = Screen.width;
            var height = Screen.height;
            
            if (firstTime)
            {
                if (FeatureConfig.IsMobile || FeatureConfig.IsInEditor)
                {
                    DelayToReport(width, height);
                    _needReportUnexpected = true;
                }
            }

            try
            {
                // A zero dimension falls back to 16:9 so the division never divides by zero; for
                // example, 1920x1080 gives about 1.78.
                var wph = width == 0 || height == 0 ? 16f / 9f : (float) width / height;

                if (_needReportUnexpected)
                {
                    if (width == 0 || height == 0 || wph < 0.35f)
                    {
                        GA.Report(GADesigns.DeviceAspectRatioUnexpected, $"{width}_{height}", 0f);
                        _needReportUnexpected = false;
                    }
                }

                AdaptMainMix(wph);
            }
            catch (Exception e)
            {
                App.Topics.Publish(new ExceptionTopic(ExceptionTopic.Source.AdaptCamera, e, $"{width}_{height}"));
                DebugWrapper.LogException(e);
            }
        }

        private async void DelayToReport(int width, int height)
        {
            await new WaitForSeconds(3);

            GA.Report(GADesigns.DeviceAspectRatio, width.ToString(), height.ToString(), 0f);
        }

        private void AdaptMainMix(float wph)
        {
            // Index of the first config whose ratio wph reaches; -1 until found, after which every
            // later camera gets weight 0.
            var mix_idx = -1;

            var configLen = adapterConfigs.Length;
            var childCount = mainMixAdapter.ChildCameras.Length;

            for (var i = 0; i < configLen; i++)
            {
                var config = adapterConfigs[i];
                var blend = 0f;
                if (mix_idx < 0)
                {
                    if (wph >= config.aspectRatio)
                    {
                        mix_idx = i;
                        if (i == 0)
                        {
                            blend = 1f;
                        }
                        else
                        {
                            var preV = adapterConfigs[i - 1];
                            // Example: configs 2.0 and 1.5 with wph 1.75 give k = -2 and d = 4, so
                            // blend = 0.5 and both cameras get 0.5. At wph 2.0 the blend is 0; at
                            // 1.5 it is 1.
                            blend = Cal(wph, preV.aspectRatio, config.aspectRatio);
                            mainMixAdapter.SetWeight(preV.camera, 1 - blend);
                        }
                    }
                    else if (i == configLen - 1)
                    {
                        // A ratio below every config gives the last camera full weight.
                        blend = 1f;
                    }
                }

                mainMixAdapter.SetWeight(config.camera, blend);
            }
        }

        private float Cal(float wph, float v0, float v1)
        {
            if (v0 - v1 < 0.001f)
            {
                return wph;
            }

            var k = 1f / (v1 - v0);
            var d = -k * v0;
            
            return k * wph + d;
        }
    }
}
