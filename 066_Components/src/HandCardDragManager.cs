/*
 * Lets the player drag hand cards between the piles of a ScripCardListSprite, either onto an
 * existing pile or into a gap as a new pile. Init subscribes OnDragCard to every card except those
 * in locked piles (more than two cards, all equal), which are tinted CanNotDragColor. OnDragCard
 * routes Start, Draging and Stop events. updatePos moves the card with the clamped pointer, asks
 * PointerInCardListIndex for a target, and either highlights the target pile or shows
 * CardInsertFlag. On Stop the card joins the target or a new pile, an emptied source pile is
 * removed, and the layout is refreshed. m_dragingCard, m_targetIndex and m_isInsert carry the drag
 * state between events; StopDrag resets them.
 */
using System.Collections.Generic;
using Components.Card;
using Components.UI;
using UnityEngine;
using UnityEngine.EventSystems;

public class HandCardDragManager : MonoBehaviour {

    public RectTransform DragAreaTransform;
    public Vector3 DragBoundsLeftTop;
    public Vector3 DragBoundsBottomRight;
    public Color CanNotDragColor;
    public Color DragTargetColor;
    public GameObject CardDragEffect;
    public GameObject CardInsertFlag;
    public float DragInsertScale = 0.25f;
    private ScripCardListSprite m_HandCardList;

    private Vector3 startCardPos;
    private Vector3 startPointerPos;
    private Vector3 curPointerPos;
    private Components.Card.CardSpriteBase m_dragingCard;

    private int m_sourceIndex;
    private int m_targetIndex;
    private bool m_isInsert;

    void Start()
    {
        // World-space corners built from the rect's min and max x/y; updatePos clamps the pointer
        // between them.
        DragBoundsLeftTop = DragAreaTransform.TransformPoint(DragAreaTransform.rect.xMin, DragAreaTransform.rect.yMin, 0);
        DragBoundsBottomRight = DragAreaTransform.TransformPoint(DragAreaTransform.rect.xMax, DragAreaTransform.rect.yMax, 0);
    }

    public void Init(ScripCardListSprite handCardList)
    {
        m_HandCardList = handCardList;
        foreach (var list in m_HandCardList.Cards)
        {
            // Cards in locked piles are never subscribed, so they cannot start a drag through this
            // manager.
            if (list.CardCount > 2 && CardHelper.IsListContentAllEqual(list)) //处于不可拖拽的状态
            {
                SetListColor(list, CanNotDragColor);
            }
            else
            {
                foreach (var card in list.Cards)
                {
                    card.Drag += OnDragCard;
                }
            }
        }
    }

    /// <summary>
    /// Any drag in progress is cancelled when a pile is about to be removed.
    /// </summary>
    public void CardListWillRemoved(Components.Card.CardListSprite cls)
    {
        if (m_dragingCard != null)
        {
            StopDrag();
        }
    }

    /// <summary>
    /// Cards leaving the hand are unsubscribed, and any drag in progress is cancelled.
    /// </summary>
    public void CardsHasOut(IEnumerable<CardSpriteBase> cards)
    {
        foreach (var card in cards)
        {
            card.Drag -= OnDragCard;
        }
        if (m_dragingCard != null)
        {
            StopDrag();
        }
    }

    public void CardHasOut(CardSpriteBase card)
    {
        card.Drag -= OnDragCard;
        if (m_dragingCard != null)
        {
            StopDrag();
        }
    }

