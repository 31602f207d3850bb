/*
 * Talks to the registration server from a Unity MonoBehaviour. It checks the agreement version and
 * downloads newer text into UserAgreementArchive, fetches a verify-code image, and submits the
 * registration form. Each public method starts a coroutine that posts through GenericRequestUtil
 * to RegisterUrl and reports through a UnityAction once the request and any follow-up download
 * finish. The verify-code flow yields a token from the SET-COOKIE header, and a later Register
 * call must carry that token in TRegisterData.Token. Agreement and verify-code results reach the
 * callback only for the latest request of their kind, tracked through m_transactionId; Register
 * always calls back.
 */
namespace Components.Register
{
    using Common;
    using GameBase;
    using GameBase.Http;
    using LitJson;
    using System;
    using System.Collections;
    using UnityEngine;
    using UnityEngine.Events;

    public class RegisterComm : MonoBehaviour
    {
        /// <summary>
        /// Time.time of the last accepted RefreshVerifyCode call. Zero means no refresh has been
        /// made yet, so the first call always passes.
        /// </summary>
        private float m_LastRefreshVerCodeTime;
        private const string csUpdateUserAgreementVersion = "registration-agreement-version";
        /// <summary>
        /// Holds one section id per request key, so each coroutine can tell whether a newer request
        /// of the same kind started after it.
        /// </summary>
        private TransactionId m_transactionId = new TransactionId();
        public string RegisterUrl = "";
        public string AgreementUrl = "";
        public string FetchCodeUrl = "";
        public string GameSign = "";
        public string UDID = "";
        public float RefreshCodeIntervalInSceconds = 1f;
        public string Version = "1.0.0";
        private const string csRegister = "user-register-activate";
        private const string csGameSign = "gameSign";
        private const string csVersion = "version";
        private const string csUDID = "udid";
        private const string csRefreshVerifyCodeKey = "must-with-vercode";
        private const string csFetchCodeUrlFormate = "{0}?key={1}";

        /// <summary>
        /// Fetches the full agreement text from AgreementUrl. Only on success does it set
        /// data.changed and store both version and text in UserAgreementArchive, whose setters
        /// write files. On failure data.changed stays false and data.message holds the network
        /// error, so the stored version is never raised without its text.
        /// </summary>
        private IEnumerator downloadAgreement(TAgreementData data, int dstVersion)
        {
            data.changed = false;
            using (GameBase.Http.WWW www = new GameBase.Http.WWW(this.AgreementUrl, null, null))
            {
                yield return www;
                if (www.error == null)
                {
                    data.text = www.text;
                    data.changed = true;
                    UserAgreementArchive.Instance.Vesion = dstVersion;
                    UserAgreementArchive.Instance.Agreement = www.text;
                }
                else
                {
                    data.message = www.error;
                }
            }
        }

        /// <summary>
        /// Asks the server for the current agreement version and downloads the text only when it is
        /// newer than the stored one. Example: with 3 stored, a server reply of 4 downloads and
        /// reports changed; a reply of 3 or 2 skips the download and reports changed false. The
        /// callback runs even on failure, so the caller can read data.message.
        /// </summary>
        private IEnumerator DoUpdateUserAgreementVersion(int secId, UnityAction<TAgreementData> action)
        {
            TAgreementData data = new TAgreementData();
            bool isValid = false;
            int dstVersion = 0;
            using (GameBase.Http.WWW www = GenericRequestUtil.GetGenericPostWWW(this.RegisterUrl, "registration-agreement-version", null, false))
            {
                yield return www;
                if (www.error == null)
                {
                    TextLog.writeLine(TLogType.ltAssert, www.text);
                    isValid = GenericResult<int, GenericError>.ToObject(www.text, ref data.message, out dstVersion);
                }
                else
                {
                    data.message = www.error;
                }
            }
            int vesion = UserAgreementArchive.Instance.Vesion;
            if (isValid && (vesion < dstVersion))
            {
                // Waiting on the nested coroutine keeps the callback below from firing before the
                // download ends.
                yield return this.StartCoroutine(this.downloadAgreement(data, dstVersion));
            }
            if (!string.IsNullOrEmpty(data.message))
            {
                TextLog.writeLine(TLogType.ltError, data.message);
            }
            // Drops the result when UpdateUserAgreementVersion was called again after this
            // coroutine started, because GetSectionId then no longer matches secId.
            if ((this.m_transactionId.GetSectionId("registration-agreement-version") == secId) && (action != null))
            {
                action(data);
            }
        }

        /// <summary>
        /// Builds the JSON object sent as the last register parameter, with gameSign, udid and
        /// version keys taken from the inspector fields.
        /// </summary>
        private string getExtendInfo()
        {
            return JsonMapper.ToJson(new JsonData { [csGameSign] = GameSign, [csUDID] = UDID, [csVersion] = Version });
        }

        private IEnumerator downloadVerifyCode(TCodeData data)
        {
            // Same shape as csFetchCodeUrlFormate: FetchCodeUrl, then ?key=, then the key the
            // server returned.
            string url = $"{this.FetchCodeUrl}?key={data.key}";
            using (GameBase.Http.WWW www = new GameBase.Http.WWW(url, null, null))
            {
                yield return www;
                if (www.error == null)
                {
                    data.tex = www.texture;
                    data.valid = true;
                }
                else
                {
                    data.message = www.error;
                }
            }
        }

