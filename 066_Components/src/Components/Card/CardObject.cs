/*
 * Card component that holds a card number and a colour mode, and hands all drawing to an
 * ICardMeshHelper found on the same GameObject. Assigning Value re-renders through that helper and
 * refreshes any active effects. It also clears ValueInCards when the number actually changes. A
 * changed ColorMode likewise re-renders and refreshes effects. RendererExtensions supplies the
 * helpers the mesh helpers use: property-block edits for per-renderer values, and shared-material
 * swaps whose materials come from MaterialCacheMgr groups, so equal keys reuse one material.
 */
using ChinesePokerAI;
using Nornerio.UI.Unity.Components;
using UnityEngine;

namespace Components.Card
{
    /// <summary>
    /// 通过配置的方式更新材质的instance和显示属性
    /// 目前的渲染方式通过model的Mesh Filter的UV配置没法做到完全调整材质
    /// 需要渲染器自己承担渲染逻辑
    /// </summary>
    public class CardObject : MonoBehaviour, ICardObject
    {
        public CardArea cardArea { get; set; }
        private ICardMeshHelper m_meshHelper;

        public ICardMeshHelper MeshHelper
        {
            get
            {
                // Lazily fetched and cached on first access; if no component is found the field
                // stays null and later accesses look it up again.
                return m_meshHelper ?? (m_meshHelper = GetComponent<ICardMeshHelper>());
            }
        }
        
        //手牌前后显示
        public bool IsInteractable { get; set; } = true;
        
        [SerializeField]
        private CardFx m_cardFx;
        /// <summary>
        /// 卡牌上的额外效果
        /// </summary>
        public CardFx GetFx()
        {
            return m_cardFx;
        }
        
        private void Awake()
        {
            // Draws the initial card number 0 in play mode; skipped when Value was already set to
            // a nonzero number before Awake, because the setter rendered then.
            if (Application.isPlaying && m_CardNo == 0)
            {
                MeshHelper.Render(this);
            }
        }
        
        /// <summary>
        /// Explicit interface implementation that exposes the MonoBehaviour's own transform through
        /// ICardObject.
        /// </summary>
        Transform ICardObject.transform => transform;

        private int m_CardNo;
        public int Value { 
            get => m_CardNo; 
            set
            {
                // Assigning the same number keeps ValueInCards but still re-renders, refreshes
                // effects and updates the name.
                if (value != m_CardNo)
                {
                    ValueInCards = CardValue.None;
                }
                m_CardNo = value;
                MeshHelper.Render(this);
                // Runs after the mesh is redrawn, and only effects that are already active are
                // refreshed.
                GetFx()?.RefreshAllActive();
                UpdateName();
            }
        }

         public object CardContext { get; set; }
        /// <summary>
        /// Value is used directly as the lookup into CardsCommon.cardNoToUCardNo, so it must be a
        /// card number that table covers.
        /// </summary>
        public int Point => (int)CardsCommon.cardNoToUCardNo[Value];
        //mesh上的标识
        public Bounds MeshBounds => MeshHelper.GetMeshBounds();
        
        /// <summary>
        /// Mesh bounds scaled by the helper's renderer scale, with Y and Z swapped.
        /// </summary>
        public Vector3 size => MeshHelper.GetCardSize();

        public bool isSelected { get; set; }
        public bool isCovered { get; set; }
        
        private CardValue cardValue = CardValue.None;

        public CardValue ValueInCards
        {
            get => cardValue;
            set
            {
                cardValue = value;
                UpdateName();
            }
        }

        private CardColor colormode;

        public CardColor ColorMode
        {
            get
            {
                return colormode;
            }
            set
            {
                // Early return avoids a redundant render and effect refresh when the colour mode
                // is unchanged.
                if (value == colormode)
                    return;
                colormode = value;
                MeshHelper.Render(this);
                GetFx()?.RefreshAllActive();
            }
        }
        
