/*
 * Holds per-quality texture settings for the tile atlas and selects the active one. Awake picks
 * High on PC and Low elsewhere. ActiveTextureSetting returns the first entry whose quality
 * matches, or null.
 */
using System.Linq;
using Components;
using UnityEngine;

namespace Mahjong
{
    [CreateAssetMenu(fileName = "麻将渲染质量配置", menuName = "NORNERIO/麻将渲染质量配置", order = 0)]
    public class TileQualityConfig : ScriptableObject
    {
        [System.Serializable]
        public class TextureSetting
        {
            public TextureQuality quality;
            public Texture texture;
            public int tileTexRowCount;
            public int tileTexColCount;
            public float tileTexMarginX;
            public float tileTexMarginTop;
            public float tileTexMarginBottom;
        }

        public enum TextureQuality
        {
            High,
            Low
        }

        public TextureQuality textureQuality;
        public TextureSetting[] textureSettings;

        public TextureSetting ActiveTextureSetting => textureSettings.FirstOrDefault(s => s.quality == textureQuality);

        /// <summary>
        /// Each Awake overwrites whatever textureQuality was saved in the asset.
        /// </summary>
        private void Awake()
        {
            if (FeatureConfig.IsPC)
            {
                textureQuality = TextureQuality.High;
            }
            else
            {
                textureQuality = TextureQuality.Low;
            }
        }
    }
}
