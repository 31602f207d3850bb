/*
 * Carries one caught exception together with an enum value naming where it arose, plus an optional
 * extra object of any type. Source lists the reporting sites: auth-token fetch and basic-data sync
 * (each with a separate retry value), prop buying, using and recycling, camera adaptation, local
 * events, network, engine and several HTTP request outcomes, and login. All three fields are
 * readonly and set once by the constructor, and extraInfo defaults to null.
 */
using System;

namespace Components.Topic.ActionTopic
{
    /// <summary>
    /// 不再弹提示框的异常，改为通过GA上报。以往通过弹框提示的接口请改为Publish(new ExceptionTopic())
    /// </summary>
    public class ExceptionTopic
    {
        public enum Source
        {
            AuthToken,   // 获取authToken时发生错误
            AuthTokenRetry,   // AuthToken第二次
            SyncBasicData,  // 同步基础数据时发生错误。爆出获取：玩家会员性别/crown状态/服务器游戏配置/物品/游戏开关/影像开关等错误
            SyncBasicDataRetry,    // 同步基础数据第二次错误
            BuyProp,    // 购买道具失败
            UseProp,     // 使用道具发生异常
            RecycleProp,  // 回收道具发生错误
            AdaptCamera,  // 摄像头适配
            LocalEvent,   // LocalMonitor中的err异常
            CoinToWuxing,
            Net,
            Unity,
            BestHttpInternal,
            BestHttpRequestFinishOk,
            BestHttpRequestFinishFailedStatusCodeNot200,
            BestHttpRequestAborted,
            AutoLogin,
            Login
        }

        public readonly Source ExceptionSource;
        public readonly Exception RawException;
        public readonly object ExtraInfo;

        public ExceptionTopic(Source exceptionSource, Exception rawException, object extraInfo=null)
        {
            ExceptionSource = exceptionSource;
            RawException = rawException;
            ExtraInfo = extraInfo;
        }
    }
}
