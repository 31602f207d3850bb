using UnityEngine;

/// <summary>A performance monitor that triggers a report if Framerate stays below a minimum for too long.</summary>

public class FramerateMonitor : UserReportingMonitor
{
    /// <summary>The maximum amount of time allowed at an unreasonably low framerate before a report is generated.</summary>
    public float MaximumDurationInSeconds;

    /// <summary>The minimum framerate before the timer starts and a report is generated.</summary>
    public float MinimumFramerate;

    float duration;

    public FramerateMonitor()
    {
        MaximumDurationInSeconds = 10.0f;
        MinimumFramerate = 15.0f;
    }

    void Update()
    {
        float dt = Time.deltaTime;
        // 1/dt is this frame's rate: dt = 0.1 gives 10 fps, which is below the default 15 and adds
        // to the timer. dt = 0 divides to infinity and resets it.
        if (1 / dt < MinimumFramerate)
            duration += dt;
        else
            duration = 0.0f;

        if (duration > MaximumDurationInSeconds)
        {
            // Cleared before triggering, so another report needs a fresh full stretch of low frame
            // rate.
            duration = 0.0f;
            Trigger();
        }
    }
}
