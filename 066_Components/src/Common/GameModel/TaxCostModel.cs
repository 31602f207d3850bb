/*
 * Struct message on the game event channel with a tax amount, a tax type and a money-change flag.
 */
using GameBase;
using System;

namespace Common.GameModel
{
    [Serializable]
    [EventQueueMessage(Channel = "game")]
    public struct TaxCostModel
    {
        public long number;
        public string taxType;
        public bool changeMoney;

        /// <summary>
        /// A default struct differs: taxType null, changeMoney false.
        /// </summary>
        public TaxCostModel(int number)
        {
            this.number = number;
            this.taxType = string.Empty;
            this.changeMoney = true;
        }

    }
}
