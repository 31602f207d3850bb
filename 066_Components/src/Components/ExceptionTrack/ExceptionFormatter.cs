/*
 * Classifies exceptions from the auth, HTTP, socket and TLS layers for three uses: user-facing
 * Chinese messages, retry counts and statistics reporting. ToUserFriendlyString and
 * HandledAsExternalException look only at the first inner exception of an AggregateException,
 * while IsNetworkError recurses through IOException and AggregateException wrappers.
 * HandledAsExternalException reports recognised types through App.uniReport and caches its verdict
 * in Exception.Data, so later calls on the same instance return the cached answer without
 * reporting again. UnhandledExceptionTracker and TaskExtension.Ignore log only exceptions for
 * which it returns false.
 */
using System;
using System.Net.Sockets;
using BestHTTP.SecureProtocol.Org.BouncyCastle.Crypto.Tls;
using Components.Enter;
using Components.Parsers.Json;
using Nornerio.CoreData.SystemContext;
using Nornerio.Protocol.API.Auth;
using Nornerio.Protocol.HTTP;
using Nornerio.Protocol.ResponseProtocol;
using UnityEngine;
using HyperlinkExtends = Nornerio.CoreData.Hyperlink.Extends;
using ErrorReason = Nornerio.Protocol.API.Auth.ErrorReason;

namespace Components.ExceptionTrack
{
    public static class ExceptionFormatter
    {
        /// <summary>
        /// Key in Exception.Data under which HandledAsExternalException caches its true/false
        /// verdict for that exception instance.
        /// </summary>
        const string _is_external_exception = "__is_external_exception";
        
        public static string ToUserFriendlyString(this Exception exp, bool showMessageWhenUnknown = false)
        {
            string message = null;
            // Only the first inner exception of an AggregateException is formatted and the rest
            // are ignored; a nested AggregateException falls to the unknown case, and a null exp
            // matches no case and gets the unknown-error text.
            if (exp is AggregateException aggEx && aggEx.InnerExceptions.Count > 0)
            {
                exp = aggEx.InnerExceptions[0];
            }
            switch(exp)
            {
                case AuthFailedException authEx:
                {
                    try
                    {
                        // The auth failure message may carry an ErrorResp JSON body; a non-blank
                        // errorTip is returned verbatim, while a parse failure is logged and the
                        // reason-based text below is used instead.
                        ErrorResp resp = JsonSmartParser.Parse<ErrorResp>(authEx.Message);
                        if (!string.IsNullOrWhiteSpace(resp.errorTip))
                        {
                            return resp.errorTip;
                        }
                    }
                    catch (Exception e)
                    {
                        DebugWrapper.LogExceptionWithExtraMessage(e, "解析ErrorResp失败！");
                    }

                    switch(authEx.Error)
                    {
                        case ErrorReason.LoginFailed:
                            message = "用户名或密码错误，请重试！";
                            break;
                        case ErrorReason.EmptyUserNameOrPassword:
                            message = "用户名或密码为空，请检查输入！";
                            break;
                        case ErrorReason.TempForbidenToLogin:
                            message = "多次登录失败，账号已被临时禁止登录！";
                            break;
                        default:
                            // Unlisted reasons embed the response code, e.g. a ResponseCode of 500
                            // gives the generic login-failure text with （500） inside.
                            message = string.Format("登录认证失败（{0}），请稍后再试！", authEx.ResponseCode); //用户自行再次输入【账号+密码】进入游戏
                            break;
                    }
                    break;
                }
                case AuthException authEx:
                    message = authEx.Message;
                    break;
                case ErrorRespException errorResp:
                    message = exp.Message;
                    break;
                case NetworkException networkEx:
                    // Timeouts are split by phase: ConnectTimeout and RequestTimeout get their own
                    // texts, and every other NetworkError gets the generic network message.
                    if (networkEx.Error == NetworkError.ConnectTimeout)
                    {
                        message = "服务器连接超时，请检查网络状况或重试！";
                        break;
                    }
                    if (networkEx.Error == NetworkError.RequestTimeout)
                    {
                        message = "服务器请求超时，请检测网络状况或重试！";
                        break;
                    }
                    message = "网络异常，请检查网络状况或重试！";
                    break;
                case TlsException tlsEx:
                    message = "TLS异常：" + tlsEx.Message + "，请检查网络状况或重试！";
                    break;
                case SocketException socketEx:
                    message = $"{SocketErrorToDisplayString(socketEx.SocketErrorCode)}，请检查网络状况；\n如果确认本地网络正常，请联系客服！";
                    break;
                // An IOException wrapping a SocketException gets the same text as a bare
                // SocketException.
                case System.IO.IOException ioEx when ioEx.InnerException is SocketException socketEx:
                    message = $"{SocketErrorToDisplayString(socketEx.SocketErrorCode)}，请检查网络状况；\n如果确认本地网络正常，请联系客服！";
                    break;
                case ResponseValidationFailedException rvfEx:
                    message = $"响应数据校验失败，状态码：{rvfEx.Response.GetStatusCode()}";
                    break;
                // Cases are tested top to bottom, so a FileNotFoundException, being an
                // IOException, reaches this case only when its inner exception is not a
                // SocketException. On non-Windows ReinstallTips returns null and the concatenation
                // yields just the missing-file sentence.
                case System.IO.FileNotFoundException fileNotFoundEx:
                    message = "游戏文件缺失。" + ReinstallTips();
                    break;
                default:
                    // The raw message is shown only when showMessageWhenUnknown is true; otherwise
                    // unknown exceptions get a fixed text.
                    message = showMessageWhenUnknown ? $"未知错误：{exp?.Message}，请联系客服！" : "未知错误，请联系客服！";
                    break;
            }
            return message;
        }

