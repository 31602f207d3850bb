/*
 * A single mahjong tile in the scene. It stores the tile's identity as a category and suit rank,
 * and picks that tile's face from a texture atlas by writing a UV scale-and-offset into the front
 * renderer. The UV data goes either into a per-renderer property block when GPU instancing is on,
 * or into a shared material chosen by a string key. That key includes the theme name set by
 * ApplyTheme and the face style recorded by SetRenderStyle, so a theme or style change must happen
 * before SetFace to show up. The tile also reports where it sits (hand or discard area), resizes
 * its collider, and toggles a ready-to-win effect.
 */
using System;
using System.Collections.Generic;
using Cheers;
using Components;
using Components.Attributes;
using Components.Card;
using DefaultNamespace;
using MahjongGames.Common.Tiles.Theme;
using UnityEngine;

namespace Mahjong
{
    public class Tile : MonoBehaviour, ITileThemeConsumer
    {
        /// <summary>
        /// Single-bit material slots that can be combined; Front and All are ready-made
        /// combinations, and COUNT is 4, the number of single-bit slots above.
        /// </summary>
        [Serializable]
        [Flags]
        public enum MaterialSlots
        {
            FaceBorder = 1,
            Face = 1 << 1, 
            Back = 1 << 2,
            Ring = 1 << 3,
            Front = FaceBorder | Face,
            All = FaceBorder | Face | Back | Ring,
            COUNT = 4,
        }

        private const float cfColliderRatio = 1f;

        public TileStatus Status;
        public int GroupId;
        public WindDirection atWind;
        public TileCategory Category;
        public int SuitRank;
        public int sortingOrder = -1;
        [AllowNone] [SerializeField] private GameObject _winReadyFx;
        [AllowNone] [SerializeField] private GameObject _rootFx;
        [SerializeField] MeshRenderer frontRenderer;
        [SerializeField] MeshRenderer backRenderer;
        [SerializeField] private Transform _renderersRoot;
        /// <summary>
        /// Maps slot masks to the style last set for them; SetRenderStyle keeps the masks from
        /// overlapping.
        /// </summary>
        private Dictionary<MaterialSlots, TileRenderStyle> usingStyles = new Dictionary<MaterialSlots, TileRenderStyle>();
        public GameObject RootFx => _rootFx;
        public Transform RenderersRoot => _renderersRoot;

        private object _ctx;

        public object context
        {
            get => _ctx;
            set
            {
                // Assigning null is ignored, so once set the context can be replaced but not
                // cleared.
                if (value == null) return;
                _ctx = value;
            }
        }

        public int Code
        {
            // Derived on each read from Category and SuitRank; the setter decodes a code back into
            // both fields and then refreshes the face.
            get { return new TilePrettyValue(Category, SuitRank).code; }
            set
            {
                var pretty = new TilePrettyValue(value);
                Category = pretty.category;
                SuitRank = pretty.suitRank;
                SetFace();
            }
        }

        private Vector3 _tileSize;

        public Vector3 TileSize
        {
            get
            {
                // Measured once from the first child MeshRenderer's world-space bounds, so it
                // reflects the tile's scale and rotation at first access; a zero result is
                // measured again on the next read.
                if (_tileSize == Vector3.zero)
                {
                    _tileSize = GetComponentInChildren<MeshRenderer>().bounds.size;
                }

                return _tileSize;
            }
        }

        private BoxCollider _collider;

        private BoxCollider Collider
        {
            get
            {
                if (_collider == null)
                {
                    _collider = GetComponentInChildren<BoxCollider>();
                }

                return _collider;
            }
        }

        /// <summary>
        /// Looks only at the direct parent's components.
        /// </summary>
        public TileHand ParentHand => transform.parent.GetComponent<TileHand>();

        public bool IsInSelfHand => ParentHand != null && ParentHand.isSelf;

        public bool IsDiscarded => transform.parent.GetComponent<DiscardArea>() != null;

        /// <summary>
        /// Any GroupId of 0 or below counts as not grouped.
        /// </summary>
        public bool IsGrouped => GroupId > 0;

        private Vector3 _originalColliderCenter;
        private Vector3 _originalColliderSize;

        public bool Interactable
        {
            set { }
        }

        private bool SupportInstancing => FeatureConfig.IsSupportGPUInstancing();

        public Action OnClick;
        
        private void Awake()
        {
            if (_winReadyFx)
            {
                _winReadyFx.SetActive(false);
            }

            // The authored collider box is captured here so that SetColliderOffset always starts
            // from it instead of stacking offsets.
            _originalColliderCenter = Collider.center;
            _originalColliderSize = Collider.size;

            Interactable = false;
        }

