/*
 * Base class that calls OnUpdate about every updateRate seconds; the countdown starts at zero, so
 * the first frame calls it.
 */
using UnityEngine;

public abstract class SlowUpdateBehaviour : MonoBehaviour
{
    [SerializeField]
    private float updateRate = 5;
    private float m_updateLastSec = 0;

    protected abstract void OnUpdate();

    private void Update()
    {
        m_updateLastSec -= Time.smoothDeltaTime;
        if(m_updateLastSec < 0)
        {
            OnUpdate();
            m_updateLastSec += updateRate;
        }
    }
}
