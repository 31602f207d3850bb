/*
 * Keeps the most recent login and a list of earlier accounts, loaded from and saved to an INI
 * file. Read fills the latest account from the OnlineGame section and adds one entry for each
 * RecentAccount_ section that has a user name. OnLogined then replaces the latest account, and
 * when the user name changes it moves the previous account to the front of the recent list. Write
 * saves the latest account and then the recent list, renumbered from 0, and leaves passwords out
 * on PC builds.
 */
using System.Collections.Generic;
using GameBase;
using Components;

namespace Common {
    public class TOnlineArchiveData {
        private const string KeyUserName = "UserName";
        private const string KeyPassword = "Password";

        private const string OnlineGameSection = "OnlineGame";
        private const string RecentAccountSection = "RecentAccount_";

        /// <summary>
        /// Only the recent list is emptied; the latest login account is kept.
        /// </summary>
        public void reset() {
            m_RecentAccounts.Clear();
        }

        public void Read(IniFile iniFile) {
            _latestLoginAccount = readSingleAccount(iniFile, OnlineGameSection);

            var cntSection = iniFile.sectionCount;
            for (var i = 0; i < cntSection; ++i) {
                var sectionName = iniFile.getSectionNameByIdx(i);
                if (string.IsNullOrEmpty(sectionName)) continue;
                // Sections are matched by prefix, so entries are added in the file's section index
                // order, not in the order of their numeric suffixes.
                if (!sectionName.StartsWith(RecentAccountSection)) continue;
                var recentAccount = readSingleAccount(iniFile, sectionName);
                if (string.IsNullOrEmpty(recentAccount.userName)) continue;
                // Entries are appended to whatever the list already holds, so reset is what
                // empties it before a second Read.
                m_RecentAccounts.Add(recentAccount);
            }
        }

        private TLoginInfo readSingleAccount(IniFile iniFile, string section) {
            var userName = iniFile.readValue(section, KeyUserName, null);
            var password = iniFile.readValue(section, KeyPassword, null);
            return TLoginInfo.BuildWithPwdMD5(userName, password);
        }

        public void OnLogined(TLoginInfo newInfo, out bool changed) {
            var newUsername = newInfo.userName.Trim();
            var newPswMD5 = newInfo.PasswordMD5?.Trim();
            // The trimmed new values are compared with the stored ones. For example, the same user
            // with a new password gives changed = true, but the recent list is left alone.
            changed = newUsername != _latestLoginAccount.userName ||
                      newPswMD5 != _latestLoginAccount.PasswordMD5;

            // The previous account is recorded only on a switch to a different user, and only if
            // that previous account had a non-empty name.
            if (newUsername != _latestLoginAccount.userName && !string.IsNullOrEmpty(_latestLoginAccount.userName))
                UpdateRecentAccount(newInfo, _latestLoginAccount);
            _latestLoginAccount = newInfo;
        }

        private int FindRecentAccountIndex(TLoginInfo loginInfo) {
            return m_RecentAccounts.FindIndex(acc => acc.userName == loginInfo.userName);
        }

        private void UpdateRecentAccount(TLoginInfo newAccount, TLoginInfo oldAccount) {
            // The account now logging in is removed from the recent list so it is not listed
            // twice, and the previous account goes to index 0. Example: recent [B, C] with latest
            // A, then a login as C gives recent [A, B].
            var k = FindRecentAccountIndex(newAccount);
            if (k >= 0) m_RecentAccounts.RemoveAt(k);
            // On Windows the previous account keeps no password once it moves into the recent
            // list.
            if (FeatureConfig.IsWindows) oldAccount.ClearPassword();
            m_RecentAccounts.Insert(0, oldAccount);
        }

        public bool DeleteRecentAccount(TLoginInfo loginInfo) {
            // Matches by user name only and removes the first match; returns false when the name
            // is not in the list.
            var k = FindRecentAccountIndex(loginInfo);
            if (k < 0) return false;

            m_RecentAccounts.RemoveAt(k);
            return true;
        }


        public void Write(IniFile iniFile) {
            WriteAccount(iniFile, OnlineGameSection, _latestLoginAccount);

            // Sections are renumbered from 0 on each write. GameArchive.saveData passes a fresh,
            // unread IniFile and rewrites the whole file, so no section of an earlier, longer list
            // is carried over.
            for (var iRecentAccount = 0; iRecentAccount < m_RecentAccounts.Count; ++iRecentAccount)
                WriteAccount(iniFile, RecentAccountSection + iRecentAccount, m_RecentAccounts[iRecentAccount]);
        }

        private static void WriteAccount(IniFile iniFile, string section, TLoginInfo loginInfo) {
            iniFile.writeValue(section, KeyUserName, loginInfo.userName);
            // The user name is always written, but the password hash only when the build is not
            // PC.
            if (!FeatureConfig.IsPC) iniFile.writeValue(section, KeyPassword, loginInfo.PasswordMD5);
        }

        public TLoginInfo LatestLoginInfo => _latestLoginAccount;
        public IEnumerable<TLoginInfo> RecentAccounts => m_RecentAccounts;

        private List<TLoginInfo> m_RecentAccounts = new List<TLoginInfo>();

        private TLoginInfo _latestLoginAccount;
    }
}
