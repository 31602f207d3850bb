/*
 * Gets a root token, then asks the support endpoint for a live-chat URL, returning the response
 * body without its first and last character.
 */
using GameBase.Http;
using System;
using UniRx;

namespace Components.QA
{
    /// <summary>
    /// QA 服务商网页组件
    /// </summary>
    public class QAWebComm
    {
        private const string queryUrl = "https://support.example/customer/live800/chat-url?enter-url={0}";

        /// <summary>
        /// 获取网页要打开客服的链接 参数需要url编码
        /// </summary>
        public static IObservable<string> GetChatUrl(string enterUrl)
        {
            return RootTokenComm.GetToken()
                .ContinueWith((token) =>
            ObservableHttp.Get(string.Format(queryUrl, enterUrl), true, ObservableHttp.GetAuthHeader(token)))
                .Select(resp => resp.Substring(1, resp.Length - 2));
        }
    }
}
