using UnityEngine;

public class AutoDestroyEffect : MonoBehaviour {

    public Animation m_Animation;

	private float m_RemainSec;

	// Use this for initialization
	void Start () {
		// Lifetime is the clip length read once in Start, so m_Animation and its clip must be
		// assigned.
		m_RemainSec = m_Animation.clip.length;
	}
	
	// Update is called once per frame
	void Update () {
		m_RemainSec -= Time.deltaTime;

		if (m_RemainSec <= 0)
		{
			Destroy(gameObject);
		}
	}

	public float animationLength {
		get {return m_Animation.clip.length;}
	}
}
