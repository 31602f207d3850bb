/*
 * Animates a scan bar over an area sizeY tall, positioned by anchoredPosition y relative to the
 * centre. After Play, the bar sweeps down over m_MoveTime seconds. It then flips vertically and
 * sweeps up over the same time, and the two phases alternate on every Update. Play resets to the
 * start of the downward phase.
 */
using UnityEngine;
using UnityEngine.UI;


public class QRCodeScanAnimation : MonoBehaviour
{
    [SerializeField]
	private RectTransform m_Trans;

	[SerializeField]
	private float m_ImageHeight = 100;
	[SerializeField]
	private float m_MoveTime = 1;

    private bool m_IsPlay;
    private bool m_IsMoveDown = true;
    private float m_DownTopPosY;
    private float m_DownBottomPosY;
    private float m_UpBottomY;
    private float m_UpTopPosY;
    private float m_CountTime;

    public void Play(float sizeX,float sizeY)
    {
        Init(sizeX, sizeY);
        m_IsPlay = true;
    }

    private void Init(float sizeX,float sizeY)
    {
        m_IsMoveDown = true;
        m_CountTime = 0;
        m_Trans.localScale = Vector3.one;
        // With sizeY 400 and image height 100, the down pass runs from 280 to -150 and the up pass
        // from -280 to 150. Each pass starts 30 units past the edge and stops with the image just
        // inside the opposite edge.
        m_DownTopPosY = sizeY / 2f+m_ImageHeight/2+30;
        m_DownBottomPosY = -sizeY / 2f + m_ImageHeight / 2;

        m_UpBottomY = -sizeY/2f-m_ImageHeight/2-30;
        m_UpTopPosY = sizeY/2f - m_ImageHeight / 2;
    }

    private void Update()
    {
        if(m_IsPlay)
        {
            if(m_IsMoveDown)
            {
                m_Trans.localScale = Vector3.one;
                m_CountTime += Time.deltaTime;
                // Lerp clamps percent at 1, so the frame that passes m_MoveTime holds the end
                // position before the direction switches.
                float percent = m_CountTime / m_MoveTime;
                float posy = Mathf.Lerp(m_DownTopPosY, m_DownBottomPosY, percent);
                m_Trans.anchoredPosition = new Vector2(m_Trans.anchoredPosition.x, posy);
                if(m_CountTime > m_MoveTime)
                {
                    m_IsMoveDown = false;
                    m_CountTime = 0;
                }
            }
            else
            {
                // A negative y scale mirrors the bar for the upward pass; the downward branch
                // restores the scale to one each frame.
                m_Trans.localScale = new Vector3(1, -1, 1);
                m_CountTime += Time.deltaTime;
                float percent = m_CountTime / m_MoveTime;
                float posy = Mathf.Lerp(m_UpBottomY, m_UpTopPosY, percent);
                m_Trans.anchoredPosition = new Vector2(m_Trans.anchoredPosition.x, posy);
                if(m_CountTime > m_MoveTime)
                {
                    m_IsMoveDown = true;
                    m_CountTime = 0;
                }
            }
        }
    }
}
