/*
 * Shows itself while counting and hides on Stop. In the warning window it sets the Animator "Warn"
 * flag and plays the clock warning sound, with at least 1.5 seconds between plays.
 */
using UnityEngine;

public class RoomCountDown : CountDownBase
{
    private float m_nextWarnTime;

    public Animator m_Animator;

    protected override void OnWarnTime(bool firstWarn)
    {
        if (firstWarn)
            m_Animator.SetBool("Warn", true);

        if (m_nextWarnTime >= LastTime)
        {
            float intervalTime = 1.5f;
            m_nextWarnTime = LastTime - intervalTime;

            PHZAudioSourceMgr.instance().playClockWarning(GameBase.TSeatType.stBottom);
        }

        base.OnWarnTime(firstWarn);
    }

    public void StartCountDown(float seconds, bool playWarnAudio)
    {
        // With audio, the first warning tick plays it; without, threshold 0 is reached only by a
        // tick at exactly 0.
        m_nextWarnTime = playWarnAudio? seconds : 0;
        this.gameObject.SetActive(true);
        m_Animator.SetBool("Warn", false);
        base.StartCountDown(seconds);
    }

    public override void Stop()
    {
        base.Stop();
        this.gameObject.SetActive(false);
    }
}