    void OnDragCard(object sender, DragEventArgs e)
    {
        // All drag events are ignored while the hand list is animating.
        if (m_HandCardList.IsAniming)
        {
            return;
        }

        CardSpriteBase card = sender as CardSpriteBase;
        if (card == null)
        {
            return;
        }

        if (e.Type == DragType.Start)
        {
            StartDrag(card);
            // The press point in world space; updatePos uses it with startCardPos to keep the card
            // offset from the pointer unchanged.
            RectTransformUtility.ScreenPointToWorldPointInRectangle(DragAreaTransform, e.EventData.pressPosition, e.EventData.pressEventCamera, out startPointerPos);
        }
        else if (e.Type == DragType.Draging)
        {
            // Draging and Stop are ignored after StopDrag has cancelled the drag mid-way.
            if (m_dragingCard == null)
            {
                return;
            }
            updatePos(card, e.EventData);
        }
        else if (e.Type == DragType.Stop)
        {
            if (m_dragingCard == null)
            {
                return;
            }
            // A final update sets m_targetIndex and m_isInsert from the release point before the
            // drop is decided.
            updatePos(card, e.EventData);

            //找到卡牌所在的牌堆
            CardListSprite startList = null;
            foreach (var list in m_HandCardList.Cards)
            {
                if (list.Cards.Contains(card))
                {
                    startList = list;
                    break;
                }
            }

            //拖拽完成
            if (!m_isInsert)
            {
                // A non-insert target always comes from an Offset of 0, which
                // PointerInCardListIndex returns only inside its loop, so the index is valid. The
                // drop is abandoned if the target is the source pile, is full, or is locked; the
                // source pile's layout update puts the card back.
                CardListSprite targetList = m_HandCardList.Cards[m_targetIndex];
                //目标牌堆如果已经达到4张的话，或者为不可变化的牌堆，则放弃
                if ((startList == targetList || targetList.IsFull || (targetList.CardCount > 2 && CardHelper.IsListContentAllEqual(targetList))))
                {
                    startList.UpdateChildrenTransform(true);
                    StopDrag();
                    return;
                }
            }

            if (!m_isInsert)
            {
                m_HandCardList.Cards[m_targetIndex].AddCard(card);
            }
            else
            {
                InsertNewCardList(m_targetIndex, card);
            }

            //拿去并加上卡牌列表
            startList.RemoveCard(card, false);
            StopDrag();
            if (startList.CardCount == 0)
            {
                m_HandCardList.RemoveCard(startList, false);
            }
            else
            {
                startList.UpdateChildrenTransform(true);
            }

            //刷新整个牌堆的位置
            m_HandCardList.UpdateChildrenTransform(true);
        }
    }

    void InsertNewCardList(int index, CardSpriteBase card)
    {
        // The new pile is created under the hand, inserted at the target index, and placed at the
        // dragged card's current position before the card is added.
        CardListSprite newList = CardHelper.GenerateNewCardList(m_HandCardList.transform);
        m_HandCardList.AddCard(newList, index);
        newList.transform.position = card.transform.position;
        newList.AddCard(card);
        newList.SortType = SortType.CountValueDesc;

    }

    /// <summary>
    /// CalcIndex maps the offset to a list position. With OriginalIndex 2: Offset 1 gives 3 (insert
    /// after), Offset -1 gives 2 (insert before), and Offset 0 gives 2 (drop onto that pile).
    /// </summary>
    struct DragCoord {
        public bool IsInsert { get { return Offset != 0; } }
        public int CalcIndex { get { return Offset > 0 ? OriginalIndex + Offset : OriginalIndex; } }
        /// <summary>
        /// 0 指在原来的Card上 1表示指在当前index的当前card右侧 ， -1表示当前card左侧。
        /// </summary>
        public int Offset;
        public int OriginalIndex;
    }

    /// <summary>
    /// Scans piles from the first index and picks the first pile whose right edge is at or past the
    /// pointer x. Pile width is CardScale × card width × ((CardCount−1) × CardMargin.x + 1),
    /// centred on the pile transform. The outer DragInsertScale fraction on each side means insert.
    /// With left 0, right 100 and scale 0.25, insertOffset is 25: x &gt; 75 gives 1, x &gt; 25
    /// gives 0, otherwise -1. A pointer right of every pile gives the last index with Offset 1,
    /// which appends at the end.
    /// </summary>
    DragCoord PointerInCardListIndex(Vector2 pointer)
    {
        DragCoord coord = new DragCoord();
        for (int i = 0; i < m_HandCardList.Cards.Count; i++)
        {
            coord.OriginalIndex = i;
            CardListSprite list = m_HandCardList.Cards[i];
            var param = list.CardScale * list.Cards[0].rectTransform.rect.width * ((list.CardCount - 1) * list.CardMargin.x + 1);
            var right = list.transform.TransformPoint(param/2, 0, 0).x;
            if (pointer.x <= right)
            {
                var left = list.transform.TransformPoint(-param/2, 0, 0).x;
                var insertOffset = (right - left) * DragInsertScale;
                if (pointer.x > right - insertOffset)
                {
                    coord.Offset = 1;

                }
                else if (pointer.x > left + insertOffset)
                {
                    coord.Offset = 0;
                }
                else
                {
                    coord.Offset = -1;
                }
                return coord;
            }
        }
        coord.Offset = 1;
        return coord;
    }
    
