using System;
using GameAnalyticsSDK;
using UnityEngine;

/// <summary>
/// Analytics facade. Design events are id paths joined with ':'; every event is written to the
/// Unity log with the dimensions set so far. No analytics service is contacted.
/// </summary>
public class GA
{
    public class Resource
    {
        public enum ResourceCurrency
        {
            wx,
            gem
        }
    }

    public enum LoginStatus
    {
        NotLogin,
        NormalLogin
    }

    static string _loginTypeDimension;
    static string _gameChannelDimension;
    static readonly DateTime _appStart = DateTime.Now;
    static DateTime _gameSignStart = DateTime.Now;

    public static void Report(params string[] eventPath)
    {
        Send("design", string.Join(":", eventPath));
    }

    public static void Report(string category, params string[] eventPath)
    {
        Report(new[] { category }.Add(eventPath));
    }

    public static void Report(string[] eventPath, params string[] more)
    {
        Report(eventPath.Add(more));
    }

    public static void Report(float value, params string[] eventPath)
    {
        Send("design", string.Join(":", eventPath) + " = " + value);
    }

    public static void Report(string[] eventPath, float value)
    {
        Report(value, eventPath);
    }

    public static void Report(string[] eventPath, string more, float value)
    {
        Report(value, eventPath.Add(more));
    }

    public static void Report(string[] eventPath, string more1, string more2, float value)
    {
        Report(value, eventPath.Add(new[] { more1, more2 }));
    }

    /// <summary>
    /// Business event: a payment of amount in currency for the item.
    /// </summary>
    public static void Report(string currency, int amount, string itemType, string itemId, string cartType = null)
    {
        Send("business", $"{currency} {amount} {itemType}:{itemId}" + (cartType == null ? "" : " cart " + cartType));
    }

    /// <summary>
    /// Resource event: amount of the currency gained (Source) or spent (Sink) for the item.
    /// </summary>
    public static void Report(GAResourceFlowType flowType, string itemType, string itemId, long amount, Resource.ResourceCurrency currency)
    {
        Send("resource", $"{flowType} {amount} {currency} {itemType}:{itemId}");
    }

    public static void SetLoginTypeDimension(LoginStatus status)
    {
        _loginTypeDimension = status.ToString();
    }

    public static void SetGameChannelDimension(string channel)
    {
        _gameChannelDimension = channel;
    }

    public static void OnGameSignChanged()
    {
        _gameSignStart = DateTime.Now;
    }

    /// <summary>
    /// Seconds since the game sign was last set, under that game's sign.
    /// </summary>
    public static void TimeElapsedInGame(string gameSign)
    {
        Report((float) (DateTime.Now - _gameSignStart).TotalSeconds, "TimeElapsedInGame", gameSign);
    }

    /// <summary>
    /// Seconds since the app started, under the given game's sign.
    /// </summary>
    public static void RecordAllGameTimeInApp(string gameSign)
    {
        Report((float) (DateTime.Now - _appStart).TotalSeconds, "AllGameTimeInApp", gameSign);
    }

    static void Send(string kind, string content)
    {
        Debug.Log($"[GA] {kind} {content} (login: {_loginTypeDimension}, channel: {_gameChannelDimension})");
    }
}
