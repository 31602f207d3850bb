/*
 * Counts down from IdleTime, read once in Awake, and destroys its GameObject on the first frame
 * the remainder reaches zero or below.
 */
using UnityEngine;

public class AutoDestroy : MonoBehaviour
{
    public float IdleTime = 1f;

    public float Length { get { return IdleTime; } }

    private float m_Remaining;

    void Awake()
    {
        m_Remaining = IdleTime;
    }

    // Update is called once per frame
    void Update()
    {
        m_Remaining -= Time.deltaTime;
        if (m_Remaining <= 0)
        {
            Destroy(gameObject);
        }
    }
}
