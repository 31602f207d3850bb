/*
 * Decides which cards count as trump (host): a card is trump when its suit equals hostColor or its
 * rank is one of hostPoints. The other methods build on that test to count trumps in a hand or to
 * classify a single card.
 */
using System;
using System.Collections.Generic;
using BestHTTP.SecureProtocol.Org.BouncyCastle.Utilities.Collections;
using ChinesePokerAI;
using System.Linq;
using TSDH = ChinesePokerAI.SDH;

namespace SDH
{
	[Serializable]
    public class HostInfo
    {
        public TUCardNo[] hostPoints;
        public TCardColor hostColor;

        public bool IsHost(TCardNo cardNo)
        {
            return hostColor == CardsCommon.cardNoToCardColor[(int)cardNo] ||
            Array.IndexOf(hostPoints, CardsCommon.cardNoToUCardNo[(int)cardNo]) != -1;
        }

        public int HostCount(IEnumerable<TCardNo> cards)
        {
            return cards.Count(c => IsHost(c));
        }

        public TSDH.TCardHostType GetHostTypeOfCard (TCardNo cardNo)
        {
            if (IsHost(cardNo)) return TSDH.TCardHostType.chtHost;
            // A card that is not trump maps to a host type by casting its suit number from
            // no2color, so TCardHostType's suit members must share those numeric values.
            return (TSDH.TCardHostType)CardsCommon.no2color(cardNo);
        }

        public static HostInfo Create(TCardColor hostColor = TCardColor.ccBack)
        {
            var hostInfo = new HostInfo();
            hostInfo.hostPoints = new TUCardNo[]
            {
                TUCardNo.ucR,
                TUCardNo.ucB,
                TUCardNo.uc7,
                TUCardNo.uc2,
            };
            hostInfo.hostColor = hostColor;

            return hostInfo;
        }
    }
}
