/*
 * Shows a game's title sprite and version number from a GameConfig item, matching the sprite by
 * GameSign; Clear blanks both.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Common.Server
{
    public class GameTitleVersion : MonoBehaviour
    {
        [System.Serializable]
        public struct GameTitleCfg
        {
            public string GameSign;
            public Sprite TitleSprite; 
        }

        [SerializeField]
        List<GameTitleCfg> TitleCfgs;
        [SerializeField]
        Image m_TitleImg;
        [SerializeField]
        Text m_VersionTxt;
        public void Init(GameConfig.ConfigItem cfg)
        {
            // Find on a struct list returns a default GameTitleCfg when no GameSign matches, which
            // leaves the title sprite null.
            var titleCfg = TitleCfgs.Find(c => c.GameSign == cfg.GameSign);

            m_TitleImg.sprite = titleCfg.TitleSprite;
            m_VersionTxt.text = cfg.Version.ToString();
        }

        public void Clear()
        {
            m_TitleImg.sprite = null;
            m_VersionTxt.text = string.Empty;
        }
    }
}
