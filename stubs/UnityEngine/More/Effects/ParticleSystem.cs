// Stands in for UnityEngine.ParticleSystem (with its MainModule, EmissionModule, ShapeModule, MinMaxCurve, MinMaxGradient)
// and ParticleSystemRenderer: no particle is simulated or drawn. A system keeps its module settings (the module structs
// write through to it, as the engine's do) and plays for its duration in game time.
using System;

namespace UnityEngine
{
    public enum ParticleSystemStopBehavior { StopEmittingAndClear = 0, StopEmitting = 1 }
    public enum ParticleSystemCurveMode { Constant = 0, Curve = 1, TwoCurves = 2, TwoConstants = 3 }
    public enum ParticleSystemGradientMode { Color = 0, Gradient = 1, TwoColors = 2, TwoGradients = 3, RandomColor = 4 }
    public enum ParticleSystemShapeType { Sphere = 0, Hemisphere = 2, Cone = 4, Box = 5, Mesh = 6, Circle = 10, Edge = 12 }

    public sealed class ParticleSystemRenderer : Renderer
    {
        public SpriteMaskInteraction maskInteraction { get; set; }
    }

    public sealed class ParticleSystem : Component
    {
        public struct MinMaxCurve
        {
            public ParticleSystemCurveMode mode { get; set; }
            public float constant { get => constantMax; set => constantMax = value; }
            public float constantMin { get; set; }
            public float constantMax { get; set; }
            public float curveMultiplier { get; set; }
            public AnimationCurve curve { get; set; }

            public MinMaxCurve(float constant) : this() { mode = ParticleSystemCurveMode.Constant; constantMax = constant; }
            public MinMaxCurve(float min, float max) : this() { mode = ParticleSystemCurveMode.TwoConstants; constantMin = min; constantMax = max; }
            public MinMaxCurve(float multiplier, AnimationCurve curve) : this() { mode = ParticleSystemCurveMode.Curve; curveMultiplier = multiplier; this.curve = curve; }
            public float Evaluate(float time) => mode == ParticleSystemCurveMode.Curve && curve != null ? curve.Evaluate(time) * curveMultiplier : constantMax;
            public static implicit operator MinMaxCurve(float constant) => new MinMaxCurve(constant);
        }

        public struct MinMaxGradient
        {
            public ParticleSystemGradientMode mode { get; set; }
            public Color color { get => colorMax; set => colorMax = value; }
            public Color colorMin { get; set; }
            public Color colorMax { get; set; }
            public Gradient gradient { get; set; }

            public MinMaxGradient(Color color) : this() { mode = ParticleSystemGradientMode.Color; colorMax = color; }
            public MinMaxGradient(Color min, Color max) : this() { mode = ParticleSystemGradientMode.TwoColors; colorMin = min; colorMax = max; }
            public MinMaxGradient(Gradient gradient) : this() { mode = ParticleSystemGradientMode.Gradient; this.gradient = gradient; }
            public Color Evaluate(float time) => mode == ParticleSystemGradientMode.Gradient && gradient != null ? gradient.Evaluate(time) : colorMax;
            public static implicit operator MinMaxGradient(Color color) => new MinMaxGradient(color);
            public static implicit operator MinMaxGradient(Gradient gradient) => new MinMaxGradient(gradient);
        }

        public struct MainModule
        {
            readonly ParticleSystem s;
            internal MainModule(ParticleSystem system) { s = system; }
            public float duration { get => s.m_Duration; set => s.m_Duration = value; }
            public bool loop { get => s.m_Loop; set => s.m_Loop = value; }
            public bool playOnAwake { get => s.m_PlayOnAwake; set => s.m_PlayOnAwake = value; }
            public MinMaxCurve startLifetime { get => s.m_StartLifetime; set => s.m_StartLifetime = value; }
            public MinMaxCurve startSize { get => s.m_StartSize; set => s.m_StartSize = value; }
            public MinMaxCurve startSpeed { get => s.m_StartSpeed; set => s.m_StartSpeed = value; }
            public MinMaxCurve startDelay { get => s.m_StartDelay; set => s.m_StartDelay = value; }
            public MinMaxGradient startColor { get => s.m_StartColor; set => s.m_StartColor = value; }
            public float simulationSpeed { get => s.m_SimulationSpeed; set => s.m_SimulationSpeed = value; }
            public int maxParticles { get => s.m_MaxParticles; set => s.m_MaxParticles = value; }
        }

        public struct EmissionModule
        {
            readonly ParticleSystem s;
            internal EmissionModule(ParticleSystem system) { s = system; }
            public bool enabled { get => s.m_EmissionEnabled; set => s.m_EmissionEnabled = value; }
            public MinMaxCurve rateOverTime { get => s.m_RateOverTime; set => s.m_RateOverTime = value; }
        }

        public struct ShapeModule
        {
            readonly ParticleSystem s;
            internal ShapeModule(ParticleSystem system) { s = system; }
            public bool enabled { get => s.m_ShapeEnabled; set => s.m_ShapeEnabled = value; }
            public ParticleSystemShapeType shapeType { get => s.m_ShapeType; set => s.m_ShapeType = value; }
            public float radius { get => s.m_Radius; set => s.m_Radius = value; }
            public float angle { get => s.m_Angle; set => s.m_Angle = value; }
            public Vector3 scale { get => s.m_ShapeScale; set => s.m_ShapeScale = value; }
            public Mesh mesh { get => s.m_Mesh; set => s.m_Mesh = value; }
        }