    void updatePos(CardSpriteBase card, PointerEventData data)
    {
        RectTransformUtility.ScreenPointToWorldPointInRectangle(DragAreaTransform, data.position, data.pressEventCamera, out curPointerPos);
        curPointerPos.x = Mathf.Clamp(curPointerPos.x, DragBoundsLeftTop.x, DragBoundsBottomRight.x);
        curPointerPos.y = Mathf.Clamp(curPointerPos.y, DragBoundsLeftTop.y, DragBoundsBottomRight.y);
        // The card follows the pointer's movement since the press, starting from its position when
        // the drag began.
        card.transform.position = startCardPos + curPointerPos - startPointerPos;
        CardDragEffect.transform.position = new Vector3(card.transform.position.x, card.transform.position.y, CardDragEffect.transform.position.z);
        var ret = PointerInCardListIndex(curPointerPos);
        int targetIndex = ret.CalcIndex;
        bool isInsert = ret.IsInsert;

        // Colours are only changed when the target index or the insert mode changes. A pile is
        // highlighted only when not inserting, and the dragged card is set back to white in case
        // it belongs to the highlighted pile.
        if (targetIndex != m_targetIndex)
        {
            ResetTargetColor();
            m_targetIndex = targetIndex;
            if (!isInsert)
            {
                if (m_targetIndex > -1 && m_targetIndex < m_HandCardList.Cards.Count)
                {
                    SetListColor(m_HandCardList.Cards[m_targetIndex], DragTargetColor);
                    m_dragingCard.SetColor(Color.white);
                }
            }
        }
        else
        {
            if (isInsert != m_isInsert)
            {
                if (isInsert)
                {
                    ResetTargetColor();
                }
                else
                {
                    if (m_targetIndex > -1 && m_targetIndex < m_HandCardList.Cards.Count)
                    {
                        SetListColor(m_HandCardList.Cards[m_targetIndex], DragTargetColor);
                        m_dragingCard.SetColor(Color.white);
                    }
                }
            }
        }
        m_isInsert = isInsert;

        if (m_isInsert)
        {
            // The flag is placed at the slot position for the target index, converted from the
            // hand's local space with fixed local y and z values.
            var pos = m_HandCardList.CalcIndexPosition(m_targetIndex, card.rectTransform.rect.width);
            CardInsertFlag.transform.position = m_HandCardList.transform.TransformPoint(pos, 140, -10);

        }
        CardInsertFlag.SetActive(m_isInsert);
    }

    void StartDrag(CardSpriteBase card)
    {
        m_dragingCard = card;

        startCardPos = card.transform.position;
        // The card is shifted 0.1 lower in z, and the drag effect another 0.1 below that.
        startCardPos.z -= 0.1f;
        CardDragEffect.transform.position = new Vector3(
            startCardPos.x,
            startCardPos.y,
            startCardPos.z - .1f);
        CardDragEffect.SetActive(true);
    }

    void StopDrag()
    {
        ResetTargetColor();
        m_dragingCard = null;
        // -1 means no target; ResetTargetColor and the range checks in updatePos then skip
        // colouring.
        m_targetIndex = -1;
        m_isInsert = false;
        CardDragEffect.SetActive(false);
        CardInsertFlag.SetActive(false);
    }

    void ResetTargetColor()
    {
        if (m_targetIndex > -1 && m_targetIndex < m_HandCardList.Cards.Count)
        {
            // A pile goes back to white unless it is locked (three or more cards, all equal),
            // matching the rule used in Init.
            bool changeToWhite = (m_HandCardList.Cards[m_targetIndex].CardCount < 3) || (!CardHelper.IsListContentAllEqual(m_HandCardList.Cards[m_targetIndex]));
            SetListColor(m_HandCardList.Cards[m_targetIndex], changeToWhite ? Color.white : CanNotDragColor);
        }
    }

    void SetListColor(CardListSprite list, Color color)
    {
        foreach (var card in list.Cards)
        {
            card.SetColor(color);
        }
    }

}
