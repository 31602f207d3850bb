/*
 * TVerifyUserResult receives the user name from a server reply. TVerifyUserData caches one user's
 * login and accepts it only while both credentials match ignoring case and the token is at most
 * csEffectiveTime seconds old.
 */
using System;
using System.Reflection;

namespace GameBase
{
   [Obfuscation(Exclude=true, ApplyToMembers=true, Feature="all")]
   public class TVerifyUserResult
   {
      public string username = "";
   }

   public class TVerifyUserData
   {
      public string username;
      public string passwordMD5;
      public string Token = "";
      public string Encryption = "";
      public bool IsLogon = false;
      public long ReceivedTime;
      /// <summary>
      /// 2 * 60 = 120 seconds.
      /// </summary>
      public const float csEffectiveTime = 2 * 60;
      public bool IsWorking = false;

      /// <summary>
      /// IsWorking is left untouched, so an in-progress flag survives a reset.
      /// </summary>
      public void Clear()
      {
         ReceivedTime = 0;
         username = "";
         passwordMD5 = "";
         Token = "";
         IsLogon = false;
         Encryption = "";
      }

      /// <summary>
      /// Unlike CheckLogon, this ignores how old the token is.
      /// </summary>
      public string GetValidToken(string userName, string password)
      {
         return (IsLogon &&
                 SysImport.strIsEqualIgnoreCase(userName,username) &&
                 SysImport.strIsEqualIgnoreCase(password,passwordMD5)) ? Token : "";
      }

      public bool CheckLogon(string userName, string password)
      {
         if (IsLogon &&
             SysImport.strIsEqualIgnoreCase(userName,username) &&
             SysImport.strIsEqualIgnoreCase(password,passwordMD5)) {
            // ReceivedTime holds DateTime ticks; after Clear it is 0, which gives a huge span that
            // fails the check.
            TimeSpan span = new TimeSpan(DateTime.Now.Ticks - ReceivedTime);
            if (span.TotalSeconds <= csEffectiveTime)
               return true;               
         }
         return false;
      }
   }
}
