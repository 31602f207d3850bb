using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Hyperlink.Extends.Types
{
    /// <summary>
    /// 消息特效展示类型
    /// </summary>
    public enum EffectShowType
    {
        /// <summary>
        /// Zero is the fallback for unrecognised keys. The first eleven members match
        /// InteractiveType by number and name, but the wire keys differ ("effect-show/..." against
        /// "interactive/..."), so the two enums cannot be read with each other's keys.
        /// HighlightCloth has no CommField, so it has no wire key of its own.
        /// </summary>
        [UnknownField]
        UnKnown = 0,
        /// <summary>
        /// 鲜花,通过 数据源 多次传
        /// </summary>
        [CommField("effect-show/type-flower")]
        Flower = 1,

        /// <summary>
        /// 赞
        /// </summary>
        [CommField("effect-show/type-zan")]
        Zan = 2,

        /// <summary>
        /// 飞吻
        /// </summary>
        [CommField("effect-show/type-fly-kiss")]
        FlyKiss = 3,
        /// <summary>
        /// 西红柿
        /// </summary>
        [CommField("effect-show/type-tomato")]
        Tomato = 4,
        /// <summary>
        /// 玫瑰
        /// </summary>
        [CommField("effect-show/type-rose")]
        Rose = 5,
        /// <summary>
        /// 小飞机
        /// </summary>
        [CommField("effect-show/type-paper-plane")]
        PaperPlane = 6,
        /// <summary>
        /// 鸡蛋
        /// </summary>
        [CommField("effect-show/type-egg")]
        Egg = 7,
        /// <summary>
        /// 啤酒
        /// </summary>
        [CommField("effect-show/type-beer")]
        Beer = 8,
        /// <summary>
        /// 小辣椒
        /// </summary>
        [CommField("effect-show/type-chili")]
        Chili = 9,
        /// <summary>
        /// 砖头
        /// </summary>
        [CommField("effect-show/type-brick")]
        Brick = 10,
        /// <summary>
        /// 眼镜
        /// </summary>
        [CommField("effect-show/type-reading-glasses")]
        ReadingGlasses = 11,

        /// <summary>
        /// 高亮区域
        /// </summary>
        HighlightCloth = 12,

    }
}
