/*
 * Colours a tile's mesh materials from a render style or an explicit colour. Each MaterialConfig
 * entry holds a material bit, a shader colour property and per-style colours, and is used only
 * when its bit is set in the requested Tile.MaterialSlots. The colour goes into a per-renderer
 * property block when both the entry and the caller allow instancing. Otherwise it goes into a
 * cached shared material keyed by tile key, renderer name, slot and style or colour.
 */
using Components.Card;
using UnityEngine;

namespace Mahjong
{
    /// <summary>
    /// 麻将本身的渲染样式
    /// </summary>
    public class TileRenderStyleManager : MonoBehaviour
    {
        [System.Serializable]
        struct MaterialConfig
        {
            public int MaterialIndex;
            public string ColorPropKey;
            public StyleConfig[] StyleConfig;
            public bool SupportInstancing;

            /// <summary>
            /// Returns the first StyleConfig for the style, or null, in which case SetStyle leaves
            /// that material untouched.
            /// </summary>
            public StyleConfig? GetStyleConfig(TileRenderStyle style)
            {
                foreach (var config in StyleConfig)
                {
                    if (config.Style == style) return config;
                }

                return null;
            }
        }

        [System.Serializable]
        struct StyleConfig
        {
            public TileRenderStyle Style;
            public Color Color;
        }

        [SerializeField] MaterialConfig[] tileMaterialConfig;
        
        /// <summary>
        /// The bit tested comes from MaterialIndex (MaterialIndex 2 tests bit 4), while the
        /// renderer material changed is the one at the entry's position i in tileMaterialConfig.
        /// </summary>
        public void SetStyle(MeshRenderer renderer, TileRenderStyle style, Tile.MaterialSlots slots, string tileKey, bool usingInstancing)
        {
            for (var i = 0; i < tileMaterialConfig.Length; i++)
            {
                if (HasFlag(slots, 1 << tileMaterialConfig[i].MaterialIndex))
                {
                    var config = tileMaterialConfig[i].GetStyleConfig(style);
                    if (config.HasValue)
                    {
                        renderer.sharedMaterials[i].enableInstancing = usingInstancing;
                        if (tileMaterialConfig[i].SupportInstancing & usingInstancing)
                        {
                            SetInstanceColor(renderer, i, tileMaterialConfig[i].ColorPropKey, config.Value.Color);
                        }
                        else
                        {
                            // Equal tile key, renderer name, slot and style always produce the
                            // same cache key for UpdateSharedMat.
                            SetColor(renderer, i, $"{tileKey}-{renderer.name}-mat{i}-{style.ToString()}", tileMaterialConfig[i].ColorPropKey, config.Value.Color);  
                        }
                    }
                }
            }
        }

        public void SetColor(MeshRenderer renderer, Color color, Tile.MaterialSlots slots, string tileKey, bool usingInstancing)
        {
            for (var i = 0; i < tileMaterialConfig.Length; i++)
            {
                if (HasFlag(slots, 1 << tileMaterialConfig[i].MaterialIndex))
                {
                    renderer.sharedMaterials[i].enableInstancing = usingInstancing;
                    if (tileMaterialConfig[i].SupportInstancing & usingInstancing)
                    {
                        SetInstanceColor(renderer, i, tileMaterialConfig[i].ColorPropKey, color);
                    }
                    else
                    {
                        // The key uses the colour's text form, so each distinct colour gets its
                        // own key.
                        SetColor(renderer, i, $"{tileKey}-{renderer.name}-mat{i}-{color.ToString()}", tileMaterialConfig[i].ColorPropKey, color);
                    }
                }
            }
        }

        static void SetInstanceColor(Renderer renderer, int index, string propKey, Color color)
        {
            renderer.UpdatePropertyBlock(index, Shader.PropertyToID(propKey), color);
        }
        
        static void SetColor(Renderer renderer, int index, string cacheMatKey, string propKey, Color color)
        {
            renderer.UpdateSharedMat(index, "mahjong", cacheMatKey, Shader.PropertyToID(propKey), color);
        }
        
        /// <summary>
        /// Returns a new Material copied from the renderer's shared material at index.
        /// </summary>
        static Material CopySharedMatByIndex(Renderer renderer, int index)
        {
            return new Material(renderer.sharedMaterials[index]);
        }

        static Material SetColor(Material mat, string propKey, Color color)
        {
            mat.SetColor(propKey, color);
            return mat;
        }
        
        static bool HasFlag(Tile.MaterialSlots slots, int flag)
        {
            // True only when every bit of flag is also set in slots.
            return (slots & (Tile.MaterialSlots)flag) == (Tile.MaterialSlots)flag;
        }
    }
}