        private void Start()
        {
            SetFace();
        }

        [ContextMenu("SetFace")]
        public void SetFace()
        {
            // TileManager's active texture setting takes priority; defaultConfig is the fallback,
            // and with neither the face is left unchanged.
            if (TileManager.Instance != null)
            {
                SetFace(TileManager.Instance.ActiveTextureSetting);
                return;
            }

            if (defaultConfig!=null)
            {
                SetFace(defaultConfig.ActiveTextureSetting);
            }
        }
        [SerializeField] [AllowNone] private TileQualityConfig defaultConfig;

        public void SetFace(TileQualityConfig.TextureSetting texSetting)
        {

            // Material slot 1 holds the face; the texture is set on the shared material, so every
            // renderer using that material gets it.
            var mat = frontRenderer.sharedMaterials[1];
            mat.mainTexture = texSetting.texture;
            
            // Atlas cell index is Category minus 1, plus SuitRank minus 1 for suit tiles with a
            // positive rank; e.g. a suit tile with Category 3 and SuitRank 5 gives 2 + 4 = 6,
            // which in a 9-column atlas is row 0, column 6.
            int tileIndex = (int)Category - 1 + ((SuitRank > 0 && IsSuitTile(this))?SuitRank - 1:0);
            var rowIndex = tileIndex / texSetting.tileTexColCount;
            var colIndex = tileIndex - rowIndex * texSetting.tileTexColCount;
            var stepX = 1f / texSetting.tileTexColCount;
            var stepY = 1f / texSetting.tileTexRowCount;
            // Margins are given as fractions of one cell and turned into UV units here.
            var marginX = texSetting.tileTexMarginX * stepX;
            var marginTop = texSetting.tileTexMarginTop * stepY;
            var marginBottom = texSetting.tileTexMarginBottom * stepY;
            var offsetX = stepX * colIndex;
            offsetX += marginX; // skip left edge.
            
            // Rows count from the top of the texture while UV V starts at the bottom: with 4 rows,
            // row 0 and no bottom margin gives offsetY 0.25, so the V offset below is 0.75 and the
            // cell spans 0.75 to 1.
            var offsetY = stepY * rowIndex + stepY - marginBottom;
            var sizeX = stepX - (marginX * 2);
            var sizeY = stepY - marginTop - marginBottom;
                // Packed as (scale U, scale V, offset U, offset V) for the _BaseMap_ST property.
                var st = new Vector4(sizeX, sizeY, offsetX, 1f - offsetY);
                int index = 1 /*材质球的下标*/;
                var _supportInstancing = SupportInstancing;
                // With instancing, the UV data goes into this renderer's property block and tiles
                // can keep one material; otherwise a shared material is chosen by a key built from
                // theme, category, rank, renderer name, slot index and the current Face style, so
                // tiles that differ in any of these get different keys.
                if (_supportInstancing)
                {
                    frontRenderer.UpdatePropertyBlock(index, _PropIdMainTextureSt, st);
                }
                else
                {
                    var renderStyle = GetRenderStyle(MaterialSlots.Face);
                    frontRenderer.UpdateSharedMat(index,
                        "mahjong",
                        $"{tileFrontMatKey}-{frontRenderer.name}-mat{index}-{renderStyle}",
                        _PropIdMainTextureSt,
                        st);
                }

                frontRenderer.ToggleInstancing(_supportInstancing);
                backRenderer.ToggleInstancing(_supportInstancing);
        }

        public void SetColor(Color color, MaterialSlots slots)
        {
            // Needs TileManager.Instance; both front and back renderers get the color for the same
            // slot mask.
            TileManager.Instance.FrontRenderStyleManager.SetColor(frontRenderer, color, slots,tileFrontMatKey,SupportInstancing);
            TileManager.Instance.BackRenderStyleManager.SetColor(backRenderer, color, slots, tileBackMatKey,SupportInstancing);
        }

        public void SetRenderStyle(TileRenderStyle style, MaterialSlots slots)
        {
            // Records the style for its slot mask, trimming overlapping older masks, so GetRenderStyle finds the latest style.
            foreach (var key in new List<MaterialSlots>(usingStyles.Keys))
            {
                // Example: with All mapped to style A, setting style B on Face gives rest =
                // FaceBorder | Back | Ring, so All is removed, that remainder keeps A, and Face
                // then gets B; a key fully covered by slots leaves rest 0 and is dropped.
                var rest = key & ~slots;
                if (rest == key) continue;
                var old = usingStyles[key];
                usingStyles.Remove(key);
                if (rest != 0) usingStyles[rest] = old;
            }
            usingStyles[slots] = style;
            TileManager.Instance.FrontRenderStyleManager.SetStyle(frontRenderer, style, slots, tileFrontMatKey,SupportInstancing);
            TileManager.Instance.BackRenderStyleManager.SetStyle(backRenderer, style, slots,tileBackMatKey,SupportInstancing);
        }

