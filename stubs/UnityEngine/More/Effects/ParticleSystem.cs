// Stands in for UnityEngine.ParticleSystem (with its MainModule, EmissionModule, ShapeModule, MinMaxCurve, MinMaxGradient)
// and ParticleSystemRenderer: no particle is simulated or drawn. A system keeps its module settings (the module structs
// write through to it, as the engine's do) and plays for its duration, plus the particles' lifetime, in game time.
using System;

namespace UnityEngine
{
    public sealed class ParticleSystemRenderer : Renderer
    {
        public SpriteMaskInteraction maskInteraction { get; set; }
    }

    public sealed class ParticleSystem : Component
    {
        public struct MinMaxCurve
        {
            internal float min, max;
            public MinMaxCurve(float constant) { min = max = constant; }
            public MinMaxCurve(float min, float max) { this.min = min; this.max = max; }
            public static implicit operator MinMaxCurve(float constant) => new MinMaxCurve(constant);
        }

        public struct MinMaxGradient
        {
            internal Color color;
            internal Gradient gradient;
            public MinMaxGradient(Color color) { this.color = color; gradient = null; }
            public MinMaxGradient(Gradient gradient) { color = Color.white; this.gradient = gradient; }
            public static implicit operator MinMaxGradient(Color color) => new MinMaxGradient(color);
            public static implicit operator MinMaxGradient(Gradient gradient) => new MinMaxGradient(gradient);
        }

        public struct MainModule
        {
            readonly ParticleSystem s;
            internal MainModule(ParticleSystem system) { s = system; }
            public float duration { get => s.m_Duration; set => s.m_Duration = value; }
            public MinMaxCurve startLifetime { get => s.m_StartLifetime; set => s.m_StartLifetime = value; }
            public MinMaxCurve startSize { get => s.m_StartSize; set => s.m_StartSize = value; }
            public MinMaxGradient startColor { get => s.m_StartColor; set => s.m_StartColor = value; }
        }

        public struct EmissionModule
        {
            readonly ParticleSystem s;
            internal EmissionModule(ParticleSystem system) { s = system; }
            public MinMaxCurve rateOverTime { get => s.m_RateOverTime; set => s.m_RateOverTime = value; }
        }

        public struct ShapeModule
        {
            readonly ParticleSystem s;
            internal ShapeModule(ParticleSystem system) { s = system; }
            public float radius { get => s.m_Radius; set => s.m_Radius = value; }
        }

        /// <summary>
        /// Systems here never loop: each emits only for m_Duration seconds after Play. A newly made
        /// Unity system loops by default until it is stopped.
        /// </summary>
        float m_Duration = 5f, m_Radius = 1f;
        MinMaxCurve m_StartLifetime = 5f, m_StartSize = 1f, m_RateOverTime = 10f;
        MinMaxGradient m_StartColor = Color.white;
        [NonSerialized] float startedAt = -1f, stoppedAt = -1f;

        public MainModule main => new MainModule(this);
        public EmissionModule emission => new EmissionModule(this);
        public ShapeModule shape => new ShapeModule(this);
        public float duration => m_Duration;
        public float startLifetime { get => m_StartLifetime.max; set => m_StartLifetime = value; }

        ParticleSystem[] Family() => GetComponentsInChildren<ParticleSystem>();

        // Playing, stopping and clearing take the child systems along, as the engine does by default.
        public void Play() { foreach (ParticleSystem p in Family()) if (p.startedAt < 0f || p.stoppedAt >= 0f || Time.time >= p.startedAt + p.m_Duration) { p.startedAt = Time.time; p.stoppedAt = -1f; } }
        public void Stop() { foreach (ParticleSystem p in Family()) if (p.startedAt >= 0f && p.stoppedAt < 0f) p.stoppedAt = Time.time; }
        public void Clear() { foreach (ParticleSystem p in Family()) if (p.stoppedAt >= 0f || p.startedAt >= 0f && Time.time >= p.startedAt + p.m_Duration) p.startedAt = -1f; }
        public bool IsAlive()
        {
            foreach (ParticleSystem p in Family())
            {
                if (p.startedAt < 0f) continue;
                float end = p.stoppedAt >= 0f ? Math.Min(p.stoppedAt, p.startedAt + p.m_Duration) : p.startedAt + p.m_Duration;
                if (Time.time < end + p.m_StartLifetime.max) return true;
            }
            return false;
        }
    }
}
