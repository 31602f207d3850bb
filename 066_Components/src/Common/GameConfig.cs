/*
 * A ScriptableObject asset, loaded lazily from Resources as a singleton, holding the app-level
 * config and the list of per-game configs. Lookups go by game sign, with the special sign "3DHJD"
 * resolving to the app config itself. Logo sprites come from the app's atlas and can be exported
 * as PNG files into a cache directory.
 */
using System;
using System.Collections.Generic;
using GameBase;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.U2D;
using Object = UnityEngine.Object;
using Components;
using Components.EditorExtension;

namespace Common
{
    [CreateAssetMenu(fileName = "GameConfig.asset")]
    public partial class GameConfig : ScriptableObject
    {

        [ShowAs("产品配置")]
        [SerializeField]
        private AppConfig appConfig;
        public bool IsRelease => isRelease;
        [SerializeField][HideInInspector]
        private bool isRelease;

        [Header("玩法配置")]
        [SerializeField] List<ConfigItem> Item = new List<ConfigItem>();

        public AppConfig App => appConfig;

        static GameConfig s_instance;


        /// <summary>
        /// Assigns the looked-up item (possibly null) to the out parameter and reports whether one
        /// was found.
        /// </summary>
        public bool TryGetConfig(string gameSign, out ConfigItem item)
        {
            return (item = GetGameConfig(gameSign)) != null;
        }

        /// <summary>
        /// Linear search; if two items share a sign, the first one in list order wins.
        /// </summary>
        public ConfigItem GetGameConfig(string gameSign)
        {
            foreach (var item in Item) {
                if (item.GameSign == gameSign) {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// The sign "3DHJD" stands for the app itself, so callers such as ToFriendlyName get the
        /// app config's names for it.
        /// </summary>
        public ConfigBase GetConfig(string gameSign) => gameSign.Equals("3DHJD") ? (ConfigBase)appConfig : GetGameConfig(gameSign);

        private const string PrefabPath = "GameConfig";
        /// <summary>
        /// Loads the asset at Resources path "GameConfig" on first use and caches it. A failed load
        /// leaves the cache null, so the next call tries again.
        /// </summary>
        public static GameConfig Instance() {
            if (s_instance == null) {
                s_instance = Resources.Load<GameConfig>(PrefabPath);
            }
            return s_instance;
        }

        public Sprite GetLogoSprite(string gameSign) {
            return appConfig.LogoAtlas.GetSprite(gameSign);
        }
        /// <summary>
        /// Copies the sprite's rectangle out of the atlas texture into a new texture and encodes it
        /// as PNG. Unity's GetPixels needs the atlas texture to be readable.
        /// </summary>
        byte[] GetLogoData(string gameSign) {
            var range = GetLogoSprite(gameSign).textureRect;
            var scr = new Texture2D((int)range.width, (int)range.height);
            var array = GetLogoSprite(gameSign).texture.GetPixels((int)range.x, (int)range.y, (int)range.width, (int)range.height);
            scr.SetPixels(array);
            scr.Apply();
            return scr.EncodeToPNG();
        }
        /// <summary>
        /// Writes the PNG only when no cached file with that name exists, so later atlas changes
        /// are not picked up until the cache file is removed.
        /// </summary>
        public string GetLogoPath(string gameSign) {
            var file = $"{gameSign}.png";
            if (!CacheHelper.ContainCache(file)) {
                CacheHelper.WriteCache(GetLogoData(gameSign), file, "cache");
            }
            return CacheHelper.GetFullPath(file, "cache");
        }
    }
}