        public void SetLayer(int layer)
        {
            MeshHelper.SetLayer(layer);
        }

        public MonoBehaviour monoBehaviour => this;

        private void UpdateName()
        {
        }
    }
    
    public static class RendererExtensions
    {
        /// <summary>
        /// Reads the block already stored for this material slot, lets the caller change it, then
        /// writes it back, so properties set earlier on the slot are kept.
        /// </summary>
        public static void UpdatePropertyBlock(this Renderer renderer, int index,
            System.Action<MaterialPropertyBlock> updater)
        {
            MaterialPropertyBlock pb = new MaterialPropertyBlock();
            //可能会改变index处的Block
            renderer.GetPropertyBlock(pb, index);
            updater(pb);
            renderer.SetPropertyBlock(pb, index);
        }

        public static void UpdatePropertyBlock(this Renderer renderer, int index, int propId, Vector4 value)
        {
            UpdatePropertyBlock(renderer, index, (b) => { b.SetVector(propId, value); });
        }

        public static void UpdatePropertyBlock(this Renderer renderer, int index, int propId, Color color)
        {
            UpdatePropertyBlock(renderer, index, (b) => { b.SetColor(propId, color); });
        }

        /// <summary>
        /// sharedMaterials hands back a copy of the array, so the slot is replaced in that copy and
        /// the whole array is assigned back to take effect.
        /// </summary>
        public static void SetSharedMat(this Renderer renderer, int index, Material newMat)
        {
            var pipes = renderer.sharedMaterials;
            pipes[index] = newMat;
            renderer.sharedMaterials = pipes;
        }

        public static void UpdateSharedMat(this Renderer renderer, int index, string cacheGroup, string cacheKey,
            int propId, Vector4 value)
        {
            UpdateSharedMat(renderer, index, cacheGroup, cacheKey, (mat) => { mat.SetVector(propId, value); });
        }

        public static void UpdateSharedMat(this Renderer renderer, int index, string cacheGroup, string cacheKey,
            int propId, Texture value)
        {
            UpdateSharedMat(renderer, index, cacheGroup, cacheKey, (mat) => { mat.SetTexture(propId, value); });
        }

        public static void UpdateSharedMat(this Renderer renderer, int index, string cacheGroup, string cacheKey,
            int propId, Color value)
        {
            UpdateSharedMat(renderer, index, cacheGroup, cacheKey, (mat) => { mat.SetColor(propId, value); });
        }

        /// <summary>
        /// The factory runs only on a cache miss: it clones the material currently in the slot and
        /// applies updater. cacheKey must therefore encode every value the updater writes.
        /// Otherwise renderers with different settings receive the same cached material.
        /// </summary>
        public static void UpdateSharedMat(this Renderer renderer, int index, string cacheGroup, string cacheKey,
            System.Action<Material> updater)
        {
            SetSharedMat(renderer, index,
                MaterialCacheMgr.Get(cacheGroup).GetCachedMat(cacheKey, () =>
                {
                    var newMat = new Material(renderer.sharedMaterials[index]);
                    updater(newMat);
                    return newMat;
                })
            );
        }

        public static Material UpdateColor(this Material mat, int propId, Color value)
        {
            mat.SetColor(propId, value);
            return mat;
        }

        /// <summary>
        /// Null-safe, and writes the layer only when it differs.
        /// </summary>
        public static void SetLayer(this Component c, int layer)
        {
            if (c != null && c.gameObject.layer != layer)
            {
                c.gameObject.layer = layer;
            }
        }

        /// <summary>
        /// Changes enableInstancing on the shared material assets themselves, so every renderer
        /// using those materials is affected.
        /// </summary>
        public static void ToggleInstancing(this Renderer renderer, bool enable)
        {
            foreach (var material in renderer.sharedMaterials)
            {
                material.enableInstancing = enable;
            }
        }
    }
}
