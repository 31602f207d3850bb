using Nornerio.CoreData.Pattern;

namespace Components.NetWork
{
    /// <summary>
    /// Only Completed means the request ran normally. The two timeouts are separate so a slow
    /// connect can be told from a slow whole request.
    /// </summary>
    public enum HttpFinishState
    {
        /// <summary>
        /// 正常结束: 指 http 请求过程是正常的
        /// </summary>
        Completed,

        /// <summary>
        /// 中断: 指用户/系统主动中断的
        /// </summary>
        Aborted,

        /// <summary>
        /// 连接超时: 指与 http 服务器建立连接的试时间超时
        /// </summary>
        ConnectTimeout,

        /// <summary>
        /// 请求超时: 指整个 http 请求结束的最大时长已超时
        /// </summary>
        RequestTimeout,

        /// <summary>
        /// 出错: http 请求过程出错
        /// </summary>
        Error,
    }
}
