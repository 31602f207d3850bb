/*
 * Wraps the auth service's reset-password endpoints as observables. Post serializes a request body
 * to JSON, posts it under Url, and parses the reply into the expected type. The picture-code flow
 * shares static state: CreateVerifyCodeKey stores the key it receives, and CheckVerifyCode and
 * GetBindPhone send that stored key, so a key has to arrive first. ResetPasswordByToken is the one
 * awaited call and turns a failed result into an exception.
 */
using System;
using System.Threading.Tasks;
using BestHTTP;
using Components.NetworkDiagnosis;
using Components.Parsers.Json;
using GameBase.Http;
using Nornerio.CoreData.Pattern;
using UniRx;
using UnityEngine;

namespace Components.ResetPassword
{
    /// <summary>
    /// Every reset step names its user.
    /// </summary>
    public class Request
    {
        [CommField("username")] public string userName;
    }

    public class FindPasswordSendEmailResult : Result
    {
        /// <summary>
        /// How long the mailed link stays valid, as the server words it.
        /// </summary>
        [CommField("active-time-out")] public string activeTimeout;
    }

    public class CheckVerifyCodeResult
    {
        [CommField("valid?")] public bool valid;
    }

    /// <summary>
    /// The password reset calls of the auth service: JSON posts answered in JSON. The picture
    /// verify code belongs to the key the last CreateVerifyCodeKey got, which later calls send.
    /// </summary>
    public static class ResetPasswordComm
    {
        /// <summary>
        /// Read on every use, so each call uses whatever Services.Auth.Host is at that moment.
        /// </summary>
        private static string Url => $"https://{Services.Auth.Host}/reset-password/";

        /// <summary>
        /// Static and shared by all callers; it is null until a CreateVerifyCodeKey reply comes
        /// through, and each later key replaces it.
        /// </summary>
        private static string _verifyCodeKey;

        /// <summary>
        /// Headers passed in replace the default JSON content header rather than adding to it,
        /// which is why ResetPasswordByToken lists jsonContentHeader again next to its auth header.
        /// </summary>
        private static IObservable<T> Post<T>(string path, object body, params System.Collections.Generic.KeyValuePair<string, string>[] headers)
        {
            return ObservableHttp.Post(Url + path, JsonSmartParser.ToJson(body), true, null,
                    headers.Length == 0 ? new[] { ObservableHttp.jsonContentHeader } : headers)
                .Select(JsonSmartParser.Parse<T>);
        }

        /// <summary>
        /// Posts an empty JSON object and parses the reply as a bare string. Do stores that string
        /// as it passes through, so the key is set only when this observable emits.
        /// </summary>
        public static IObservable<string> CreateVerifyCodeKey()
        {
            return ObservableHttp.Post(Url + "verify-code-key", "{}", true, null, ObservableHttp.jsonContentHeader)
                .Select(JsonSmartParser.Parse<string>)
                .Do(key => _verifyCodeKey = key);
        }

        public static IObservable<Texture2D> GetVerifyCodePicture(string key)
        {
            // The key is escaped into the query string, and the reply body is decoded as an image.
            return ObservableHttp.CreateHttp(Url + "verify-code-picture?key=" + Uri.EscapeDataString(key), HTTPMethods.Get)
                .Select(resp =>
                {
                    // The 2x2 size is a placeholder; LoadImage resizes the texture to match the
                    // decoded image.
                    var texture = new Texture2D(2, 2);
                    texture.LoadImage(resp.Data);
                    return texture;
                });
        }

        public static IObservable<CheckVerifyCodeResult> CheckVerifyCode(string pictureVerifyCode)
        {
            // Sends the stored key rather than one passed in, so the code checked must come from
            // the picture fetched for the latest key.
            return Post<CheckVerifyCodeResult>("check-verify-code",
                new System.Collections.Generic.Dictionary<string, string> { { "key", _verifyCodeKey }, { "code", pictureVerifyCode } });
        }

        public static IObservable<GetBindPhoneResult> GetBindPhone(string userName, string pictureVerifyCode)
        {
            // The body uses the service's field names: key for the stored key and pic-vcode for
            // the picture code.
            return Post<GetBindPhoneResult>("bind-phone", new System.Collections.Generic.Dictionary<string, string>
                { { "username", userName }, { "key", _verifyCodeKey }, { "pic-vcode", pictureVerifyCode } });
        }

        public static IObservable<GetPhoneVerifyCodeResult> GetPhoneVerifyCode(string userName, string phoneNumber)
        {
            return Post<GetPhoneVerifyCodeResult>("phone-verify-code", new System.Collections.Generic.Dictionary<string, string>
                { { "username", userName }, { "mobile", phoneNumber } });
        }

        public static IObservable<CheckPhoneVerifyCodeResult> CheckPhoneVerifyCode(string userName, string phoneNumber,
            string phoneVerifyCode)
        {
            return Post<CheckPhoneVerifyCodeResult>("check-phone-verify-code", new CheckPhoneVerifyCodeRequest
                { userName = userName, phoneNumber = phoneNumber, phoneVerifyCode = phoneVerifyCode });
        }

        public static IObservable<ResetPasswordByPhoneResult> ResetPasswordByPhone(string userName,
            string pictureVerifyCode, string phoneVerifyCode, string newPassword)
        {
            return Post<ResetPasswordByPhoneResult>("reset-by-phone", new ResetPasswordByPhoneRequest
            {
                userName = userName, pictureVerifyCode = pictureVerifyCode, phoneVerifyCode = phoneVerifyCode,
                newPassword = newPassword
            });
        }

        public static IObservable<FindPasswordSendEmailResult> SendFindPasswordEmail(string emailAddr)
        {
            return Post<FindPasswordSendEmailResult>("send-mail",
                new System.Collections.Generic.Dictionary<string, string> { { "email", emailAddr } });
        }

        /// <summary>
        /// Sets a new password for the account the token (from a third-party login) belongs to;
        /// an answer with a message fails with that message.
        /// </summary>
        public static async Task ResetPasswordByToken(string newPassword, string token)
        {
            // ToTask completes with the parsed Result; a reply whose isSucc is false throws an
            // Exception carrying errMsg.
            var result = await Post<Result>("reset-by-token",
                new System.Collections.Generic.Dictionary<string, string> { { "password", newPassword } },
                ObservableHttp.jsonContentHeader, ObservableHttp.GetAuthHeader(token)).ToTask();
            if (!result.isSucc)
                throw new Exception(result.errMsg);
        }
    }
}
