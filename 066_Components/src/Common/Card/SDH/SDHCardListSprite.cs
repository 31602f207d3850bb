/*
 * Groups and orders cards for SDH using hostInfo. Cards that hostInfo.IsHost accepts form group 0;
 * the four suits get groups 1 to 4 depending on the host color, and jokers and any other color get
 * 5. Within a group, GroupCardListSprite's sort uses the override below: cards whose point is in
 * hostPoints come first, then higher points, and among equal points the host color leads.
 */
using ChinesePokerAI;
using Common;
using Common.Card;
using Components.Card;
using PokerGames;
using System;
using System.Diagnostics.Contracts;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;
using SDH;
using Common.Test;

namespace Common.Card.SDH
{
    public class SDHCardListSprite : GroupCardListSprite
    {
        [SerializeField]
        private HostInfo hostInfo;

        public override int Group(CardSpriteBase card)
        {
            // The host test comes before the suit test, so a host card of any suit lands in group
            // 0.
            if (hostInfo.IsHost((TCardNo)card.Value))
                return 0;

            // Traced per suit: Spade is always 1; Heart is 1 when the host is Spade, else 2; Club
            // is 2 when the host is Spade or Heart, else 3; Diamond is 4 when the host is Diamond,
            // else 3. With a Club host, for example: spade 1, heart 2, club 3, diamond 3.
            switch (CardsCommon.cardNoToCardColor[card.Value])
            {
                case TCardColor.ccSpade:
                    return 1;
                case TCardColor.ccHeart:
                    return hostInfo.hostColor == TCardColor.ccSpade ? 1 : 2;
                case TCardColor.ccClub:
                    return hostInfo.hostColor == TCardColor.ccSpade || hostInfo.hostColor == TCardColor.ccHeart ? 2 : 3;
                case TCardColor.ccDiamond:
                    return hostInfo.hostColor == TCardColor.ccDiamond ? 4 : 3;
                case TCardColor.ccBlackJoker: case TCardColor.ccRedJoker:
                default:
                    return 5;
            }
        }

        protected override int InnerGroupCompare(CardSpriteBase card1, CardSpriteBase card2)
        {
            // Identical card values compare as equal.
            if (card1.Value == card2.Value) return 0;

            // When points differ, two points found in hostPoints order by their index there, a
            // host point goes before a non-host point, and two non-host points order by Point
            // descending.
            if (card1.Point != card2.Point)
            {
                //先主后副
                var hostIndex1 = Array.IndexOf(hostInfo.hostPoints, CardsCommon.cardNoToUCardNo[card1.Value]);
                var hostIndex2 = Array.IndexOf(hostInfo.hostPoints, CardsCommon.cardNoToUCardNo[card2.Value]);
                if (hostIndex1 != -1 && hostIndex2 != -1)
                {
                    return hostIndex1 - hostIndex2;
                }
                if (hostIndex1 == -1 && hostIndex2 == -1)
                {
                    return card2.Point - card1.Point;
                }

                if (hostIndex1 == -1)
                    return 1;

                return -1;
            }
            //同值比花色
            if (CardsCommon.cardNoToCardColor[card1.Value] == hostInfo.hostColor)
                return -1;
            if (CardsCommon.cardNoToCardColor[card2.Value] == hostInfo.hostColor)
                return 1;
            // When points match and neither card has the host color, the card with the larger
            // TCardColor value comes first.
            return CardsCommon.cardNoToCardColor[card2.Value] - CardsCommon.cardNoToCardColor[card1.Value];
        }
    }
}
