/*
 * Static helpers for client-side card data and views: a factory for a preconfigured
 * CardListSprite, a check that all cards share one value, and converters that turn one card number
 * plus an eat type or a hu type into the array of card numbers forming that group.
 * HuTypeToCardList hands the run and hitch shapes to EatTypeToCardList. Both return null for any
 * type their switch does not list. Card numbers are added and subtracted as enum values with no
 * range check, so callers must pass combinations that stay inside the card set.
 */
using System.Collections.Generic;
using Components.Card;

/// <summary>
/// 现与牌型判定相关方法仅客户端获得数据后调用, 没有处理太多异常情况, 如有需要请自行添加.
/// </summary>
public static class CardHelper
{
    /// <summary>
    /// Creates a GameObject under parent with unit scale and no rotation, then gives it a
    /// RectTransform and a CardListSprite. The list's capacity, spacing, fly time and child
    /// rotation are set to fixed values; callers change those fields afterwards if they need
    /// others.
    /// </summary>
    public static CardListSprite GenerateNewCardList(UnityEngine.Transform parent)
    {
        var go = new UnityEngine.GameObject()
        {
            transform =
            {
                parent = parent,
                localScale = UnityEngine.Vector3.one,
                localRotation = UnityEngine.Quaternion.identity
            },
        };
        go.AddComponent<UnityEngine.RectTransform>();
        var list = go.AddComponent<CardListSprite>();

        list.MaxCardCount = 4;
        list.CardScale = 1;
        list.CardFlyTime = 0.1f;
        list.CardMargin = new UnityEngine.Vector3(0, 0.3f, 0.1f);
        list.AutoRotateChild = true;

        return list;
    }

    /// <summary>
    /// Cards is indexed up to CardCount, so it must hold at least that many entries; each card's
    /// Value is compared with the first card's.
    /// </summary>
    public static bool IsListContentAllEqual(CardListSprite list)
    {
        if (list.CardCount < 2)
        {
            // 1 张或 0 张牌内容相同
            return true;
        }

        // 遍历内容，若有不相同的，返回 false
        for (int i = 1; i < list.CardCount; ++i)
        {
            if (list.Cards[i].Value != list.Cards[0].Value)
            {
                return false;
            }
        }

        // 全部内容相同
        return true;
    }

    #region 吃碰牌组创建方法

    /// <summary>
    /// 需要单独处理 卡 和 吃牌类型 的变化（新加卡为 2 ，不计算卡的出现位置）， 应用场景 - 推荐吃牌
    /// </summary>
    public static ScripCardType.TScripCardNo[] EatTypeToCardList(ScripCardType.TScripCardNo card, ScripCardType.TEatType eatType)
    {
        // Stays null for any eat type not listed below, such as etNull, and that null is what gets
        // returned.
        ScripCardType.TScripCardNo[] cards = null;

        switch (eatType)
        {
            // etHead, etMiddle and etTrail put the given card first, second or last in a run of
            // three consecutive numbers: for card 5 they give 5,6,7 / 4,5,6 / 3,4,5.
            case ScripCardType.TEatType.etHead:
                cards = new[] { card, card + 1, card + 2 };
                break;
            case ScripCardType.TEatType.etMiddle:
                cards = new[] { card - 1, card, card + 1 };
                break;
            case ScripCardType.TEatType.etTrail:
                cards = new[] { card - 2, card - 1, card };
                break;

            case ScripCardType.TEatType.etHitchSingle:
                // Maps the card to its counterpart ten away, wrapping within 1 to 20. Card 3 gives
                // (12 % 20) + 1 = 13, and card 13 gives (22 % 20) + 1 = 3. The single hitch is two
                // of the given card plus one counterpart.
                var hitchSingle = (ScripCardType.TScripCardNo) ((int) (card + 9) % 20 + 1);
                cards = new []{ card, card, hitchSingle };
                break;

            case ScripCardType.TEatType.etHitchDouble:
                var hitchDouble = (ScripCardType.TScripCardNo) ((int) (card + 9) % 20 + 1);
                // The double hitch is the reverse mix: two counterparts followed by the given
                // card.
                cards = new []{ hitchDouble, hitchDouble, card };
                break;

            case ScripCardType.TEatType.et2710:
                // Numbers below 11 take the scXiao 2-7-10 set and all others take the scDa set;
                // the given card is not moved to the front.
                cards = (int) card < 11 ? new[] { ScripCardType.TScripCardNo.scXiao_2, ScripCardType.TScripCardNo.scXiao_7, ScripCardType.TScripCardNo.scXiao_10 }
                            :new[] { ScripCardType.TScripCardNo.scDa_2, ScripCardType.TScripCardNo.scDa_7, ScripCardType.TScripCardNo.scDa_10 };
                break;
        }

        return cards;
    }
    /// <summary>
    /// 把一张牌放置到牌组的最前
    /// </summary>
    public static ScripCardType.TScripCardNo[] SetCardToFirst(ScripCardType.TScripCardNo[] cards, ScripCardType.TScripCardNo card)
    {
        // List.Remove drops only the first match, so duplicates stay: [3,3,4] with 3 gives
        // [3,3,4]. If the card is absent, nothing is removed and the result grows by one: [4,5]
        // with 3 gives [3,4,5].
        var clist =  new List<ScripCardType.TScripCardNo>(cards);
        clist.Remove(card);

        var result = new List<ScripCardType.TScripCardNo>{ card };
        result.AddRange(clist);
        return result.ToArray();
    }

    /// <summary>
    /// 根据牌型数据牌组 - 动作显示用, 牌组顺序已校正
    /// </summary>
    public static ScripCardType.TScripCardNo[] HuTypeToCardList(ScripCardType.TScripCardNo cardNo, ScripCardType.THuType huType)
    {
        // Null is returned for hu types the switch does not list.
        ScripCardType.TScripCardNo[] cards = null;

        switch (huType)
        {
            // These give three of the same card; the four Pao/Ti cases below give four, and
            // htSingle gives two.
            case ScripCardType.THuType.htButt:
            case ScripCardType.THuType.htWei:
                cards = new []{ cardNo, cardNo, cardNo };
                break;

            case ScripCardType.THuType.htEat2710:
                cards = EatTypeToCardList(cardNo, ScripCardType.TEatType.et2710);
                break;

            // htEatButt uses the double hitch (two counterparts plus the card), and htEatSingle
            // below uses the single hitch (two cards plus the counterpart).
            case ScripCardType.THuType.htEatButt:
                cards = EatTypeToCardList(cardNo, ScripCardType.TEatType.etHitchDouble);
                break;

            case ScripCardType.THuType.htEatHead:
                cards = EatTypeToCardList(cardNo, ScripCardType.TEatType.etHead);
                break;

            case ScripCardType.THuType.htEatMiddle:
                cards = EatTypeToCardList(cardNo, ScripCardType.TEatType.etMiddle);
                break;

            case ScripCardType.THuType.htEatSingle:
                cards = EatTypeToCardList(cardNo, ScripCardType.TEatType.etHitchSingle);
                break;

            case ScripCardType.THuType.htEatTrail:
                cards = EatTypeToCardList(cardNo, ScripCardType.TEatType.etTrail);
                break;

            case ScripCardType.THuType.htPao:
            case ScripCardType.THuType.htTi:
            case ScripCardType.THuType.htButtPao:
            case ScripCardType.THuType.htWeiPao:
                cards = new []{ cardNo, cardNo, cardNo, cardNo };
                break;

            case ScripCardType.THuType.htSingle:
                cards = new []{ cardNo, cardNo };
                break;
        }

        return cards;
    }
    #endregion
}
