/*
 * Checks registration fields one at a time and reports each result through a (DoStatus, message)
 * callback. The password is checked locally by a regex. User name, real name, identifier and
 * verify code are each sent to RegisterUrl by a coroutine that reports Doing first, then Done or
 * Fail. Every check creates a fresh section id for its key, and a coroutine whose id is no longer
 * current ends without calling back, so only the last request per field reaches the UI.
 */
namespace Components.Register
{
    using Common;
    using GameBase;
    using GameBase.Http;
    using LitJson;
    using System;
    using System.Collections;
    using System.Text.RegularExpressions;
    using UnityEngine;
    using UnityEngine.Events;

    public class RegisterInfoVerify : MonoBehaviour
    {
        private const string csVerifyUserName = "username-suggests";
        private const string csVerifyPassword = "valid-password?";
        private const string csVerifyRealName = "valid-realname?";
        private const string csVerifyIdentifer = "valid-id-number?";
        private const string csCheckVercode = "check-vercode";
        /// <summary>
        /// Sent as the second username-suggests argument, as the string 0.
        /// </summary>
        private const int csRecommendLength = 0;
        public string RegisterUrl = "https://api.gamesite.example/acc/json/invoke";
        private TransactionId m_transactionId = new TransactionId();
        private static RegisterInfoVerify s_instance;

        /// <summary>
        /// The first access creates a GameObject named RegisterInfoVerify and adds this component
        /// to it. Later accesses reuse that component until Unity destroys it, since a destroyed
        /// object compares equal to null.
        /// </summary>
        public static RegisterInfoVerify Instance
        {
            get
            {
                if (s_instance == null)
                {
                    GameObject host = new GameObject("RegisterInfoVerify");
                    s_instance = host.AddComponent<RegisterInfoVerify>();
                }
                return s_instance;
            }
        }

        public void VerifyUserName(string userName, UnityAction<DoStatus, string> verfyAction)
        {
            userName = userName.Trim();
            TextLog.writeLineWithParams(TLogType.ltAssert, "VerifyUserName: {0}", new object[] { userName });
            int secId = this.m_transactionId.CreateSectionId("username-suggests");
            // Whitespace-only names were trimmed to empty above, so they fail here with
            // csRegEmptyUser and send no request. The section id was still renewed, which also
            // makes any earlier pending user-name check drop its result.
            if (!string.IsNullOrEmpty(userName))
            {
                this.StartCoroutine(this.DoVerifyUserName(secId, userName, verfyAction));
            }
            else if (verfyAction != null)
            {
                verfyAction(DoStatus.Fail, GameMsgBase.csRegEmptyUser);
            }
        }

        /// <summary>
        /// 验证密码是否合法
        /// </summary>
        /// <param name="password"></param>
        /// <param name="error"></param>
        /// <returns></returns>
        public static bool IsPasswordValid(string password, out string error)
        {
            TextLog.writeLineWithParams(TLogType.ltAssert, "VerifyPassword: {0}", new object[] { "******" });
            error = "";
            if (string.IsNullOrEmpty(password))
            {
                error = GameMsgBase.csRegEmptyPassword;
                return false;
            }
            string strCmp = password.ToLower();
            // The check runs on the lowercased text, which must be 6 to 12 characters from a to z
            // or 0 to 9, with at least one digit and one letter. Examples: Abc123 passes, abcdef
            // fails for lack of a digit, abc12 is too short, and abc_123 fails on the underscore.
            bool isValid = Regex.IsMatch(strCmp, @"^[a-z0-9]{6,12}$") && (Regex.IsMatch(strCmp, @"\d") && Regex.IsMatch(strCmp, "[a-z]"));
            if (!isValid)
            {
                error = GameMsgBase.csRegInvalidPassword;
            }
            return isValid;
        }

        public void VerifyPassword(string password, UnityAction<DoStatus, string> verfyAction)
        {
            TextLog.writeLineWithParams(TLogType.ltAssert, "VerifyPassword: {0}", new object[] { "******" });
            this.m_transactionId.CreateSectionId("valid-password?");
            string error = "";
            // The check is synchronous, so the callback fires before this method returns and no
            // Doing status is sent.
            bool isOk = IsPasswordValid(password, out error) ;
            if (verfyAction != null)
            {
                verfyAction(isOk.ToDoneOrFail(), error);
            }
        }

