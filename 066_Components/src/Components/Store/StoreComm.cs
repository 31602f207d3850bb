/*
 * Posts a coin-to-money exchange for the current user. It gets a root token, sends it as the auth
 * header, and parses the response body into an ExchangeResp observable.
 */
using System.Collections.Generic;
using BestHTTP;
using Components.Parsers.Json;
using GameBase.Http;
using Nornerio.CoreData.Pattern;
using UnityEngine;
using UniRx;

namespace Components.Store
{
    public static class StoreComm
    {
        private const string apiUrl = "https://pay.example/rechargeapi";

        public static System.IObservable<ExchangeResp> ExchangeCoinToMoney(long amount)
        {
            // The username is URL-escaped because it becomes a path segment. A negative amount
            // sends no query parameters. Zero or more adds amount=N, for example amount=500.
            var url = ObservableHttp.BuildUrl(apiUrl, "/exchange/" + GameBase.Http.WWW.EscapeURL(App.database.CurrentUsername),
                amount < 0
                    ? null
                    : new Dictionary<string, string> { { "amount", amount.ToString() } });
            return RootTokenComm.GetToken()
                .ContinueWith(token => ObservableHttp.Create(url, HTTPMethods.Post, null, true,
                    new[] { ObservableHttp.GetAuthHeader(token) }, null, null))
                .Select(JsonSmartParser.Parse<ExchangeResp>);
        }
    }
}
