/*
 * Numbers game action styles and action scenes, keyed under game-action.action/ and
 * game-action.scene/. Both enums mark their sentinel with UnknownField and give it no key.
 */
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.StoredItem.Extends.GameAction
{
    public enum StoredGameAction
    {
        [UnknownField]
        None = 0,
        [CommField("game-action.action/classic")]
        Classic = 1, // 经典动作
        [CommField("game-action.action/modern")]
        Modern = 2, // 百变动作
        [CommField("game-action.action/bomb-fireball")]
        BombFireball = 3, // 火炮动作
    }

    /// <summary>
    /// None is -1, so default(StoredGameActionScene) and a cast of 0 both give CardBomb, not None.
    /// </summary>
    public enum StoredGameActionScene
    {
        [UnknownField]
        None = -1,
        [CommField("game-action.scene/card-bomb")]
        CardBomb = 0, // 牌型炸弹
        [CommField("game-action.scene/card-plane")]
        CardPlane = 1, // 牌型飞机
        [CommField("game-action.scene/card-max")]
        CardMax = 2, // 牌型最大
        [CommField("game-action.scene/card-last")]
        CardLast = 3,
        [CommField("game-action.scene/card-ddz-rocket")]
        DDZRocket = 4, // 斗地主牌型王炸
        [CommField("game-action.scene/card-tractor")]
        CardTractor = 5, // 牌型拖拉机
        [CommField("game-action.scene/four-of-a-kind")]
        FourOfAKind = 6,
        [CommField("game-action.scene/straight-flush")]
        StraightFlush = 7,
        [CommField("game-action.scene/king-bomb")]
        KingBomb = 8,
        /// <summary>
        /// Scenes of the PDK room alone; they have no key and are never sent.
        /// </summary>
        PdkInline = 9,
        /// <summary>
        /// The unkeyed members 9 to 13 follow KingBomb = 8 directly, so a new scene needs a number
        /// above 13 to stay distinct.
        /// </summary>
        PdkOtherMoPai = 10,
        PdkOtherDianPai = 11,
        PdkOtherGz = 12,
        PdkOtherTz = 13,
    }
}