        public void VerifyRealName(string realName, UnityAction<DoStatus, string> verfyAction)
        {
            realName = realName.Trim();
            TextLog.writeLineWithParams(TLogType.ltAssert, "VerifyRealName: {0}", new object[] { realName });
            int secId = this.m_transactionId.CreateSectionId("valid-realname?");
            // As with user names, empty input fails with a fixed message and no request, after the
            // section id has been renewed.
            if (!string.IsNullOrEmpty(realName))
            {
                this.StartCoroutine(this.DoVerifyRealName(secId, realName, verfyAction));
            }
            else if (verfyAction != null)
            {
                verfyAction(DoStatus.Fail, GameMsgBase.csRegEmptyRealName);
            }
        }

        public void VerifyIdentifer(string id, UnityAction<DoStatus, string> verfyAction)
        {
            id = id.Trim();
            TextLog.writeLineWithParams(TLogType.ltAssert, "VerifyIdentifer: {0}", new object[] { id });
            int secId = this.m_transactionId.CreateSectionId("valid-id-number?");
            if (!string.IsNullOrEmpty(id))
            {
                this.StartCoroutine(this.DoVerifyIdentifer(secId, id, verfyAction));
            }
            else if (verfyAction != null)
            {
                verfyAction(DoStatus.Fail, GameMsgBase.csRegEmptyIdentifer);
            }
        }

        public void VerifyCode(TCodeData data, UnityAction<DoStatus, string> verfyAction)
        {
            TextLog.writeLineWithParams(TLogType.ltAssert, "VerifyCode: {0}, {1}", new object[] { data.code, data.token });
            int secId = this.m_transactionId.CreateSectionId("check-vercode");
            this.StartCoroutine(this.DoVerifyCode(secId, data, verfyAction));
        }

        /// <summary>
        /// Posts the typed code to a URL carrying the token from the refresh step, so the code can
        /// be matched to the session that fetched the image. Reports Done when the reply parses to
        /// true, and otherwise Fail with csRegInvalidCode.
        /// </summary>
        private IEnumerator DoVerifyCode(int sectionId, TCodeData data, UnityAction<DoStatus, string> verfyAction)
        {
            string url = GenericRequestUtil.GetGenericPostUrl(RegisterUrl, data.token);
            GameBase.Http.WWW www = GenericRequestUtil.GetGenericPostWWW(url, "check-vercode", new object[] { data.code }, true);
            // Doing is sent before the wait, so TCheckItem.IsChecking is true while the request
            // runs.
            verfyAction(DoStatus.Doing, "");
            yield return www;
            if ((www.error == null) && TextLog.canWriteLog(TLogType.ltAssert))
            {
                TextLog.writeLine(TLogType.ltAssert, GenericRequestUtil.HeaderToString(www.responseHeaders));
            }
            // data.valid is filled from the reply and picks the status reported below.
            GenericResult<bool, GenericError>.ToObject(www.text, ref data.message, out data.valid);
            // A newer VerifyCode call has renewed the id, so this older result is dropped.
            if (this.m_transactionId.GetSectionId("check-vercode") != sectionId)
            {
                yield break;
            }
            if (verfyAction != null)
            {
                verfyAction(data.valid.ToDoneOrFail(), data.valid ? "" : GameMsgBase.csRegInvalidCode);
            }
            else
            {
                verfyAction(DoStatus.Fail, "");
            }
        }

