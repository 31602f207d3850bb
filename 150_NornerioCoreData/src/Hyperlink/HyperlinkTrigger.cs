using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Hyperlink
{
    /// <summary>
    /// 超链接触发器
    /// </summary>
    public class HyperlinkTrigger
    {
        /// <summary>
        /// 触发类型
        /// </summary>
        [CommField("trigger", HyperlinkTriggerType.Undefined)]
        public HyperlinkTriggerType HyperlinkTriggerType;

        /// <summary>
        /// 执行的超链接类型
        /// </summary>
        [CommField("action", HyperlinkActionType.Undefined)]
        public HyperlinkActionType HyperlinkActionType;

        /// <summary>
        /// 触发时间范围 - 起始
        /// </summary>
        [CommField("lifetime/from", 0)]
        public double LifetimeFrom;

        /// <summary>
        /// 触发时间范围 - 截止
        /// </summary>
        [CommField("lifetime/to", 1)]
        public double LifetimeTo;

        /// <summary>
        /// 排名ID
        /// </summary>
        [CommField("rank/id")]
        public string RankId;

        /// <summary>
        /// 事件名
        /// </summary>
        [CommField("event/app-name")]
        public string TaskAppName;

        /// <summary>
        /// 关联的物品ID
        /// </summary>
        [CommField("task/prop-id")]
        public string TaskPropId;

        /// <summary>
        /// 超链接列表
        /// </summary>
        [CommField("hyperlinks")]
        public IHyperlink[] Hyperlinks;
    }
}
