/*
 * Fetches the user token through the app's data updater, then sends an EDN POST authorized with
 * that token.
 */
using System;
using UnityEngine;
using UniRx;
using Nornerio.Protocol.HTTP;
using ViewComponents;

namespace GameBase.Http
{
    [Obsolete("use DataBaseUpdater.GetUserTokenAsync instead")]
    public static class RootTokenComm
    {
        public static IObservable<string> PostEdnRequest(string url, string body, bool not200Err = true, HttpTimeoutOption timeoutOption = null, bool respondEdn = false)
        {
            return InvokeWithToken(token =>
            {
                var authHeader = ObservableHttp.GetAuthHeader(token);
                // The body is sent as UTF-8 with an EDN Content-Type; respondEdn only switches the
                // Accept header between EDN and JSON.
                return ObservableHttp.Post(url, System.Text.Encoding.UTF8.GetBytes(body), not200Err, timeoutOption, ObservableHttp.ednContentHeader, respondEdn ? ObservableHttp.ednReturnHeader : ObservableHttp.jsonReturnHeader, authHeader);

            });
        }

        /// <summary>
        /// 获取Token后执行请求
        /// </summary>
        private static IObservable<U> InvokeWithToken<U>(Func<string, IObservable<U>> task)
        {
            return GetToken().ContinueWith(task);
        }

        /// <summary>
        /// 请求 RootToken 等于Login后取得的Token 
        /// </summary>
        public static IObservable<string> GetToken()
        {
            // Results are moved to the main thread, so the request in the continuation is created
            // from there.
            return Components.App.dataUpdater.GetUserTokenAsync().ToObservable().ObserveOnMainThread();
        }
    }

}
