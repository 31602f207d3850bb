/*
 * Runs a single-sign-on login for each user name as a chain of Unity coroutines on one persistent
 * instance. Authenticate waits while another attempt for the same user is working. Unless a
 * matching login under 120 seconds old exists, it then runs doLoginStart, which checks a cached
 * token with valid-user and otherwise requests login-start for an encryption string and a cookie
 * token. doLogin then posts the hashed credentials. Every result reaches the per-user cache only
 * through resetUserToken, which the section ids gate. IsAuthenticate and GetToken then read that
 * cache without sending any request.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using GameBase.Http;
using UnityEngine;

namespace GameBase
{   
   public class VerifyUser:MonoBehaviour
   {
      /// <summary>
      /// Holds the latest section id per step and user. A coroutine may only write results while its id is
      /// still the latest, so newer logins for the same user supersede older ones.
      /// </summary>
      private Dictionary<string, int> SectionMap = new Dictionary<string,int>();
      /// <summary>
      /// Keyed by the lowercased user name; Authenticate adds entries and nothing here removes
      /// them.
      /// </summary>
      private Dictionary<string, TVerifyUserData> userTokens = new Dictionary<string,TVerifyUserData>();

      /// <summary>
      /// These names go into requests as both id and method, and login-start also prefixes the
      /// section keys.
      /// </summary>
      private const string csLoginStart = "login-start";
      private const string csVerifyToken = "valid-user";
      private const string csGenerateKey = "generate-key";
      private const string csLogin = "login";
      
      public const string csCookieKey = "SET-COOKIE";
      
      private const string csTokenKey = "nornerio-token";
      private const string csTokenValueSeparator = "=";
      private const string csTokenPairSeparator = ";";
      /// <summary>
      /// Upper bound, in summed wait intervals, on how long Authenticate waits for another attempt
      /// to finish.
      /// </summary>
      private const float csMaxVerifySec = 20.0f;
      
      /// <summary>
      /// Ids come from one static counter shared by all keys, so each new section outranks every
      /// earlier one.
      /// </summary>
      private int CreateSection(string key) {
         SectionMap[key] = SectionID;
         return SectionMap[key];
      }

      private int GetSectionId(string key) {
         if (SectionMap.ContainsKey(key)) {
            return SectionMap[key];
         } else {
            return -1;
         }
      }

      private static int g_SectionId = 0;
      private static int SectionID {
         get {
            return g_SectionId++;
         }
      }

      /// <summary>
      /// Keeps the first instance as the shared one and destroys the GameObject of any later
      /// duplicate, so only one survives scene loads.
      /// </summary>
      void Awake () {
         if ((g_VerifyUser !=null) && (g_VerifyUser != this)) {
            GameObject.Destroy (gameObject);
            return;
         }
         if (g_VerifyUser == null) {
            g_VerifyUser = this;
            DontDestroyOnLoad (gameObject);
         }
      }
      
      public IEnumerator Authenticate(string ssoUrl,
                                      string userName,
                                      string password) {
         // Lowercasing here makes user names case-insensitive keys and passes lowercased values on
         // to the checks and requests.
         GenericRequestUtil.CorrectSSOLoginInfo(ref userName, ref password);
         if(!userTokens.ContainsKey(userName)) {
            userTokens[userName] = new TVerifyUserData();
         }
         TextLog.writeLine(TLogType.ltAssert, "Authenticate: start.");
         // deltaSec adds the requested 0.01 s on each pass, so the wait ends after at most 2000
         // passes even if IsWorking stays true; real elapsed time can be longer.
         for (float deltaSec = 0, interval = 0.01f;
             userTokens[userName].IsWorking && deltaSec < csMaxVerifySec;
             deltaSec += interval) {
            yield return new WaitForSeconds(interval);
         }
         // A matching login under 120 seconds old skips all network requests.
         if (!userTokens[userName].CheckLogon(userName, password)) {
            TextLog.writeLine(TLogType.ltAssert, "LoginStart");
            userTokens[userName].IsWorking = true;
            // A fresh section id makes any older login coroutine for this user stop writing results.
            var sectionID = CreateSection(csLoginStart + userName);
            yield return StartCoroutine(doLoginStart(ssoUrl, sectionID, userName, password));
            userTokens[userName].IsWorking = false;
         }
         yield return null;
      }

      public bool IsAuthenticate(string userName, string password) {
         GenericRequestUtil.CorrectSSOLoginInfo(ref userName, ref password);
         // Reads only the cache; no request is sent.
         return userTokens.ContainsKey(userName) && userTokens[userName].CheckLogon(userName, password);
      }

      public string GetToken(string userName) {
         // Lowercases the name like CorrectSSOLoginInfo, but checks neither token age nor logon
         // state.
         userName = !string.IsNullOrEmpty(userName) ? userName.ToLower() : userName;
         if(!userTokens.ContainsKey(userName))
            return "";
         return userTokens[userName].Token;
      }
      
      /// <summary>
      /// Extracts the value between '=' and the next ';' after the token key, which matches
      /// case-insensitively. For example, "nornerio-token=abc; path=/" gives "abc". Without a following
      /// ';' it returns false.
      /// </summary>
      public static bool getToken(string cookieString, out string token) {
         token = "";
         bool ret = false;
         if (!string.IsNullOrEmpty(cookieString)) {
            int tokenKeyPos = cookieString.IndexOf(csTokenKey, StringComparison.CurrentCultureIgnoreCase);
            if (tokenKeyPos >= 0) {
               int tokenValuePos = cookieString.IndexOf(csTokenValueSeparator, tokenKeyPos + csTokenKey.Length);
               if (tokenValuePos >= 0) {
                  // csTokenPairSeparator.Length is 1, so the ';' search starts right after the
                  // '='.
                  int tokenPairPos = cookieString.IndexOf(csTokenPairSeparator, tokenValuePos + csTokenPairSeparator.Length);
                  if (tokenPairPos >= 0) {
                     token = cookieString.Substring(tokenValuePos + 1, tokenPairPos - tokenValuePos - 1);
                     ret = true;
                  }
               }
            }
         }
         return ret;
      }
      
      /// <summary>
      /// Stops early on a network error, and rechecks the section id after requests so that a
      /// superseded attempt neither writes nor continues.
      /// </summary>
      private IEnumerator doLoginStart(string ssoUrl, int sectionID, string userName, string password) {
         string errorString = "";
         bool isValidToken = false;
         bool isContinue = true;
         // GetValidToken ignores age, so a stale but matching token is first rechecked with the
         // server.
         string srcToken = userTokens[userName].GetValidToken(userName, password);
         // 假如生成的token可用,直接return
         if (!string.IsNullOrEmpty(srcToken)) {
            string url = GenericRequestUtil.GetGenericPostUrl(ssoUrl, srcToken);
            Http.WWW www = GenericRequestUtil.GetGenericPostWWW(url, csVerifyToken, null);
            
            yield return www;
            if (www.error == null) {
               TextLog.writeLine(TLogType.ltAssert, www.text);
               bool isParse;
               var verifyUserResult = GenericResult<TVerifyUserResult, GenericError>.ParseGenericJson(www.text, ref errorString, out isParse);
               
               isValidToken = isParse && verifyUserResult != null
                  && SysImport.strIsEqualIgnoreCase(verifyUserResult.username, userName);
               // Only a parsed reply rewrites the cache; a rejected token is cleared together with
               // the encryption string.
               if (isParse) {
                  if (isValidToken) {
                     resetUserToken(sectionID, isValidToken, userName, password, srcToken,
                                    userTokens[userName].Encryption);
                  } else {
                     resetUserToken(sectionID, isValidToken, userName, password, "", "");
                  }
               }
            } else {
               // A network error stops the chain, while a parse failure leaves isContinue true and
               // falls through to login-start.
               isContinue = false;
               errorString = www.error;
            }
            if (!string.IsNullOrEmpty(errorString)) {
               TextLog.writeLine(TLogType.ltError, errorString);
            }
            www.Dispose();
            www = null;
         }
         if ((!isValidToken) && isContinue && sectionID == GetSectionId(csLoginStart + userName)) {
            string encryption = "";
            string token = "";
            errorString = "";
            bool isValid = false;
            // cleanCookie adds an empty Cookie header to this request.
            Http.WWW www = GenericRequestUtil.GetGenericPostWWW(ssoUrl, csLoginStart, null, true);
            yield return www;
            if (www.error == null) {
               TextLog.writeLine(TLogType.ltAssert, www.text);
               bool isParse = false;
               // The reply's result is a plain string, which is kept as the encryption value for
               // doLogin.
               encryption = GenericResult<string, GenericError>.ParseGenericJson(www.text, ref errorString, out isParse);
               isValid = isParse && !string.IsNullOrEmpty(encryption);
               if (isValid) {
                  // The token comes from the cookie header named by csCookieKey and otherwise
                  // falls back to srcToken; when both are empty the attempt fails.
                  if (!www.responseHeaders.ContainsKey(VerifyUser.csCookieKey)
                     || !getToken(www.responseHeaders[VerifyUser.csCookieKey], out token)) {
                     token = srcToken;
                     TextLog.writeLine(TLogType.ltWarning, "Token is empty.");
                  }
                  isValid = !string.IsNullOrEmpty(token);
               }
               if (!isValid) {
                  errorString = GameMsgBase.csUnknownError;
                  isContinue = false;
               }
            } else {
               errorString = www.error;
               isContinue = false;
            }
            if (!string.IsNullOrEmpty(errorString)) {
               TextLog.writeLine(TLogType.ltError, errorString);
            }
            www.Dispose();
            www = null;
            // Checked again because another Authenticate call may have created a newer section
            // while this request was pending.
            if ((sectionID == GetSectionId(csLoginStart + userName)) && isValid && isContinue) {
               yield return StartCoroutine(doLogin(ssoUrl, sectionID, token, userName, password, encryption));
            }
         }
      }

      private void resetUserToken(int sectionID, bool isValidToken,
                                  string userName, string password, string token, string encryption) {
         // Writes nothing unless sectionID is still the latest login-start id for this user.
         if (sectionID == GetSectionId(csLoginStart + userName)) {
            userTokens[userName].Clear();
            userTokens[userName].username = userName;
            userTokens[userName].passwordMD5 = password;
            userTokens[userName].IsLogon = isValidToken;
            userTokens[userName].Token = token;
            userTokens[userName].Encryption = encryption;
            // Only success stamps ReceivedTime; otherwise it stays 0 after Clear, so CheckLogon
            // fails.
            if (isValidToken) {
               userTokens[userName].ReceivedTime = DateTime.Now.Ticks;
            }
         }
      }
      
      /// <summary>
      /// Sends the hashed credentials with the token in the query string. Whenever the network call
      /// succeeds, resetUserToken stores the token and encryption even if the returned user name
      /// does not match, with IsLogon set to false.
      /// </summary>
      private IEnumerator doLogin(string ssoUrl, int sectionID, string token, string userName, string password,
                                  string encryption) {
         string errorString = "";
         bool isValid = false;
         string url = GenericRequestUtil.GetGenericPostUrl(ssoUrl, token);
         Http.WWW www = GenericRequestUtil.GetGenericJsonPostWWW(url, formatLoginPostData(userName, password, encryption), false);
         
         yield return www;
         if (www.error == null) {
            TextLog.writeLine(TLogType.ltAssert, www.text);
            bool isParse;
            var verifyUserResult = GenericResult<TVerifyUserResult, GenericError>.ParseGenericJson(www.text, ref errorString, out isParse);
            
            isValid = isParse && verifyUserResult != null
               && SysImport.strIsEqualIgnoreCase(verifyUserResult.username, userName);
            resetUserToken(sectionID, isValid, userName, password, token, encryption);
         } else {
            errorString = www.error;
         }
         if (!string.IsNullOrEmpty(errorString)) {
            TextLog.writeLine(TLogType.ltError, errorString);
         }
         www.Dispose();
      }

      /// <summary>
      /// Hashes the lowercased concatenation of user name, password and encryption and sends the
      /// user name and that hash as params. For example, "bob", "pw" and "k1" hash "bobpwk1".
      /// </summary>
      private static string formatLoginPostData(string userName, string password, string encryption) {
         StringBuilder builder = new StringBuilder();
         builder.Append(userName);
         builder.Append(password);
         builder.Append(encryption);
         string formatedPassword = MD5Standard.ToMD5Str(builder.ToString().ToLower());
         object[] objParams = { userName, formatedPassword};
         return GenericRequest.ToJson(csLogin, csLogin,objParams);
      }
      
      /// <summary>
      /// Needs an existing cache entry for userName as given, because no lowercasing happens here.
      /// After the request it yields the code, or null on failure, so a caller stepping the
      /// enumerator itself can read it from Current. The error is logged only if enumeration
      /// continues past that point.
      /// </summary>
      public IEnumerator QueryOncePassword(string ssoUrl, string userName, string password) {
         string errorString = string.Empty;
         string code = null;
         string validToken = userTokens[userName].GetValidToken(userName, password);
         string url = GenericRequestUtil.GetGenericPostUrl(ssoUrl, validToken);
         Http.WWW www = GenericRequestUtil.GetGenericPostWWW(url, csGenerateKey, null, false);
         yield return www;
         if (www.error == null) {
            bool isParse;
            var generateKeyResult = GenericResult<TGenerateKeyResult, GenericError>.ParseGenericJson(www.text, ref errorString, out isParse);
            if (isParse) {
               code = generateKeyResult.code;
            }
         } else {
            errorString = www.error;
         }
         www.Dispose();
         yield return code;
         if (!string.IsNullOrEmpty(errorString)) {
            TextLog.writeLine(TLogType.ltError, errorString);
         }
      }
      
      /// <summary>
      /// Shared by Awake and Instance to keep a single VerifyUser.
      /// </summary>
      private static VerifyUser g_VerifyUser = null;

      /// <summary>
      /// Creates the instance from the VerifyUser prefab in Resources when none exists; Awake on
      /// the new object also registers it.
      /// </summary>
      public static VerifyUser Instance {
         get {
            if (g_VerifyUser == null) {
               GameObject sso = UnityEngine.GameObject.Instantiate(Resources.Load("VerifyUser"),
                                                  Vector3.zero, Quaternion.identity) as GameObject;
               DontDestroyOnLoad(sso);
               g_VerifyUser = sso.GetComponent<VerifyUser>();
            }
            return g_VerifyUser;
         }
      }
   }
}