        /// <summary>
        /// Returns the reinstall hint only on Windows and null elsewhere, so concatenating it adds
        /// nothing on other platforms.
        /// </summary>
        public static string ReinstallTips()
        {
            if (!FeatureConfig.IsWindows)
            {
                return null;
            }
            return "\n请重装游戏后再试，并防止杀毒软件误删。";
        }
        
        /// <summary>
        /// Returns a short subtype label without unwrapping AggregateException; unrecognised types
        /// give the literal undefined.
        /// </summary>
        public static string GetSubTypeNameToReport(this Exception exp)
        {
            switch (exp)
            {
                case AuthFailedException authEx:
                    return authEx.Error.ToString();
                case ErrorRespException errorResp:
                    // When resp is null the whole conditional chain is null, so the status code is
                    // used instead.
                    return errorResp.resp?.errorReason.ToString() ?? errorResp.statusCode.ToString();
                case NetworkException networkEx:
                    return networkEx.Error.ToString();
                case SocketException socketEx:
                    return socketEx.SocketErrorCode.ToString();
            }

            return "undefined";
        }
        
        /// <summary>
        /// Maps five socket errors to short phrases; any other code falls back to its enum name,
        /// e.g. TimedOut gives 网络异常（TimedOut）.
        /// </summary>
        static string SocketErrorToDisplayString(SocketError socketError)
        {
            switch (socketError)
            {
                case SocketError.NetworkDown:
                    return "网络不可用";
                case SocketError.ConnectionRefused:
                    return "连接被拒绝";
                case SocketError.ConnectionAborted:
                    return "连接被终止";
                case SocketError.NetworkUnreachable:
                    return "无法连接到服务器";
                case SocketError.HostNotFound:
                    return "域名解析失败";
                default:
                    return $"网络异常（{socketError.ToString()}）";

            }
        }

        /// <summary>
        /// Network failures get one retry and everything else none, using IsNetworkError's
        /// classification.
        /// </summary>
        public static int MaxRetryTimes(this Exception exp)
        {
            if (exp.IsNetworkError())
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }

        public static bool IsNetworkError(this Exception exp)
        {
            switch (exp)
            {
                case NetworkException _:
                case SocketException _:
                case TlsException _:
                    return true;
                // Wrappers are unwrapped recursively: an IOException is judged by any inner
                // exception and an AggregateException by its first, so an IOException wrapping an
                // AggregateException whose first inner is a TlsException counts as a network
                // error; an empty AggregateException does not.
                case System.IO.IOException ioEx when ioEx.InnerException is { } innerEx:
                    return IsNetworkError(innerEx);
                case System.AggregateException aggEx when aggEx.InnerExceptions is { } errors:
                    return errors.Count > 0 && IsNetworkError(errors[0]);
                default:
                    return false;
            }
        }

        /// <summary>
        /// 处理异常，并标记为已处理，客户端外因导致（外部异常）的才上报
        /// </summary>
        public static bool HandledAsExternalException(this Exception exp, object context = null)
        {   
            try
            {
                // The verdict is computed and cached on the first inner exception, not on the
                // AggregateException wrapper.
                if (exp is AggregateException aggEx && aggEx.InnerExceptions.Count > 0)
                {
                    exp = aggEx.InnerExceptions[0];
                }

                // A cached verdict short-circuits, so a recognised exception is reported at most
                // once however many times it passes through here.
                if (exp.Data.Contains(_is_external_exception))
                {
                    return (bool)exp.Data[_is_external_exception];
                }

                // Each recognised type contributes a subtype label for the statistics event; the
                // default case caches false and returns without reporting.
                string subTypeName = null;
                switch (exp)
                {
                    case SocketException socketEx:
                        subTypeName = socketEx.SocketErrorCode.ToString();
                        break;
                    case NetworkException networkEx:
                        subTypeName = networkEx.Error.ToString();
                        break;
                    case ResponseValidationFailedException rspEx:
                        subTypeName = rspEx.Response.GetStatusCode().ToString();
                        break;
                    case AuthFailedException authEx:
                        subTypeName = $"{authEx.Error},{authEx.ResponseCode}";
                        break;
                    case ErrorRespException errorResp:
                        subTypeName = $"{errorResp.statusCode},{errorResp.resp?.errorReason}";
                        break;
                    case AuthException authEx:
                        subTypeName = authEx.ExceptionType.ToString();
                        break;
                    case ThirdAuthException thirdAuthEx:
                        subTypeName = thirdAuthEx.Type.ToString();
                        break;
                    case TlsException tlsEx:
                        subTypeName = tlsEx.Message;
                        break;
                    case System.IO.IOException ioEx 
                        when ioEx.InnerException is SocketException socketEx:
                        subTypeName = socketEx.SocketErrorCode.ToString();
                        break;
                    default:
                        exp.Data[_is_external_exception] = false;
                        return false;
                }

                // Reports type name, subtype, the caller's context and current internet
                // reachability; the true flag is set only after this returns, so a reporting
                // failure ends in the catch below.
                App.uniReport.ReportStatisticsEvent(
                    exp.GetType().Name, 
                    subTypeName, 
                    context?.ToString(),
                    Application.internetReachability.ToString());
                exp.Data[_is_external_exception] = true;
                return true;
            }
            catch
            {
                exp.Data[_is_external_exception] = false;
                return false;
            }
        }
    }
}
