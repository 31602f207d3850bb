/*
 * Defines request and response envelopes serialized with LitJson. A request carries id, method and
 * params, and a response carries id with either a result of T or an error. The parse helpers
 * always read the error as GenericError, whatever U is.
 */
using System;
using System.Reflection;
using LitJson;

namespace GameBase
{
   [Obfuscation(Exclude=true, ApplyToMembers=true, Feature="all")]
   public class GenericRequest
   {
      public string id = "";
      public string method = "";
      public object[] objectParams;
      public static string ToJson(string id, string method, object[] objectParams) {
         GenericRequest request = new GenericRequest {
            id = id,
            method = method,
            objectParams = objectParams
         };
         // Serializes under the field name, then renames that key to params. Replace rewrites
         // every occurrence of the text, including any inside parameter values.
         return JsonMapper.ToJson(request).Replace("objectParams", "params");
      }
   }

   [Obfuscation(Exclude=true, ApplyToMembers=true, Feature="all")]
   public class GenericResult<T, U>
   {
      public string id = "";
      public T result;
      public U error;
      /// <summary>
      /// Returns the result or default(T). isResult is true only when the response has no error
      /// object, so a reply lacking both result and error counts as success with default(T).
      /// errorString receives the error message, csUnknownError for a null parse, or the exception
      /// message, and on success it is left as passed.
      /// </summary>
      public static T ParseGenericJson(string jsonData, ref string errorString, out bool isResult) {
         T ret = default(T);
         isResult = false;
         try {
            var genericResult = JsonMapper.ToObject<GenericResult<T, GenericError>>(jsonData);
            if (genericResult != null) {
               isResult = genericResult.error == null;
               if (isResult) {
                  ret = genericResult.result;
               } else {
                  errorString = genericResult.error.message;
               }
            } else {
               errorString = GameMsgBase.csUnknownError;
            }
         } catch (Exception exc) {
            errorString = exc.Message;
         }
         return ret;
      }
      /// <summary>
      /// Parses the same way as ParseGenericJson, but the success flag is the return value and the
      /// parsed value goes out through result.
      /// </summary>
      public static bool ToObject(string jsonData, ref string errorString, out T result) {
         result = default(T);
         bool isResult = false;
         try {
            var genericResult = JsonMapper.ToObject<GenericResult<T, GenericError>>(jsonData);
            if (genericResult != null) {
               isResult = genericResult.error == null;
               if (isResult) {
                  result = genericResult.result;
               } else {
                  errorString = genericResult.error.message;
               }
            } else {
               errorString = GameMsgBase.csUnknownError;
            }
         } catch (Exception exc) {
            errorString = exc.Message;
         }
         return isResult;
      }
   }
   
   [Obfuscation(Exclude=true, ApplyToMembers=true, Feature="all")]
   public class GenericError
   {
      public int code;
      public string message = "";
   }

   public class GenericErrorResult
   {
      public string id = "";
      public GenericError error;
   }
}
