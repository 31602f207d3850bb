/*
 * A per-seat player view holding the hand and played-card roots and the dealer markers. Init hides
 * the seat and its markers, and hand cards are hidden or shown by scaling their root.
 */
using Components.Attributes;
using UnityEngine;
using Components.Card;
using PDK15;

/// <summary>
/// 房间玩家
/// </summary>
public class RoomPlayer : MonoBehaviour
{
    /// <summary>
    /// 手牌节点
    /// </summary>
    public CardListSprite HandCardRoot;

    /// <summary>
    /// 已出牌节点
    /// </summary>
    public CardListSprite OutCardRoot;

    /// <summary>
    /// 庄家标志
    /// </summary>
    [AllowNone]
    public GameObject DealerFlag;

    [AllowNone]
    public ContinuouslyDealerFlag ContiDealerFlag;

    public void Init()
    {
        this.gameObject.SetActive(false);

        if (ContiDealerFlag)
            ContiDealerFlag.gameObject.SetActive(false);

        if (DealerFlag)
            DealerFlag.SetActive(false);
    }

    private Vector3 m_handCardScale;
    public void HideHandCard(bool isAnim)
    {
        // The scale is cached only when it is nonzero, so hiding twice keeps the real scale.
        // Before any hide the cache is the zero vector, so ShowHandCard alone would leave the
        // cards invisible.
        if (HandCardRoot.transform.localScale != Vector3.zero)
            m_handCardScale = HandCardRoot.transform.localScale;
        HandCardRoot.transform.localScale = Vector3.zero;
    }

    public void ShowHandCard(bool isAnim)
    {
        HandCardRoot.transform.localScale = m_handCardScale;
    }
}
