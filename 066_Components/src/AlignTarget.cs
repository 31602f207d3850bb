/*
 * Keeps this object's x position from crossing a target's x plus m_Offset, re-evaluated once in
 * Start and again each time ResolutionHelper.Current raises ResolutionChanged. Start records the
 * starting position first, because every later check compares against it. OnDestroy removes the
 * listener. Only Left and Right change the position; Top and Bottom leave it as it is.
 */
using UnityEngine;
public class AlignTarget : MonoBehaviour {
	
	public Transform    Target;

    public enum AlignDirection
    {
        Left,
        Right,
        Top,
        Bottom
        
    }
    
    public AlignDirection m_AlignDirection;
    
    public float         m_Offset;

	private Vector3 m_OriginalPos;

    public void OnResolutionChanged()
    {
        if (Target != null)
        {
            if (m_AlignDirection == AlignDirection.Left)
            {
                // Left: the object moves left to Target.x + m_Offset only when that is left of its
                // original x, keeping y and z; otherwise it returns to the original position. With
                // original x 5, target x 2 and offset 1, pos is 3 < 5, so x becomes 3.
                float pos = Target.position.x + m_Offset;
                if (pos < m_OriginalPos.x)
                {
                    transform.position = new Vector3(pos,
                        transform.position.y, transform.position.z); 
                }
                else
                {
                    transform.position = m_OriginalPos;
                }
            }
            else if (m_AlignDirection == AlignDirection.Right)
            {
                // Mirror of the Left case: the object moves only when Target.x + m_Offset is right
                // of the original x.
                float pos = Target.position.x + m_Offset;
                if (pos > m_OriginalPos.x)
                {
                    transform.position = new Vector3(pos,
                        transform.position.y, transform.position.z); 
                }
                else
                {
                    transform.position = m_OriginalPos;
                }
            }
        }
    }


    void Start()
    {
        // Must be stored before the first OnResolutionChanged call, since both branches compare
        // against it and may restore it.
        m_OriginalPos = transform.position;
        OnResolutionChanged();
        ResolutionHelper.Current.ResolutionChanged.AddListener(OnResolutionChanged);
    }

    void OnDestroy()
    {
        ResolutionHelper.Current.ResolutionChanged.RemoveListener(OnResolutionChanged);
    }
}
