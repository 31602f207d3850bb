/*
 * Keeps a per-player key/value store on disk, keyed by trimmed, lower-cased player name, with
 * values grouped by game sign and "__Global__" for player-wide values. A lazily created singleton
 * first reads the JSON array from the archive file. It then copies last-entered server names out
 * of PlayerArchiveMgr archives, if that manager exists, saves, and destroys the manager. Each
 * successful write rewrites the whole file synchronously. Reads come only from the in-memory map.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using GameBase.EngineImport;
using GameBase;
using Nornerio.CoreData.Pattern.Extends;
using LitJson;

namespace Common
{
    public class PlayerArchiveHelper
    {
        /// <summary>
        /// Chooses between the Base64 crypto file helper keyed by Configs.gameKey and the plain
        /// text file helper. read and save both check it, so the file format stays consistent.
        /// </summary>
        private bool m_IsCryptoTextFile =false;
        // 玩家存档文件名
        private const string csArchivesFileName = "PlayerArchives2.dat";
        private static PlayerArchiveHelper g_PlayerArchiveMgr = null;
        // name-archive
        private Dictionary<string, TPlayerArchiveItem> m_ItemsMap = new Dictionary<string, TPlayerArchiveItem>();
        // 构造函数
        private PlayerArchiveHelper()
        {
            // Reading first means the copied server names merge into archives already loaded from
            // the file instead of being overwritten by them.
            read();
            SyncDataFromPlayerArchive();
        }

        public static PlayerArchiveHelper instance()
        {
            if (g_PlayerArchiveMgr == null)
                g_PlayerArchiveMgr = new PlayerArchiveHelper();
            return g_PlayerArchiveMgr;
        }

        /// <summary>
        /// Deletes the archive file and builds a fresh instance, so only data copied from
        /// PlayerArchiveMgr (if it still exists) survives. References to the previous instance keep
        /// the old in-memory map.
        /// </summary>
        public static PlayerArchiveHelper Rebuild()
        {
            var filename = UnityImport.getValidFileName(csArchivesFileName);
            if (File.Exists(filename))
            {
                File.Delete(filename);
            }
            g_PlayerArchiveMgr = new PlayerArchiveHelper();

            return g_PlayerArchiveMgr;
        }
        private void SyncDataFromPlayerArchive()
        {
            // Without a PlayerArchiveMgr there is nothing to copy, and no save happens.
            if (!PlayerArchiveMgr.Exists()) {
                return;
            }
            try {
                var rootValues = PlayerArchiveMgr.instance().GetAllPlayerArchives();
                if (rootValues.Count == 0)
                {
                    return;
                }
                foreach (var rootSet in rootValues)
                {
                    // Player names are trimmed and lower-cased here the same way SetGameValue
                    // does, so later reads find them.
                    var userItem = getPlayerArchiveForWrite(rootSet.Key.Trim().ToLower());

                    foreach (var pair in rootSet.Value.LastLogonServerNames)
                    {
                        // Each pair's key is used as the game bucket, and its server name is
                        // stored there under "LastEnterServer".
                        userItem.SetConfig(pair.Key, "LastEnterServer", pair.Value);
                    }

                }
                // Saves once after all players are copied, rather than once per value.
                save();

            }
            catch (Exception e) {
                DebugWrapper.LogExceptionWithExtraMessage(e, "转移存档发生异常");
            }
            finally {
                // Destroys the old manager whether or not copying succeeded.
                PlayerArchiveMgr.Destroy();
            }
        }

        public long GetLastEnterGameTime(string user, string gameSign) {
            // Returns 0 unless a value was stored under "LastPlayGameTime" whose raw type is
            // exactly long, per GetConfig's type check.
            return GetGameValue<long>(user, gameSign, "LastPlayGameTime", 0);
        }
        #region public read write
        /// <summary>
        /// Player-wide values live in the reserved "__Global__" game bucket.
        /// </summary>
        public void SetGlobalValue<T>(string user, string key, T value, bool immediately = false)
        {
            SetGameValue(user, "__Global__", key, value, immediately);
        }
        public T GetGlobalValue<T>(string user, string key, T defaultValue)
        {
            return GetGameValue(user, "__Global__", key, defaultValue);
        }
        // 设置玩家不同游戏的存档
        public void SetGameValue<T>(string user, string game, string key, T value, bool immediately = false)
        {
            //参数校验
            string nullOrEmpty_Val = "写入玩家存档失败：参数{0}为空！";
            // A null, empty or whitespace user, game or key is logged as an ArgumentNullException
            // and the write is skipped.
            if (!EnsureNotEmpty(user, "user", nullOrEmpty_Val) || !EnsureNotEmpty(game, "game", nullOrEmpty_Val)
                || !EnsureNotEmpty(key, "key", nullOrEmpty_Val))
            {
                return;
            }

            // Normalizing here makes names that differ only in case or surrounding spaces share
            // one archive.
            user = user.Trim().ToLower();
            TPlayerArchiveItem playerArchive = getPlayerArchiveForWrite(user);

            try
            {
                playerArchive.SetConfig(game, key, value);
                // Each write saves the entire map. Exceptions from setting or saving are logged,
                // not rethrown, and the in-memory change stays even if saving fails.
                save();
            }
            catch (Exception ex)
            {
                DebugWrapper.LogExceptionWithExtraMessage(ex, "保存玩家存档失败！user:" + user + "，key:" + key);
            }
        }
        // 获取玩家不同游戏的存档
        public T GetGameValue<T>(string user, string game, string key, T defaultValue)
        {
            //参数校验
            string nullOrEmpty_Val = "读取玩家存档失败：参数{0}为空！";
            // Invalid arguments are logged and yield the caller's default instead of throwing.
            if (!EnsureNotEmpty(user, "user", nullOrEmpty_Val) || !EnsureNotEmpty(game, "game", nullOrEmpty_Val)
                || !EnsureNotEmpty(key, "key", nullOrEmpty_Val))
            {
                return defaultValue;
            }
            user = user.Trim().ToLower();
            TPlayerArchiveItem playerArchive = getPlayerArchive(user);
            if (playerArchive == null)
            {
                return defaultValue;
            }
            return playerArchive.GetConfig(game, key, defaultValue);
        }
        #endregion
        #region private help methods
        /// <summary>
        /// Formats the message with the parameter name, e.g. "key" for the key argument.
        /// </summary>
        bool EnsureNotEmpty(string str,string parmName,string expFormater)
        {
            if (string.IsNullOrWhiteSpace(str))
            {
                DebugWrapper.LogException(new ArgumentNullException(parmName, string.Format(expFormater, parmName)));
                return false;
            }
            return true;
        }

        TPlayerArchiveItem getPlayerArchive(string playerName)
        {
            // Lower-cases but does not trim; the public methods trim before calling.
            playerName = playerName.ToLower();
            TPlayerArchiveItem value = null;
            m_ItemsMap.TryGetValue(playerName, out value);
            return value;
        }

        TPlayerArchiveItem getPlayerArchiveForWrite(string playerName)
        {
            var result = getPlayerArchive(playerName);
            if (result == null)
            {
                // Creates an empty archive for a new player and adds it to the map; it reaches
                // disk only on the next save.
                result = new TPlayerArchiveItem() { playerName = playerName };
                m_ItemsMap.Add(playerName, result);
            }
            return result;
        }

        void setPlayerArchive(string playerName, TPlayerArchiveItem archiveItem)
        {
            // Null items are ignored. A later item with the same name replaces an earlier one.
            if (archiveItem != null)
                m_ItemsMap[playerName] = archiveItem;
        }
        #endregion
        #region 读写
        // 读：使用文本流读取
        void read()
        {
            string textValue = "";
            string filename = UnityImport.getValidFileName(csArchivesFileName);
            if (File.Exists(filename))
            {
                string sReason = "";
                if (m_IsCryptoTextFile)
                {
                    if (!CryptoBase64TextFile.readFile(filename, Configs.gameKey, out textValue, out sReason))
                        TextLog.writeLine(TLogType.ltError, sReason);
                }
                else
                {
                    if (!TextFile.readFile(filename, out textValue, out sReason))
                        TextLog.writeLine(TLogType.ltError, sReason);
                }

            }// end of if file is exist
            // An empty or unreadable file leaves the map empty. Otherwise the text must be a JSON
            // array of archive items, each stored under its own playerName.
            if (!string.IsNullOrEmpty(textValue))
            {
                var items = JsonMapper.ToObject<TPlayerArchiveItem[]>(textValue);
                for (int i = 0; i < items.Length; i++)
                {
                    setPlayerArchive(items[i].playerName, items[i]);
                }
            }
        }
        // 写：使用Json
        void save()
        {
            var json = new JsonWriter();
            // Copies the map's values into an array so the whole store is written as one JSON
            // array, the same shape read expects.
            TPlayerArchiveItem[] itemsValue = new TPlayerArchiveItem[m_ItemsMap.Count];
            int index = 0;
            foreach (var pair in m_ItemsMap)
                itemsValue[index++] = pair.Value;
            JsonMapper.ToJson(itemsValue, json);
            string filename = UnityImport.getValidFileName(csArchivesFileName);
            string reason = "";
            if (m_IsCryptoTextFile)
            {
                if (!CryptoBase64TextFile.writeFile(filename, Configs.gameKey, json.ToString(), false, out reason))
                    TextLog.writeLine(TLogType.ltError, reason);
            }
            else
            {
                if (!TextFile.writeFile(filename, json.ToString(), false, out reason))
                    TextLog.writeLine(TLogType.ltError, reason);
            }
        }
        #endregion

        #region 子类
        /// <summary>
        /// 玩家存档单元
        /// </summary>
        [Obfuscation(Exclude = true, Feature = "all", ApplyToMembers = true)]
        public class TPlayerArchiveItem
        {
            public string playerName;

            /// <summary>
            /// Two-level JSON object: game sign maps to an object of key/value entries.
            /// </summary>
            public JsonData cfgDict = new JsonData();

            public void SetConfig<T>(string game, string key, T value)
            {
                JsonData gameCfg = null;
                // Creates the game's object on its first write.
                if (!cfgDict.TryGetValue(game, out gameCfg)) {
                    gameCfg = new JsonData();
                    cfgDict[game] = gameCfg;
                }
                // Overwrites any earlier value for the key.
                gameCfg[key] = new JsonData(value);
            }
            public T GetConfig<T>(string game, string key, T defaultValue)
            {
                JsonData gameCfg = null;
                if (!cfgDict.TryGetValue(game, out gameCfg)) {
                    return defaultValue;
                }

                JsonData item = null;
                // Returns the stored value only when its raw data is of type T; a missing key or a
                // different stored type yields the default.
                if (gameCfg.TryGetValue(key, out item) && item.GetRawData() is T value) {
                    return value;
                }
                return defaultValue;
            }
            public void clear()
            {
                // Empties every game's entries in memory only; the file changes only when save
                // runs.
                cfgDict.Clear();
            }
        }
        #endregion
    }
}