        /// <summary>
        /// Posts the trimmed name and csRecommendLength to username-suggests. The reply nests its
        /// answer under error, for example error.data.available true with an optional list of
        /// names, matching VerifyUserNameJsonResult. An available name reports Done with an empty
        /// message; a taken name reports Fail with error.message.
        /// </summary>
        private IEnumerator DoVerifyUserName(int secId, string userName, UnityAction<DoStatus, string> verfyAction)
        {
            string message = "";
            bool available = false;
            using (GameBase.Http.WWW www = GenericRequestUtil.GetGenericPostWWW(this.RegisterUrl, "username-suggests", new object[] { userName, csRecommendLength.ToString() }, true))
            {
                verfyAction(DoStatus.Doing, "");
                yield return www;
                if (www.error == null)
                {
                    if (TextLog.canWriteLog(TLogType.ltAssert))
                    {
                        TextLog.writeLine(TLogType.ltAssert, GenericRequestUtil.HeaderToString(www.responseHeaders));
                    }
                    TextLog.writeLine(TLogType.ltAssert, www.text);
                    VerifyUserNameJsonResult result = null;
                    try
                    {
                        // Parsing falls back in stages. First it tries the full
                        // VerifyUserNameJsonResult shape. If that throws, the reply is read as
                        // GenericErrorResult for its message. If that throws too, the outer catch
                        // keeps that exception's text. A reply without error.data gives
                        // csUnknownError.
                        try
                        {
                            result = JsonMapper.ToObject<VerifyUserNameJsonResult>(www.text);
                            if (result == null || result.error.data == null)
                            {
                                message = GameMsgBase.csUnknownError;
                            }
                            else
                            {
                                available = result.error.data.available;
                                if (available == false)
                                {
                                    message = result.error.message;
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            message = e.Message;
                            GenericErrorResult tempResult = JsonMapper.ToObject<GenericErrorResult>(www.text);
                            message = tempResult.error.message;
                        }
                    }
                    catch (Exception ex)
                    {
                        result = null;
                        message = ex.Message;
                    }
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
            // A newer VerifyUserName call has renewed the id, so this result is dropped.
            if (this.m_transactionId.GetSectionId("username-suggests") != secId)
            {
                yield break;
            }
            if (verfyAction != null)
            {
                verfyAction(available.ToDoneOrFail(), message);
            }
            else
            {
                verfyAction(DoStatus.Fail, "");
            }
        }

        /// <summary>
        /// Follows the same pattern as the user-name check, but the reply is a plain bool read
        /// through GenericResult. A network error and a false reply both give Fail, carrying the
        /// network or server message.
        /// </summary>
        private IEnumerator DoVerifyRealName(int secId, string realName, UnityAction<DoStatus, string> verfyAction)
        {
            string message = "";
            bool isValid = false;
            using (GameBase.Http.WWW www = GenericRequestUtil.GetGenericPostWWW(this.RegisterUrl, "valid-realname?", new object[] { realName }, false))
            {
                verfyAction(DoStatus.Doing, "");
                yield return www;
                if (www.error == null)
                {
                    TextLog.writeLine(TLogType.ltAssert, www.text);
                    GenericResult<bool, GenericError>.ToObject(www.text, ref message, out isValid);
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
            if (this.m_transactionId.GetSectionId("valid-realname?") != secId)
            {
                yield break;
            }
            if (verfyAction != null)
            {
                verfyAction(isValid.ToDoneOrFail(), message);
            }
            else
            {
                verfyAction(DoStatus.Fail, "");
            }
        }

        /// <summary>
        /// Follows the same flow as DoVerifyRealName, posting the trimmed identifier to
        /// valid-id-number?.
        /// </summary>
        private IEnumerator DoVerifyIdentifer(int secId, string id, UnityAction<DoStatus, string> verfyAction)
        {
            string message = "";
            bool isValid = false;
            using (GameBase.Http.WWW www = GenericRequestUtil.GetGenericPostWWW(this.RegisterUrl, "valid-id-number?", new object[] { id }, false))
            {
                verfyAction(DoStatus.Doing, "");
                yield return www;
                if (www.error == null)
                {
                    TextLog.writeLine(TLogType.ltAssert, www.text);
                    GenericResult<bool, GenericError>.ToObject(www.text, ref message, out isValid);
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
            if (secId != this.m_transactionId.GetSectionId("valid-id-number?"))
            {
                yield break;
            }
            if (verfyAction != null)
            {
                verfyAction(isValid.ToDoneOrFail(), message);
            }
            else
            {
                verfyAction(DoStatus.Fail, "");
            }
        }
    }
}
