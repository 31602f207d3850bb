/*
 * Adjusts the particle systems of one halo ring. SetRadius sets the emitter shape radius on every
 * effect, and SetEffect applies either the main or the sub look to each config.
 */
using System;
using DG.Tweening;
using NaughtyBezierCurves;
using UnityEngine;

namespace Components.Prop.View
{
    public class HaloSingleView : MonoBehaviour
    {
        [SerializeField] HaloConfig[] configs;

        [Serializable]
        public class HaloConfig
        {
            public ParticleSystem[] Effects;
            public HaloEffectConfig[] EffectConfigs;
        }

        [Serializable]
        public class HaloEffectConfig
        {
            public Vector2 StartSize;
            public Gradient StartColor;
            public float RateOverTime;
        }

        public void SetRadius(float radius)
        {
            foreach (var config in configs)
            {
                config.Effects.ForEach(e =>
                {
                    var s = e.shape;
                    s.radius = radius;
                });
            }
        }

        public void SetEffect(bool main)
        {
            // Main uses EffectConfigs[0] and sub uses EffectConfigs[1]. A config with fewer
            // entries is skipped, so its effects keep their current emission, size and color.
            var effectIdx = main ? 0 : 1;
            foreach (var config in configs)
                // 过滤掉缺参数
                if (effectIdx < config.EffectConfigs.Length)
                {
                    config.Effects.ForEach(effect =>
                    {
                        var c = config.EffectConfigs[effectIdx];

                        var emission = effect.emission;
                        emission.rateOverTime = c.RateOverTime;

                        var main = effect.main;
                        Vector2 startSize = c.StartSize;
                        // StartSize.x and StartSize.y become the lower and upper bounds of a
                        // random start size.
                        main.startSize = new ParticleSystem.MinMaxCurve(startSize.x, startSize.y);
                        main.startColor = c.StartColor;
                    });
                }
        }

        [Cheers.ClickMe]
        public void TestMain() => SetEffect(true);

        [Cheers.ClickMe]
        public void TestSub() => SetEffect(false);
    }
}
