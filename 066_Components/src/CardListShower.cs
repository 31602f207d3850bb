/*
 * Turns the cards of registered CardListSprite targets around while the mouse, over this UI
 * element, is horizontally close to them. Entering starts a coroutine that, every updateRate
 * seconds, compares the mouse's screen x with each target's screen x. A target's cards are rotated
 * 180 degrees about Y when it enters or leaves the showBorder band. Exiting stops the coroutine
 * and turns back every flipped target. m_TargetsStatus records which targets are flipped; because
 * RotateList only toggles, that flag must change with every rotation.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Collections;
using Components.Card;

public class CardListShower : MonoBehaviour , IPointerEnterHandler , IPointerExitHandler {
    public float showBorder;
    public float updateRate = 0.5f;

    private Coroutine m_UpdateFunc;
    Dictionary<CardListSprite, bool> m_TargetsStatus = new Dictionary<CardListSprite, bool>();
    List<CardListSprite> m_Targets = new List<CardListSprite>();

    public void AddTarget(CardListSprite target)
    {
        // Duplicates are ignored, so a target is never listed or rotated twice per check.
        if (m_TargetsStatus.ContainsKey(target))
            return;
        
        m_Targets.Add(target);
        m_TargetsStatus.Add(target, false);
    }

    public void RemoveTarget(CardListSprite target)
    {
        if (!m_TargetsStatus.ContainsKey(target))
            return;

        m_Targets.Remove(target);
        m_TargetsStatus.Remove(target);
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        // Only one polling coroutine runs; enter events while it is running start nothing.
        if (m_UpdateFunc == null)
            m_UpdateFunc = StartCoroutine(UpdateList());
    }


    public void OnPointerExit(PointerEventData eventData)
    {
        if (m_UpdateFunc != null)
        {
            StopCoroutine(m_UpdateFunc);
            m_UpdateFunc = null;

            foreach (var item in m_Targets)
            {
                if (m_TargetsStatus[item])
                {
                    RotateList(item);
                    m_TargetsStatus[item] = false;
                }
            }
        }
    }

    void RotateList(CardListSprite Target)
    {
        foreach (var item in Target.Cards)
        {
            item.transform.Rotate(0, 180, 0);
        }
    }

    IEnumerator UpdateList()
    {
        while (true)
        {
            foreach (var item in m_Targets)
            {
                CheckCardList(item);
           }

            yield return new WaitForSeconds(updateRate);
        }       
    }

    [SerializeField]
    Vector3 mousePos;
    [SerializeField]
    Vector3 targetPos;

    void CheckCardList(CardListSprite Target)
    {
        mousePos = Input.mousePosition; 
        // Camera.main does the projection, and the target's transform position is the reference
        // point.
        targetPos = Camera.main.WorldToScreenPoint( Target.transform.position );
        
        // Only x is compared: with showBorder 50, a target at screen x 400 is flipped for any
        // mouse x from 350 to 450, whatever the y.
        if ( Mathf.Abs( targetPos.x - mousePos.x ) <= showBorder )
        {
            if ( !m_TargetsStatus[Target])
            {
                RotateList(Target);
                m_TargetsStatus[Target] = true;
            }
        }
        else if ( m_TargetsStatus[Target])
        {
            RotateList(Target);
            m_TargetsStatus[Target] = false;
        }
    }
}
