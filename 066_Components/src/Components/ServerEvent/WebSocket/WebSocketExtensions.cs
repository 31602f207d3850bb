/*
 * Turns a client's OnMessage callback into a UniRx observable. Subscribing replaces OnMessage with
 * the observer and starts connecting, and the client itself is returned as the subscription's
 * disposable.
 */
using System;
using Nornerio.Bamboo.Debug;
using UniRx;

namespace Components.ServerEvent.WebSocket
{
    static class WebSocketExtensions
    {
        public static IObservable<string> ToObservable(this IWebSocketClient client)
        {
            return Observable.CreateWithState<string, IWebSocketClient>(client, (c, observer) =>
            {
                c.OnMessage = observer.OnNext;
                c.ConnectAsync();
                return c;
            });
        }

        public static IWebSocketClient SetLogger(this IWebSocketClient client, Logger logger)
        {
            client.Logger = logger;
            return client;
        }
    }
}
