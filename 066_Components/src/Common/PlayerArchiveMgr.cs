/*
 * Loads a JSON array of player entries from PlayerArchives.dat into a map keyed by player name,
 * reading the file once when a lazily created singleton is first built. The class reads the file
 * but has no method that writes it, and the static Exists and Destroy check for or delete the file
 * without creating the instance.
 */
using GameBase;
using GameBase.EngineImport;
using LitJson;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;

namespace Common
{
    [Obfuscation(Exclude = true, Feature = "all", ApplyToMembers = true)]
    public class TPlayerArchiveItem
    {
        public string playerName;
        public System.Collections.Generic.Dictionary<string, string> LastLogonServerNames = new Dictionary<string, string>();
        public TPlayerArchiveItem()
        {

        }
    }

    [Obsolete("已废弃，使用 PlayerArchiveHelper 代替。")]
    public class PlayerArchiveMgr
    {
        /// <summary>
        /// m_IsCryptoTextFile is set to true and not changed in this class, so reads go through
        /// CryptoBase64TextFile with Configs.gameKey.
        /// </summary>
        private const string csArchivesFileName = "PlayerArchives.dat";
        private static PlayerArchiveMgr g_PlayerArchiveMgr;

        //记录着登录时登录过的所有角色
        private Dictionary<string, TPlayerArchiveItem> m_ItemsMap = new Dictionary<string, TPlayerArchiveItem>();

        //用户文本存档是否加密
        private bool m_IsCryptoTextFile = true;


        private PlayerArchiveMgr()
        {
            read();
        }

        /// <summary>
        /// The first call creates the instance and reads the file; later calls reuse it, so changes
        /// made to the file afterwards are not reread.
        /// </summary>
        public static PlayerArchiveMgr instance()
        {
            if (g_PlayerArchiveMgr == null)
                g_PlayerArchiveMgr = new PlayerArchiveMgr();
            return g_PlayerArchiveMgr;
        }

        public static bool Exists()
        {
            return File.Exists(UnityImport.getValidFileName(csArchivesFileName));
        }

        public static void Destroy()
        {
            File.Delete(UnityImport.getValidFileName(csArchivesFileName));
        }

        /// <summary>
        /// Returns the live map rather than a copy, so changes made by callers affect the instance.
        /// </summary>
        public IDictionary<string, TPlayerArchiveItem> GetAllPlayerArchives() => m_ItemsMap;


        /// <summary>
        /// Null items are skipped, and a repeated player name replaces the earlier entry, so the
        /// last one in the file wins.
        /// </summary>
        private void setPlayerArchive(string playerName, TPlayerArchiveItem archiveItem)
        {
            if (archiveItem != null) {
                m_ItemsMap[playerName] = archiveItem;
            }
        }

        /// <summary>
        /// A missing file leaves data empty, and a failed read is logged; the JSON step runs only
        /// when some text was read.
        /// </summary>
        private void read() {
            string data = "";
            //从【玩家自定义的默认存档路径】读取
            string filePath = UnityImport.getValidFileName(csArchivesFileName);
            if (File.Exists(filePath)) {
                string errorMsg = "";
                if (m_IsCryptoTextFile) {
                    if (!GameBase.CryptoBase64TextFile.readFile(filePath, Configs.gameKey, out data, out errorMsg)) 
                        GameBase.TextLog.writeLine(GameBase.TLogType.ltError, errorMsg);
                }
                else {
                    if (!TextFile.readFile(filePath, out data, out errorMsg))
                        GameBase.TextLog.writeLine(GameBase.TLogType.ltError, errorMsg);
                }
            }
            
            if (!string.IsNullOrEmpty(data)) {
                TPlayerArchiveItem[] items = JsonMapper.ToObject<TPlayerArchiveItem[]>(data);
                for (int i = 0; i < items.Length; i++) {
                    setPlayerArchive(items[i].playerName, items[i]);
                }
            }
        }
    }
}
