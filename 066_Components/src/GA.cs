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
        Report(Prepend(category, eventPath));
    }

    public static void Report(string[] eventPath, params string[] more)
    {
        var path = new string[eventPath.Length + more.Length];
        eventPath.CopyTo(path, 0);
        more.CopyTo(path, eventPath.Length);
        Report(path);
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
        Report(value, Append(eventPath, more));
    }

    public static void Report(string[] eventPath, string more1, string more2, float value)
    {
        Report(value, Append(Append(eventPath, more1), more2));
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

    static string[] Append(string[] path, string last)
    {
        var result = new string[path.Length + 1];
        path.CopyTo(result, 0);
        result[path.Length] = last;
        return result;
    }

    static string[] Prepend(string first, string[] rest)
    {
        var path = new string[rest.Length + 1];
        path[0] = first;
        rest.CopyTo(path, 1);
        return path;
    }

    static void Send(string kind, string content)
    {
        Debug.Log($"[GA] {kind} {content} (login: {_loginTypeDimension}, channel: {_gameChannelDimension})");
    }
}
