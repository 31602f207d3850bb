namespace Nornerio.CoreData.Pattern
{
    /// <summary>
    /// 消息交互命名空间
    /// </summary>
    public static class InteractiveEventNameSpace
    {
        /// <summary>
        /// 是否自动接受
        /// </summary>
        public const string AutoAccept = "event/auto-accept";
        /// <summary>
        /// 消息种类
        /// </summary>
	    public const string InteractiveType = "interactive/type";
        /// <summary>
        /// 发送者占资源时长s
        /// </summary>
	    public const string InteractiveDuration = "interactive/duration";
        /// <summary>
        /// 消息是否被接受  accept refuse
        /// </summary>
	    public const string RespondType = "respond/type";
        /// <summary>
        /// 是否为桌宠
        /// </summary>
	    public const string IsDeskMate = "event/is-deskmate";
        /// <summary>
        /// 同意后对方要解释的话
        /// </summary>
		public const string ReplyWhenAccept = "event/reply-when-accept";
        /// <summary>
        /// 拒绝后要解释的话语
        /// </summary>
		public const string ReplyWhenDeny = "event/reply-when-deny";
    }
}
