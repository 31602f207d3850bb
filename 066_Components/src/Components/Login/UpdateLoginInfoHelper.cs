/*
 * Extension helpers that maintain a user's saved-password record: whether to save, a staged expiry
 * date, and the stored password length and MD5. Each returns the record to use afterwards, which
 * may be a newly created one, so callers should keep the return value.
 */
using GameBase;
using System;
using System.Collections.Generic;

namespace Components.Login
{
    internal static class UpdateLoginInfoHelper
    {
        /// <summary>
        /// Lengths of the stages before forever: stage value 1 lasts 3 days and stage value 2 lasts
        /// 7.
        /// </summary>
        static TimeSpan[] expirySpans = new TimeSpan[]
        {
            TimeSpan.FromDays(3),
            TimeSpan.FromDays(7),
        };

        /// <summary>
        /// Adds an empty record for an unknown name, so lookups by name never miss.
        /// </summary>
        public static UserLoginInfoSet.UserLoginInfo GetLoginInfo(this Dictionary<string /*userName*/, UserLoginInfoSet.UserLoginInfo> loginInfos, string userName)
        {
            if (!loginInfos.ContainsKey(userName))
                loginInfos.Add(userName, new UserLoginInfoSet.UserLoginInfo());
            return loginInfos[userName];
        }

        /// <summary>
        /// 更新保存密码状态
        /// </summary>
        public static UserLoginInfoSet.UserLoginInfo UpdateRememberPassword(this UserLoginInfoSet.UserLoginInfo localLoginInfo, bool isSavePwd)
        {
            // Turning saving off also discards the stored hash, length and expiry by replacing the
            // record with a fresh one that keeps only savePwd.
            localLoginInfo.savePwd = isSavePwd;
            if (!localLoginInfo.savePwd)
            {
                localLoginInfo = ResetUserLoginInfo(localLoginInfo);
            }
            return localLoginInfo;
        }

        /// <summary>
        /// Advances at most one stage per call, and only once the expiry has passed; reaching
        /// forever sets the expiry to DateTime.MaxValue.
        /// </summary>
        public static UserLoginInfoSet.UserLoginInfo UpdateExpiryDate(this UserLoginInfoSet.UserLoginInfo localLoginInfo)
        {
            if (localLoginInfo.expiryDate <= DateTime.Now && localLoginInfo.saveStage < UserLoginInfoSet.UserLoginInfo.SaveStage.forever)
            {
                localLoginInfo.saveStage++;
                localLoginInfo.expiryDate = localLoginInfo.saveStage == UserLoginInfoSet.UserLoginInfo.SaveStage.forever ? DateTime.MaxValue : DateTime.Now + expirySpans[(int)localLoginInfo.saveStage - 1];
            }
            return localLoginInfo;
        }

        /// <summary>
        /// An expired record loses its hash and length. Otherwise a non-empty password replaces
        /// them, and the default empty password leaves them unchanged.
        /// </summary>
        public static UserLoginInfoSet.UserLoginInfo UpdatePassword(this UserLoginInfoSet.UserLoginInfo localLoginInfo, string password = "")
        {
            if (localLoginInfo.expiryDate <= DateTime.Now)
            {
                localLoginInfo.pwdLen = 0;
                localLoginInfo.pwdMD5 = string.Empty;
            }
            else if (!String.IsNullOrEmpty(password))
            {
                localLoginInfo.pwdLen = password.Length;
                localLoginInfo.pwdMD5 = TLoginInfo.CalPasswordMD5(password);
            }
            return localLoginInfo;
        }

        /// <summary>
        /// Fresh record that carries over only savePwd.
        /// </summary>
        private static UserLoginInfoSet.UserLoginInfo ResetUserLoginInfo(this UserLoginInfoSet.UserLoginInfo localLoginInfo)
        {
            return new UserLoginInfoSet.UserLoginInfo()
            {
                savePwd = localLoginInfo.savePwd,
            };
        }

        /// <summary>
        /// Drops the stored data only when the given hash equals the stored one.
        /// </summary>
        public static UserLoginInfoSet.UserLoginInfo CleanErrorPassword(this UserLoginInfoSet.UserLoginInfo localLoginInfo, string pwdMd5)
        {
            if (localLoginInfo.pwdMD5 == pwdMd5)
            {
                return ResetUserLoginInfo(localLoginInfo);
            }

            return localLoginInfo;
        }

        /// <summary>
        /// Has an effect only when saving is on.
        /// </summary>
        public static UserLoginInfoSet.UserLoginInfo SetSaveStateForever(this UserLoginInfoSet.UserLoginInfo localLoginInfo)
        {
            if (localLoginInfo.savePwd)
            {
                localLoginInfo.saveStage = UserLoginInfoSet.UserLoginInfo.SaveStage.forever;
                localLoginInfo.expiryDate = DateTime.MaxValue;
            }

            return localLoginInfo;
        }
    }
}
