/*
 * Numbers game-assistant features in bands of ten. The values aren't bit masks and there is no
 * Flags attribute, so StraightFlush1 | ManualCardArranger gives 11 | 21 = 31, which names no
 * member.
 */
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.StoredItem.Extends.GameAssistant {
    public enum GameAssistantFeatures {
        [UnknownField]
        Null = 0,
        [CommField("game-assistant.feature/invalid-card-gray")]
        InvalidCardGray = 1,
        /// <summary>
        /// StraightFlushN is 10 + N, with StraightFlushNone taking 10 itself.
        /// </summary>
        [CommField("game-assistant.feature/straight-flush-none")]
        StraightFlushNone = 10,
        [CommField("game-assistant.feature/straight-flush-1")]
        StraightFlush1 = 11,
        [CommField("game-assistant.feature/straight-flush-2")]
        StraightFlush2 = 12,
        [CommField("game-assistant.feature/straight-flush-3")]
        StraightFlush3 = 13,
        [CommField("game-assistant.feature/straight-flush-4")]
        StraightFlush4 = 14,
        [CommField("game-assistant.feature/card-arranger-none")]
        DisableCardArranger = 20,
        [CommField("game-assistant.feature/card-arranger-manual")]
        ManualCardArranger = 21,
        [CommField("game-assistant.feature/pick-card")]
        PickCard = 30,
    }
}
