/*
 * Builds POST requests for the GameBase.Http WWW type. The token goes into a query string, and the
 * JSON body is encoded with SysImport's default encoding. The headers set a JSON content type,
 * plus an empty Cookie header when one is requested.
 */
using System;
using System.Collections.Generic;
using System.Text;
using GameBase.Http;

namespace GameBase
{
   public class GenericRequestUtil
   {
      public const string csTokenUrlFormat = "?token={0}";
      /// <summary>
      /// parameters is ignored; building a new dictionary on each call keeps the optional Cookie
      /// entry from carrying over to later requests.
      /// </summary>
      private static Dictionary<string, string> getGenericHeader(string parameters) {
         return new Dictionary<String, String> {
            { "Content-Type", "application/json" }
         };
      }

      /// <summary>
      /// {a:1, b:2} gives "a=1&amp;b=2": each pair gets a trailing '&amp;' and the last one is
      /// removed.
      /// </summary>
      public static string HeaderToString(Dictionary<string, string> headers) {
         if (headers == null) return "";
         StringBuilder builder = new StringBuilder();
         string delim = "&";
         foreach (KeyValuePair<string, string> item in headers) {
            builder.AppendFormat("{0}={1}{2}", item.Key, item.Value, delim);
         }
         if (builder.Length > 0) {
            builder.Remove(builder.Length - 1, 1);
         }
         return builder.ToString();
      }

      /// <summary>
      /// The url must not already carry a query: "base" with token "t" gives "base?token=t".
      /// </summary>
      public static string GetGenericPostUrl(string url, string token) {
         StringBuilder builder = new StringBuilder();
         builder.Append(url);
         builder.AppendFormat(csTokenUrlFormat, token);
         return builder.ToString();
      }
      public static WWW GetGenericJsonPostWWW(string url,
                                              string paramsString,
                                              bool cleanCookie) {
         var headers = getGenericHeader(paramsString);
         if (cleanCookie) {
            headers.Add("Cookie", "");
         }
         return new WWW(url, SysImport.getDefaultEncoding().GetBytes(paramsString), headers);
      }
      public static WWW GetGenericPostWWW(string url,
                                          string id,
                                          object[] objectParams,
                                          bool cleanCookie = false) {
         // id serves as both the request id and the method name.
         return GetGenericJsonPostWWW(url, GenericRequest.ToJson(id, id, objectParams), cleanCookie);
      }

      /// <summary>
      /// Null or empty values are left as they are.
      /// </summary>
      public static void CorrectSSOLoginInfo(ref string userName, ref string password){
         if(!string.IsNullOrEmpty(userName))
            userName=userName.ToLower();
         if(!string.IsNullOrEmpty(password))
            password=password.ToLower();
      }
   }
}
