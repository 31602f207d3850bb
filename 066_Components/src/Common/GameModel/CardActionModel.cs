/*
 * Bundles a card action with the seat view index, a history flag, region, sex, card number and an
 * optional game sign. The constructor copies each argument into the matching public field and
 * leaves gameSign null when it is omitted.
 */
using Components.Card;
using GameBase;

namespace Common.GameModel
{
    public class CardActionModel
    {

        public int viewIdx;
        public CardAction cardAction;
        public bool isHistory;
        public string regionID;
        public TSex sex;
        public ScripCardType.TScripCardNo cardNo;
        public string gameSign;

        public CardActionModel(int viewIdx, CardAction cardAction,bool isHistory,string regionID, TSex sex, ScripCardType.TScripCardNo cardNo,string gameSign = null)
        {
            this.viewIdx = viewIdx;
            this.cardAction = cardAction;
            this.isHistory = isHistory;
            this.regionID = regionID;
            this.sex = sex;
            this.cardNo = cardNo;
            this.gameSign = gameSign;
        }
    }
}
