using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Prop
{
    /// <summary>
    /// 道具性质分享样式
    /// </summary>
    public enum PropertyShareStyle
    {
        /// <summary>
        /// 未知
        /// </summary>
        [UnknownField]
        [CommField("prop.share-style/default", null, PullGroup.Basic)]
        Default = 0,
        
        /// <summary>
        /// 新手分享
        /// </summary>
        [CommField("prop.share-style/noob", null, PullGroup.Basic)]
        Noob = 2,

        /// <summary>
        /// 游戏战绩
        /// </summary>
        [CommField("prop.share-style/game-record", null, PullGroup.Basic)]
        GameRecord = 3
    }
}