        float m_Duration = 5f, m_SimulationSpeed = 1f, m_Radius = 1f, m_Angle = 25f;
        bool m_Loop = true, m_PlayOnAwake = true, m_EmissionEnabled = true, m_ShapeEnabled = true;
        int m_MaxParticles = 1000;
        MinMaxCurve m_StartLifetime = 5f, m_StartSize = 1f, m_StartSpeed = 5f, m_StartDelay = 0f, m_RateOverTime = 10f;
        MinMaxGradient m_StartColor = Color.white;
        ParticleSystemShapeType m_ShapeType = ParticleSystemShapeType.Cone;
        Vector3 m_ShapeScale = Vector3.one;
        Mesh m_Mesh;
        [NonSerialized] float startedAt = -1f, pausedAt = -1f, stoppedAt = -1f;

        public MainModule main => new MainModule(this);
        public EmissionModule emission => new EmissionModule(this);
        public ShapeModule shape => new ShapeModule(this);
        public float duration => m_Duration;
        public float startLifetime { get => m_StartLifetime.constantMax; set => m_StartLifetime = value; }
        public float startSize { get => m_StartSize.constantMax; set => m_StartSize = value; }
        public Color startColor { get => m_StartColor.colorMax; set => m_StartColor = value; }
        public bool loop { get => m_Loop; set => m_Loop = value; }
        public float playbackSpeed { get => m_SimulationSpeed; set => m_SimulationSpeed = value; }
        public bool useAutoRandomSeed { get; set; } = true;
        public uint randomSeed { get; set; }
        public int particleCount => 0;

        float Now => pausedAt >= 0f ? pausedAt : Time.time;
        public float time
        {
            get
            {
                if (startedAt < 0f) return 0f;
                float t = (Now - startedAt) * m_SimulationSpeed;
                return m_Loop && m_Duration > 0f ? t % m_Duration : Math.Min(t, m_Duration);
            }
            set => startedAt = Now - value / m_SimulationSpeed;
        }
        // Emitting runs for the duration (always, when looping); particles live on for their lifetime after that.
        public bool isEmitting => startedAt >= 0f && stoppedAt < 0f && (m_Loop || (Now - startedAt) * m_SimulationSpeed < m_Duration);
        public bool isPlaying => startedAt >= 0f && pausedAt < 0f && IsAlive(false);
        public bool isPaused => pausedAt >= 0f;
        public bool isStopped => !isPlaying && !isPaused;

        ParticleSystem[] Family(bool withChildren) => withChildren ? GetComponentsInChildren<ParticleSystem>() : new[] { this };

        public void Play() => Play(true);
        public void Play(bool withChildren)
        {
            foreach (ParticleSystem p in Family(withChildren))
            {
                if (p.pausedAt >= 0f) { p.startedAt += Time.time - p.pausedAt; p.pausedAt = -1f; }
                else if (!p.isEmitting) { p.startedAt = Time.time; p.stoppedAt = -1f; }
            }
        }
        public void Pause() => Pause(true);
        public void Pause(bool withChildren) { foreach (ParticleSystem p in Family(withChildren)) if (p.startedAt >= 0f && p.pausedAt < 0f) p.pausedAt = Time.time; }
        public void Stop() => Stop(true, ParticleSystemStopBehavior.StopEmitting);
        public void Stop(bool withChildren) => Stop(withChildren, ParticleSystemStopBehavior.StopEmitting);
        public void Stop(bool withChildren, ParticleSystemStopBehavior stopBehavior)
        {
            foreach (ParticleSystem p in Family(withChildren))
            {
                p.pausedAt = -1f;
                if (stopBehavior == ParticleSystemStopBehavior.StopEmittingAndClear) p.startedAt = -1f;
                else if (p.startedAt >= 0f && p.stoppedAt < 0f) p.stoppedAt = Time.time;
            }
        }
        public void Clear() => Clear(true);
        public void Clear(bool withChildren) { foreach (ParticleSystem p in Family(withChildren)) if (!p.isEmitting) p.startedAt = -1f; }
        public void Simulate(float t) => Simulate(t, true, true);
        public void Simulate(float t, bool withChildren, bool restart)
        {
            foreach (ParticleSystem p in Family(withChildren))
            {
                if (restart || p.startedAt < 0f) p.startedAt = Time.time;
                p.pausedAt = Time.time;
                p.startedAt -= t;
            }
        }
        public void Emit(int count) { }
        public bool IsAlive() => IsAlive(true);
        public bool IsAlive(bool withChildren)
        {
            foreach (ParticleSystem p in Family(withChildren))
            {
                if (p.startedAt < 0f) continue;
                if (p.isEmitting) return true;
                float end = p.stoppedAt >= 0f ? p.stoppedAt : p.startedAt + p.m_Duration / p.m_SimulationSpeed;
                if (p.Now < end + p.m_StartLifetime.constantMax / p.m_SimulationSpeed) return true;
            }
            return false;
        }
    }
}
