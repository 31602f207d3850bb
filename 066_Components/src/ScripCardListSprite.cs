/*
 * Lays out a row of CardListSprite columns under one parent. AddCard, AddRange and RemoveCard edit
 * m_cards, reparent or destroy children, and keep sibling order tied to list order, then
 * optionally call UpdateChildrenTransform. Each column's local position comes from its index, the
 * column count, its first card's rect size and CardMargin, all scaled by CardScale. With
 * animation, the move goes to CoroutineAnimCreator and IsAniming is set while it runs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Components.Card;

public class ScripCardListSprite : MonoBehaviour
{
    public Vector3 CardMargin;
    public float CardScale;
    public int MaxCardCount;
    public SortType SortType;
    public float CardFlyTime;
    public bool IsAniming
    {
        get;
        private set;
    }

    public List<CardListSprite> Cards
    {
        get { return m_cards; }
    }

    public bool IsFull
    {
        get { return m_cards.Count >= MaxCardCount; }
    }

    List<CardListSprite> m_cards = new List<CardListSprite>();

    public bool AddCard(CardListSprite card, int index = 0, bool updatePosition = true)
    {
        // Out-of-range indexes are rejected with the same "Full" log as a full list.
        if (IsFull || index < 0 || index > m_cards.Count)
        {
            DebugWrapper.LogError("AddCard Fail! CardList has Full!!!");
            return false;
        }

        card.transform.SetParent(transform);
        m_cards.Insert(index, card);

        // Every sibling index is rewritten because an insert shifts all columns after it.
        for (int i = 0; i < m_cards.Count; i++)
        {
            m_cards[i].transform.SetSiblingIndex(i);
        }

        if (updatePosition)
            UpdateChildrenTransform(true);

        return true;
    }

    public void RemoveCard(CardListSprite card, bool updatePosition = true)
    {
        if (m_cards.Remove(card))
        {
            UnityEngine.Object.Destroy(card.gameObject);
            if (updatePosition)
                UpdateChildrenTransform(true);
        }
        else
        {
            DebugWrapper.LogError("RemoveCard Fail! ");
        }
    }

    public void SortCard()
    {
        if ( SortType == SortType.None )
            return;

        m_cards = SortUtility<CardListSprite>.Sort(m_cards, SortType);

        UpdateSiblingIndex();
    }

    void UpdateSiblingIndex()
    {
        // In UI, later siblings draw over earlier ones; with a positive z margin the order is
        // reversed, so the first column is drawn last.
        if ( CardMargin.z <= 0 )
        {
            for (int i = 0; i < m_cards.Count; i++)
            {
                m_cards[i].transform.SetSiblingIndex(i);
            }
        }
        else
        {
            for (int i = 0; i < m_cards.Count; i++)
            {
                m_cards[i].transform.SetSiblingIndex(m_cards.Count - i - 1);
            }
        }
    }

    public void Clear(bool destroyChildren)
    {
        // Destroys every child transform, not only those in m_cards; since Destroy is deferred,
        // the objects remain until the frame ends.
        if(destroyChildren)
            foreach ( Transform tr in transform )
            {
                Destroy(tr.gameObject);
            }

        m_cards.Clear();
    }

    public bool AddRange(ICollection<CardListSprite> cards, bool updatePosition = true )
    {
        // All or nothing: if the combined count would exceed MaxCardCount, nothing is added.
        if (cards.Count + m_cards.Count > MaxCardCount)
            return false;

        foreach (var item in cards)
        {
            m_cards.Add(item);
            item.transform.SetParent(transform);
        }

        SortCard();

        // Sibling order is then set to list order, whatever SortCard chose.
        for (int i = 0; i < m_cards.Count; i++)
        {
            m_cards[i].transform.SetSiblingIndex(i);
        }

        if (updatePosition)
            UpdateChildrenTransform(false);

        return true;
    }

    /// <summary>
    /// Zero tangents at both ends make the move ease in and out over CardFlyTime.
    /// </summary>
    public AnimationCurve MoveCurve = new AnimationCurve(new Keyframe(0, 0, 0, 0), new Keyframe(1, 1, 0, 0));

    public void UpdateChildrenTransform(bool playAnim, bool childUpdate = false)
    {
        for (int i = 0; i < m_cards.Count; i++)
        {
            UpdateChildTransform(i , playAnim);

            if( childUpdate )
                m_cards[i].UpdateChildrenTransform(playAnim);
        }
    }

    private void UpdateChildTransform(int index, bool playAnim)
    {
        CardListSprite child = m_cards[index];

        // An empty column has no card to measure, so it is logged and left where it is.
        if (child.CardCount == 0)
        {
            DebugWrapper.LogError("error! index: " + index.ToString());
            return;
        }

        // 依赖 CardList 的布局逻辑，处于竖排的 CardList 使用列宽计算
        Rect rect = child.Cards[0].rectTransform.rect;
        
        // x centres the row: with 4 columns and pivot.x 0.5, the index terms are -1.5, -0.5, 0.5
        // and 1.5 widths. y is the same for all columns, and z grows by CardMargin.z per index.
        Vector3 pos = CardScale * new Vector3(CardMargin.x * rect.width * (index - (m_cards.Count / 2.0f) + child.Cards[0].rectTransform.pivot.x), CardMargin.y * rect.height, index * CardMargin.z);

        if (playAnim)
        {
            IsAniming = true;
            // Scale and rotation snap at once; only the position is animated.
            child.transform.localScale = Vector3.one * CardScale;
            child.transform.localRotation = Quaternion.identity;
            CoroutineAnimCreator.PositionToTarget(child, CardFlyTime, pos, MoveCurve, ()=> { IsAniming = false; } );
        }
        else
        {
            child.transform.localPosition = pos;
            child.transform.localScale = Vector3.one * CardScale ;
            child.transform.localRotation = Quaternion.identity;
        }
    }

    public float CalcIndexPosition(int index, float colWidth)
    {
        // Same x formula without the pivot term, using a column width given by the caller: with 4
        // columns, index 0 gives -2 widths.
        return CardScale * CardMargin.x * colWidth * (index - m_cards.Count / 2.0f);
    }
}
