/*
 * A serializable card sound request holding a delay and an int of card info.
 */
using Nornerio.Bamboo.Debug;

namespace Components.Card
{
    [System.Serializable]
    public struct CardSfxRequest
    {
        public float delay;
        public int cardsInfo;
    }
}
