using UnityEngine;
using Components.Card;

/// <summary>
/// Shows the current effect once TargetList receives its first card, after the list's card fly
/// time, and hides it when the list empties.
/// </summary>
public class CardListAddEffect : MonoBehaviour {

    public GameObject GetCardEffect;
    public GameObject OutCardEffect;
    public CardListSprite TargetList;

    GameObject m_CurrentEffect;

    public void ToggleGetCardEffect()
    {
        ToggleEffect(GetCardEffect);  
    }

    public void ToggleOutCardEffect()
    {
        ToggleEffect(OutCardEffect);
    }

    /// <summary>
    /// Records which effect to show next; the old one is hidden here, the new one is activated
    /// here if the delay has already run out, otherwise later by Update.
    /// </summary>
    void ToggleEffect(GameObject effect)
    {
        if ( m_CurrentEffect != null && m_CurrentEffect.activeSelf )
            m_CurrentEffect.SetActive(false);
        
        m_CurrentEffect = effect;

        if ( isShowing && delayTime < 0 && m_CurrentEffect != null )
            m_CurrentEffect.SetActive(true);
    }

    float delayTime; 
    bool isShowing;
    void Update()
    {
        if (isShowing)
        {
            if (TargetList.CardCount == 0)
            {
                m_CurrentEffect.gameObject.SetActive(false);
                isShowing = false;
                return;
            }

            // The effect switches on in the frame the countdown drops below zero, not at exactly
            // zero.
            if ( delayTime >0 )
            {
                delayTime -= Time.deltaTime;

                if (delayTime < 0)
                {
                    m_CurrentEffect.gameObject.SetActive( true );
                }
            }
        }
        else
        {
            // Cards arriving start the delay; a later arrival while already showing does not
            // restart it.
            if (TargetList.CardCount > 0)
            {
                delayTime = TargetList.CardFlyTime;
                isShowing = true;
            }
        }
         
    }
}
