/*
 * Holds an ordered list of card sprites parented under this object and lays them out along a
 * margin vector. Adding or removing cards re-sorts the list through SortUtility according to
 * SortType and reorders sibling indices. Unless told otherwise, it then starts a coroutine that
 * moves every card to its computed position and fires onChildrenTransformUpdated once all moves
 * report completion. Layout math lives in the virtual CalcChildPosition, RotateChild and CalcSize,
 * so subclasses can change the arrangement while keeping the add, sort and animate flow.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Components.Card
{
    public class CardListSprite : MonoBehaviour, ICard
    {
        #region Field & Accessor

        /// <summary>
        /// Kept in display order. SortCard may replace this with a new list returned by the sort
        /// method.
        /// </summary>
        private List<CardSpriteBase> m_cards = new List<CardSpriteBase>();

        /// <summary>
        /// 框子里卡片的位置间距
        /// </summary>
        public Vector3 CardMargin;

        /// <summary>
        /// 子元素摆放时是否自动做旋转校正，保证以正向朝上的形式显示卡片
        /// </summary>
        public bool AutoRotateChild = true;

        public float CardScale;

        public AnimationCurve MoveCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));
        public int MaxCardCount;
        public bool CenterChildren;

        public SortType SortType;

        public List<CardSpriteBase> Cards => m_cards;

        /// <summary>
        /// With MaxCardCount at 0 or below, every add is refused.
        /// </summary>
        public bool IsFull => CardCount >= MaxCardCount;

        /// <summary>
        /// Reads the first card in the current sorted order, or 0 when the list is empty; Point
        /// below works the same way.
        /// </summary>
        public virtual int Value
        {
            get
            {
                if (m_cards.Count > 0)
                {
                    return m_cards[0].Value;
                }
                else
                {
                    return 0;
                }
            }
        }

        public virtual int Point
        {
            get
            {
                if (m_cards.Count > 0)
                {
                    return m_cards[0].Point;
                }
                else
                {
                    return 0;
                }
            }
        }

        public System.Action<CardListSprite> onChildrenTransformUpdated;

        public float CardFlyTime;

        /// <summary>
        /// 把当前Transform下所有的Component&lt;CardSpriteBase>脚本加入到列表后，将不会自动切换子物体层级
        /// 需要手动调用UpdateChildrenTransform(true);
        /// </summary>
        public void InitWithChildren()
        {
            // Does not sort; the list takes the order GetComponentsInChildren returns.
            m_cards.AddRange(GetComponentsInChildren<CardSpriteBase>());
        }

        public bool AddCard(CardSpriteBase card, bool updatePosition = true)
        {
            // A full list logs an error and leaves the card's parent unchanged.
            if (IsFull)
            {
                GameBase.TextLog.writeLine(GameBase.TLogType.ltError, "AddCard Fail! CardList has Full!!!");
                return false;
            }
            // worldPositionStays is true, so the card keeps its on-screen position and the move
            // animation starts from where it was.
            card.transform.SetParent(transform, true);
            m_cards.Add(card);
            SortCard();
            if (updatePosition)
            {
                UpdateChildrenTransform(true);
            }
            return true;
        }

        public void RemoveCard(CardSpriteBase card, bool updatePosition = true)
        {
            if (m_cards.Remove(card))
            {
                SortCard();
                if (updatePosition)
                {
                    UpdateChildrenTransform(true);
                }
            }
            else
            {
                GameBase.TextLog.writeLine(GameBase.TLogType.ltError,
                    "RemoveCard Fail! List: " + gameObject.name + ", Card: " + card.gameObject.name);
            }
        }

        public virtual void SortCard()
        {
            // Sort
            if (SortType == SortType.None)
            {
                return;
            }

            // The result must be assigned back, because count-based sort methods return a new list
            // instead of sorting in place.
            m_cards = SortUtility<CardSpriteBase>.Sort(m_cards, SortType);
            UpdateSiblingIndex();
        }

        /// <summary>
        /// 清空列表
        /// </summary>
        /// <param name="destroyChildren">是否删除子物体</param>
        public void Clear(bool destroyChildren)
        {
            if (destroyChildren)
            {
                // Destroys every child object under this transform, not only the listed cards.
                // Unity's Destroy takes effect at the end of the frame, so the children still
                // exist until then.
                foreach (Transform child in transform)
                {
                    Destroy(child.gameObject);
                }
            }
            m_cards.Clear();
        }

        /// <summary>
        /// 将列表的卡片添加到列表
        /// </summary>
        /// <param name="cards"></param>
        /// <param name="updatePosition"></param>
        /// <returns></returns>
        public bool AddRange(ICollection<CardSpriteBase> cards, bool updatePosition = true)
        {
            // The whole batch is rejected without logging if it would exceed MaxCardCount. For
            // example, 3 held plus 3 new with a maximum of 5 adds nothing.
            if (cards.Count + CardCount > MaxCardCount)
            {
                return false;
            }
            foreach (CardSpriteBase card in cards)
            {
                m_cards.Add(card);
                card.transform.SetParent(transform, true);
            }
            // 手牌规则可能变更
            SortCard();
            if (updatePosition)
            {
                UpdateChildrenTransform(true);
            }
            return true;
        }

        protected void UpdateSiblingIndex()
        {
            // With a non-positive z margin, list order equals sibling order, so later cards draw
            // over earlier ones. With a positive z margin the order is reversed and the first card
            // gets the last sibling index.
            if (CardMargin.z <= 0)
            {
                for (int i = 0; i < m_cards.Count; ++i)
                {
                    m_cards[i].transform.SetSiblingIndex(i);
                }
            }
            else
            {
                for (int i = 0; i < m_cards.Count; ++i)
                {
                    m_cards[i].transform.SetSiblingIndex(m_cards.Count - i - 1);
                }
            }
        }

        public CardSpriteBase FindWithValue(int value)
        {
            foreach (CardSpriteBase c in m_cards)
            {
                if (c.Value == value)
                {
                    return c;
                }
            }
            return null;
        }

        /// <summary>
        /// 更新列表里所有子元素位置
        /// </summary>
        /// <param name="playAnim">是否播放动画</param>
        public void UpdateChildrenTransform(bool playAnim)
        {
            StartCoroutine(UpdateChildrenTransformCo(playAnim));
        }

        private IEnumerator UpdateChildrenTransformCo(bool playAnim)
        {
            // Each card increments the counter and its completion callback decrements it, so the
            // loop below waits until every move has finished. With no cards, or with playAnim
            // false, the event fires before the first yield.
            int animCounter = 0;
            for (int i = 0; i < m_cards.Count; ++i)
            {
                animCounter++;
                UpdateChildTransform(i, playAnim, () => { animCounter--; });
            }
            while (animCounter > 0)
            {
                yield return null;
            }
            onChildrenTransformUpdated?.Invoke(this);
        }
        
        /// <summary>
        /// 子元素摆放的规则，返回的是相对当前物体的位置
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        protected virtual Vector3 CalcChildPosition(int index)
        {
            CardSpriteBase card = m_cards[index];
            Vector3 position;
            Rect rect = card.rectTransform.rect;
            // Centered layout offsets each card by its index minus half the count plus its pivot.
            // With 3 cards, pivot 0.5 and CardMargin.x 1, the x factors are -1, 0 and 1 card
            // widths, so the middle card sits at the origin.
            if (CenterChildren)
            {
                position = CardScale * 
                           new Vector3(CardMargin.x * rect.width * (index - m_cards.Count / 2f + card.rectTransform.pivot.x),
                                  CardMargin.y * rect.height * (index - m_cards.Count / 2f + card.rectTransform.pivot.y),
                                  index * CardMargin.z);
            }
            else
            {
                // Otherwise cards step away from the origin by index, with the first card at zero.
                position = CardScale * 
                           index *
                           new Vector3(CardMargin.x * rect.width, CardMargin.y * rect.height, CardMargin.z);
            }

            return position;
        }

        protected virtual void RotateChild(int index)
        {
            if (AutoRotateChild)
            {
                m_cards[index].transform.localRotation = Quaternion.identity;
            }
        }

        public void UpdateChildTransform(int index, bool playAnim, System.Action onCompleted = null)
        {
            CardSpriteBase card = m_cards[index];
            Vector3 position = CalcChildPosition(index);
            if (playAnim)
            {
                // Scale is applied immediately even when animating. Only the position is tweened,
                // over CardFlyTime along MoveCurve.
                card.transform.localScale = Vector3.one * CardScale;
                CoroutineAnimCreator.PositionToTarget(card, CardFlyTime, position, MoveCurve, onCompleted);
            }
            else
            {
                card.transform.localPosition = position;
                card.transform.localScale = Vector3.one * CardScale;
                onCompleted?.Invoke();
            }
            RotateChild(index);
        }

        /// <summary>
        /// 计算卡堆整体大小，如果没有居中显示选卡组的大小则返回0遮起来大小(0, 0, 0)
        /// </summary>
        /// <returns></returns>
        public virtual Vector3 CalcSize()
        {
            // Returns zero when not centered or empty. For 3 cards 100 units wide at scale 1 with
            // CardMargin.x 0.5, the width is 0.5 × 2 × 100 + 100 = 200.
            if (CenterChildren == false)
            {
                return Vector3.zero;
            }

            int cardCount = m_cards.Count;
            
            if (cardCount == 0)
            {
                return Vector3.zero;
            }
            // 这样时最外侧的感觉上牌的位置，卡片整体时要更大一些的，但不计算相对不影响
            Vector2 oneSize = m_cards[0].rectTransform.rect.size * CardScale;
            return new Vector3(Mathf.Abs(CardMargin.x) * (cardCount - 1) * oneSize.x + oneSize.x,
                Mathf.Abs(CardMargin.y) * (cardCount - 1) * oneSize.y + oneSize.y,
                Mathf.Abs(CardMargin.z) * cardCount);
        }

        public int CardCount => m_cards.Count;

        public int[] CardsNo
        {
            get
            {
                // Card numbers in current list order.
                int[] res = new int[m_cards.Count];
                for (int i = 0; i < m_cards.Count; ++i)
                {
                    res[i] = m_cards[i].Value;
                }
                return res;
            }
        }

        #endregion

    }
}