        public TileRenderStyle GetRenderStyle(MaterialSlots slots)
        {
            foreach (var pair in usingStyles)
            {
                // Returns the first recorded mask that contains every requested bit; a request
                // spanning two separately styled masks, such as Front after Face alone was
                // restyled, matches neither and yields Normal.
                if (pair.Key.HasFlag(slots))
                {
                    return pair.Value;
                }
            }

            return TileRenderStyle.Normal;
        }

        private static bool IsSuitTile(Tile tile)
        {
            return tile.Category == TileCategory.Tong ||
                   tile.Category == TileCategory.Tiao ||
                   tile.Category == TileCategory.Wan;
        }

        public void SetColliderOffset(float yOffset)
        {
            // With cfColliderRatio at 1 the offset is used unchanged.
            yOffset *= cfColliderRatio;
            // Moving the center down by half the offset while growing the height by the full
            // offset keeps the top face fixed: yOffset 0.2 lowers the center by 0.1 and extends
            // the bottom by 0.2.
            var offset = Vector3.down * yOffset * 0.5f;
            Collider.center = _originalColliderCenter + offset;
            Collider.size = _originalColliderSize + Vector3.up * yOffset;
        }

        public void ToggleWinReadyFx(bool isOn)
        {
            if (_winReadyFx == null) return;
            _winReadyFx.SetActive(isOn);
        }

        public override string ToString()
        {
            // Shows the category name, the rank only for suit tiles, then the numeric code in
            // parentheses.
            return $"{Category}{(IsSuitTile(this) ? SuitRank.ToString() : "")}({Code})";
        }

        public void ApplyTheme(TileTheme tileTheme)
        {
            ApplyTheme(tileTheme, true);
        }

        [SerializeField]
        private MaterialSlots testSlots = MaterialSlots.All;
        
        [SerializeField]
        private TileRenderStyle testRenderStyle = TileRenderStyle.Normal;
        
        public void ApplyTheme(TileTheme tileTheme, bool updateFace)
        {
            // Only the Front part maps to the front renderer; every other part maps to the back
            // renderer.
            Renderer GetRenderer(TileRenderParts part)
            {
                switch (part)
                {
                    case TileRenderParts.Front:
                    {
                        return frontRenderer;
                    }
                    default:
                    {
                        return backRenderer;
                    }
                }
            }
            
            foreach (var config in tileTheme.MaterialConfigs)
            {
                // sharedMaterials returns a copy of the array, so the edited array has to be
                // assigned back for the swap to take effect.
                var mats = GetRenderer(config.Part).sharedMaterials;
                mats[config.MatIndex] = config.Material;
                GetRenderer(config.Part).sharedMaterials = mats;
            }

            // The theme name goes into both material keys, so faces set after this use materials
            // keyed to the new theme.
            themeKey = tileTheme.Name;
            // When updateFace is false the face keeps its old UV and material until the next
            // SetFace.
            if (updateFace)
            {
                SetFace();
            }
        }

        private string themeKey = "mahjong.theme/default";
        private string tileFrontMatKey => $"{themeKey}-{Category}-{SuitRank}-front";
        private string tileBackMatKey => $"{themeKey}-back";
        public MeshRenderer FrontRenderer => frontRenderer;

        public Tile Instantiate()
        {
            // Instantiate copies only serialized data, and themeKey is a private unserialized
            // field, so it is copied by hand to keep the clone on the same theme.
            var tile = Instantiate(gameObject).GetComponent<Tile>();
            tile.themeKey = themeKey;
            return tile;
        }


        [ClickMe]
        void TestSetEnable()
        {
            Interactable = true;
        }
        
        [ClickMe]
        void TestSetDisable()
        {
            Interactable = false;
        }

        [ClickMe("Show Index In Tile Manager")]
        public void ShowIndexInTileMgr()
        {
        }

        [ClickMe]
        void TestRenderStyle()
        {
            SetRenderStyle(testRenderStyle,testSlots);
        }

        /// <summary>
        /// Shader property IDs are looked up once and reused for every property block and material
        /// update.
        /// </summary>
        static readonly int _PropIdMainTextureSt = Shader.PropertyToID("_BaseMap_ST");
        static readonly int _PropIdMainTexture = Shader.PropertyToID("_BaseMap");
    }
}
