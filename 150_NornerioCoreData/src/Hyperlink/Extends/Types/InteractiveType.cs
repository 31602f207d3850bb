using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Hyperlink.Extends.Types
{
    /// <summary>
    /// 互动类型
    /// </summary>
    public enum InteractiveType
    {
        /// <summary>
        /// Zero takes unrecognised keys. Values 1 to 11 mirror EffectShowType member for member, so
        /// adding a member here without adding the same number there breaks that pairing. Keys use
        /// the "interactive/type-" prefix that goes with InteractiveEventNameSpace.InteractiveType.
        /// </summary>
        [UnknownField]
        UnKnown = 0,
        /// <summary>
        /// 鲜花
        /// </summary>
        [CommField("interactive/type-flower")]
        Flower = 1,

        /// <summary>
        /// 赞
        /// </summary>
        [CommField("interactive/type-zan")]
        Zan = 2,

        /// <summary>
        /// 飞吻
        /// </summary>
        [CommField("interactive/type-fly-kiss")]
        FlyKiss = 3,
        /// <summary>
        /// 西红柿
        /// </summary>
        [CommField("interactive/type-tomato")]
        Tomato = 4,
        /// <summary>
        /// 玫瑰
        /// </summary>
        [CommField("interactive/type-rose")]
        Rose = 5,
        /// <summary>
        /// 小飞机
        /// </summary>
        [CommField("interactive/type-paper-plane")]
        PaperPlane = 6,
        /// <summary>
        /// 鸡蛋
        /// </summary>
        [CommField("interactive/type-egg")]
        Egg = 7,
        /// <summary>
        /// 啤酒
        /// </summary>
        [CommField("interactive/type-beer")]
        Beer = 8,
        /// <summary>
        /// 小辣椒
        /// </summary>
        [CommField("interactive/type-chili")]
        Chili = 9,
        /// <summary>
        /// 砖头
        /// </summary>
        [CommField("interactive/type-brick")]
        Brick = 10,
        /// <summary>
        /// 眼镜
        /// </summary>
        [CommField("interactive/type-reading-glasses")]
        ReadingGlasses = 11,
        Grenade = 12,

    }
}