        /// <summary>
        /// Runs three steps, each gated on the one before. It posts must-with-vercode, takes the
        /// token from the SET-COOKIE header and the image key from the body, then downloads the
        /// image. Any failure leaves data.valid false with data.message set where a message is
        /// available.
        /// </summary>
        private IEnumerator DoRefreshVerifyCode(int sectionId, UnityAction<TCodeData> action)
        {
            TCodeData data = new TCodeData();
            using (GameBase.Http.WWW www = GenericRequestUtil.GetGenericPostWWW(RegisterUrl, csRefreshVerifyCodeKey, null, true))
            {
                yield return www;

                if (www.error == null)
                {
                    if (TextLog.canWriteLog(TLogType.ltAssert))
                    {
                        TextLog.writeLine(TLogType.ltAssert, GenericRequestUtil.HeaderToString(www.responseHeaders));
                    }
                    // Without a cookie holding a token, the later check and register calls could
                    // not be tied to this code, so that case is reported as csRegRefreshCodeError.
                    if (www.responseHeaders.ContainsKey("SET-COOKIE") && VerifyUser.getToken(www.responseHeaders["SET-COOKIE"], out data.token))
                    {
                        if (GenericResult<string, GenericError>.ToObject(www.text, ref data.message, out data.key))
                        {
                            yield return this.StartCoroutine(this.downloadVerifyCode(data));
                        }
                    }
                    else
                    {
                        data.message = GameMsgBase.csRegRefreshCodeError;
                    }
                }
                else
                {
                    data.message = www.error;
                }
            }

            if (!string.IsNullOrEmpty(data.message))
                TextLog.writeLine(TLogType.ltError, data.message);
            if (this.m_transactionId.GetSectionId(csRefreshVerifyCodeKey) == sectionId && action != null)
                action(data);
        }
        
        /// <summary>
        /// Posts the register action to a URL built from RegisterUrl and the verify-code token,
        /// reads a bool from the reply, and always calls back. On success the message is
        /// csRegSuccHint filled with the user name and the configured game name. Otherwise it is
        /// the server or network error text.
        /// </summary>
        private IEnumerator DoRegister(TRegisterData data, string actionKey, object[] parameters, UnityAction<TRegisterResult> action)
        {
            string message = "";
            bool succeeded = false;
            string genericPostUrl = GenericRequestUtil.GetGenericPostUrl(RegisterUrl, data.Token);
            using (GameBase.Http.WWW www = GenericRequestUtil.GetGenericPostWWW(genericPostUrl, actionKey, parameters, true))
            {
                yield return www;
                if (www.error == null)
                {
                    if (TextLog.canWriteLog(TLogType.ltAssert))
                    {
                        TextLog.writeLine(TLogType.ltAssert, GenericRequestUtil.HeaderToString(www.responseHeaders));
                    }
                    TextLog.writeLine(TLogType.ltAssert, www.text);
                    GenericResult<bool, GenericError>.ToObject(www.text, ref message, out succeeded);
                }
                else
                {
                    message = www.error;
                }
                if (!string.IsNullOrEmpty(message))
                {
                    TextLog.writeLine(TLogType.ltError, message);
                }
            }
            if (action != null)
            {
                TRegisterResult result = new TRegisterResult();
                result.isSucc = succeeded;
                result.userName = data.UserName;
                result.password = data.Password;
                result.message = succeeded ? string.Format(GameMsgBase.csRegSuccHint, data.UserName, Common.GameConfig.Instance().App.GameName) : message;
                action(result);
            }
        }

        /// <summary>
        /// Sends user name, hashed password, real name, identifier and extend info, in that order;
        /// RegionCode and Sex appear only in the log. The password is lowercased before hashing,
        /// matching IsPasswordValid's lowercase check, so Abc123 and abc123 give the same hash.
        /// </summary>
        public void Register(TRegisterData data, UnityAction<TRegisterResult> action)
        {
            string extendInfo = this.getExtendInfo();
            string passwordMd5 = MD5Standard.ToMD5Str(data.Password.ToLower());
            TextLog.writeLineWithParams(TLogType.ltAssert, "Register: {0}, {1}, {2}, {3}, {4}, {5}, {6}", new object[] { data.UserName, "******", data.RealName, data.Identifer, data.RegionCode, data.Sex, extendInfo });
            object[] parameters = null;
            string actionKey = "";

            actionKey = csRegister;
            parameters = new object[] { data.UserName, passwordMd5, data.RealName, data.Identifer, extendInfo };

            this.StartCoroutine(this.DoRegister(data, actionKey, parameters, action));
        }

        public void UpdateUserAgreementVersion(UnityAction<TAgreementData> action)
        {
            TextLog.writeLine(TLogType.ltAssert, "UpdateUserAgreementVersion");
            int secId = this.m_transactionId.CreateSectionId("registration-agreement-version");
            this.StartCoroutine(this.DoUpdateUserAgreementVersion(secId, action));
        }

        /// <summary>
        /// Returns false and sends nothing when called within RefreshCodeIntervalInSceconds of the
        /// last accepted call. Example with the default 1 second: after a call accepted at 10.0, a
        /// call at 10.4 is refused and one at 11.0 is accepted. The time is recorded before the
        /// request, so a failed request still counts toward the interval.
        /// </summary>
        public bool RefreshVerifyCode(UnityAction<TCodeData> action)
        {
            TextLog.writeLine(TLogType.ltAssert, "RefreshVerifyCode");
            bool canRefresh = (this.m_LastRefreshVerCodeTime == 0f) || ((Time.time - this.m_LastRefreshVerCodeTime) >= this.RefreshCodeIntervalInSceconds);
            if (!canRefresh)
            {
                return false;
            }
            this.m_LastRefreshVerCodeTime = Time.time;
            int secId = this.m_transactionId.CreateSectionId("must-with-vercode");
            this.StartCoroutine(this.DoRefreshVerifyCode(secId, action));
            return true;
        }
    }
}
