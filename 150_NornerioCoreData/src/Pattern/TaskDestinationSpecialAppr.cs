namespace Nornerio.CoreData.Pattern
{
    /// <summary>
    /// 任务的去向中使用的公共属性
    /// </summary>
    public class TaskDestinationSpecialAppr
    {
        /// <summary>
        /// 超链接类型
        /// </summary>
        public const string FromHyperlink = "appearance.body/from-hyperlink";
    }


}
