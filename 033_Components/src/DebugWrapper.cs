/*
 * Static logging facade over Unity's Debug API. Info and warning methods carry Conditional
 * attributes, so the compiler removes each call, arguments included, unless the calling code
 * defines UNITY_EDITOR, DEVELOPMENT_BUILD or OPEN_LOG. Error and exception methods have no such
 * attributes and stay in every build. Exceptions go through the replaceable ExceptionLogger, and
 * the Exception extensions tag an exception's Data dictionary before it is logged or rethrown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using ViewComponents.Runtime.Script.Debug;
using Object = UnityEngine.Object;

public static class DebugWrapper
{
    /// <summary>
    /// Default sink that forwards to Debug.LogException with the given context object.
    /// </summary>
    private class DefaultExceptionLogger : IExceptionLogger
    {
        public void Log(Exception exception, Object context) { UnityEngine.Debug.LogException(exception, context); }
    }

    /// <summary>
    /// Settable so exception reporting can be redirected; the exception methods read it on every
    /// call, so a replacement affects all later calls. Setting it to null makes those calls throw
    /// NullReferenceException.
    /// </summary>
    static public IExceptionLogger ExceptionLogger { get; set; } = new DefaultExceptionLogger();

    [Conditional("UNITY_EDITOR"), Conditional("DEVELOPMENT_BUILD"), Conditional("OPEN_LOG")]
    public static void Log(object obj)
    {
        UnityEngine.Debug.Log(obj);
    }

    [Conditional("UNITY_EDITOR"), Conditional("DEVELOPMENT_BUILD"), Conditional("OPEN_LOG")]
    public static void Log(object message, Object context)
    {
        UnityEngine.Debug.Log(message, context);
    }

    [Conditional("UNITY_EDITOR"), Conditional("DEVELOPMENT_BUILD"), Conditional("OPEN_LOG")]
    public static void LogFormat(string format, params object[] args)
    {
        UnityEngine.Debug.LogFormat(format, args);
    }

	[Conditional("UNITY_EDITOR"), Conditional("DEVELOPMENT_BUILD"), Conditional("OPEN_LOG")]
	public static void LogFormat(UnityEngine.Object context, string format, params object[] args)
	{
		UnityEngine.Debug.LogFormat(context, format, args);
	}

	/// <summary>
	/// Formats all arguments into one line with Join before logging.
	/// </summary>
	[Conditional("UNITY_EDITOR"), Conditional("DEVELOPMENT_BUILD"), Conditional("OPEN_LOG")]
    public static void Log(params object[] args)
    {
        UnityEngine.Debug.Log(Join(args));
    }

    /// <summary>
    /// Turns each argument into text and joins the results with ", ", while sequences become their
    /// items joined with "-". For example, Join(1, null, new[] {2, 3}, "ab") gives "1, Null, 2-3,
    /// ab".
    /// </summary>
    public static string Join(params object[] args)
    {
        return string.Join(", ", Array.ConvertAll(args, (o) => {

            if (o == null) return "Null";

            // Strings are checked before the IEnumerable test because string is itself IEnumerable
            // and would otherwise be split into characters joined with "-".
            if (o is string) return o.ToString();

            List<object> list = null;
            // Any enumerable, including arrays and lists, is copied item by item, and each item is
            // turned into text with ToString.
            if (o is IEnumerable) {
                list = new List<object>();
                foreach (var item in o as IEnumerable) {
                    list.Add(item);
                }
            }
            else if (o is Array) {
                list = new List<object>();
                for(int i = 0; i < (o as Array).Length; i++) {
                    list.Add(args.GetValue(i));
                }
            }
            if (list != null) {
                return string.Join("-", list.ConvertAll((item) => { return item.ToString(); }).ToArray());
            }
            return o.ToString();
        }));
    }

    [Conditional("UNITY_EDITOR"), Conditional("DEVELOPMENT_BUILD"), Conditional("OPEN_LOG")]
    public static void LogWarning(object message)
    {
        UnityEngine.Debug.LogWarning(message);
    }

    [Conditional("UNITY_EDITOR"), Conditional("DEVELOPMENT_BUILD"), Conditional("OPEN_LOG")]
    public static void LogWarning(object message, Object context)
    {
        UnityEngine.Debug.LogWarning(message, context);
    }

    [Conditional("UNITY_EDITOR"), Conditional("DEVELOPMENT_BUILD"), Conditional("OPEN_LOG")]
    public static void LogWarningFormat(string format, params object[] args)
    {
        UnityEngine.Debug.LogWarningFormat(format, args);
    }

    /// <summary>
    /// Error methods carry no Conditional attribute, so they are logged in every build.
    /// </summary>
    public static void LogError(object message)
    {
        UnityEngine.Debug.LogError(message);
    }

    public static void LogError(object message, Object context)
    {
        UnityEngine.Debug.LogError(message, context);
    }

    public static void LogErrorFormat(string format, params object[] args)
    {
        UnityEngine.Debug.LogErrorFormat(format, args);
    }

    /// <summary>
    /// Routed through ExceptionLogger with no context object.
    /// </summary>
    public static void LogException(Exception exception)
    {
        ExceptionLogger.Log(exception, null);
    }

    public static void LogException(Exception exception, Object context)
    {
        ExceptionLogger.Log(exception, context);
    }

    /// <summary>
    /// Attaches the message to the exception's Data, then logs it without a context object.
    /// </summary>
    public static void LogExceptionWithExtraMessage(this Exception exception, string message)
    {
        LogException(WithExtraMessage(exception, message));
    }

    /// <summary>
    /// Mutates the passed exception and returns the same instance so calls can chain, e.g.
    /// ex.WithDomain("net").WithExtraMessage("retry"). A repeated call overwrites the earlier value
    /// under the same key.
    /// </summary>
    public static Exception WithExtraMessage(this Exception exception, string message)
    {
        exception.Data["error.extra_message"] = message;
        return exception;
    }

    public static Exception WithDomain(this Exception exception, string domain)
    {
        exception.Data["error.domain"] = domain;
        return exception;
    }

    /// <summary>
    /// Runs the action in every build, as ExecuteIfErrorOpen does.
    /// </summary>
    public static void ExecuteIfExceptionOpen(Action action)
    {
        action.Invoke();
    }

    public static void ExecuteIfErrorOpen(Action action)
    {
        action.Invoke();
    }

    /// <summary>
    /// Conditional, so when none of the symbols is defined the whole call, including creating the
    /// lambda, is removed and the action never runs.
    /// </summary>
    [Conditional("UNITY_EDITOR"), Conditional("DEVELOPMENT_BUILD"), Conditional("OPEN_LOG")]
    public static void ExecuteIfInfoOpen(Action action)
    {
        action.Invoke();
    }

    [Conditional("UNITY_EDITOR"), Conditional("DEVELOPMENT_BUILD"), Conditional("OPEN_LOG")]
    public static void ExecuteIfWarnOpen(Action action)
    {
        action.Invoke();
    }
}
