using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Prop
{
    /// <summary>
    /// 时间类型
    /// </summary>
    public enum TimeType
    {
        /// <summary>
        /// 未知
        /// </summary>
        [UnknownField]
        Unknown = -1,
        
        /// <summary>
        /// 相对时间，持续多久
        /// </summary>
        [CommField("time.type/duration", null, PullGroup.Basic)]
        Duration = 0,
        
        /// <summary>
        /// 绝对时间，过期时间戳
        /// </summary>
        [CommField("time.type/absolute", null, PullGroup.Basic)]
        Absolute = 1,

        /// <summary>
        /// 相对时间，持续多少天
        /// </summary>
        [CommField("time.type/with-day", null, PullGroup.Basic)]
        WithDay = 2,
        
        /// <summary>
        /// 绝对时间，到下一年
        /// </summary>
        [CommField("time.type/with-year", null, PullGroup.Basic)]
        WithYear = 3,
        
        /// <summary>
        /// 绝对时间，到下一月
        /// </summary>
        [CommField("time.type/with-month", null, PullGroup.Basic)]
        WithMonth = 4,
        
        /// <summary>
        /// 绝对时间，到下一周 
        /// </summary>
        [CommField("time.type/with-week", null, PullGroup.Basic)]
        WithWeek = 5,
        
        /// <summary>
        /// 绝对时间，到下一时
        /// </summary>
        [CommField("time.type/with-hour", null, PullGroup.Basic)]
        WithHour = 6,

        /// <summary>
        /// 绝对时间，到下一分
        /// </summary>
        [CommField("time.type/with-minute", null, PullGroup.Basic)]
        WithMinute = 7,
        
        /// <summary>
        /// 绝对时间，到下一秒
        /// </summary>
        [CommField("time.type/with-second", null, PullGroup.Basic)]
        WithSecond = 8
    }

}
