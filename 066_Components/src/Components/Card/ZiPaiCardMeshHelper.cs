/*
 * Draws a ZiPai card on a single mesh by selecting one atlas cell for the face material slot and
 * tinting it. GetUv builds tiling, offset and a rotation for cells in the rotated band. With
 * instancing these values go into a property block. Without it, a cached cloned material with card
 * number and colour baked in replaces the slot. Instances with subcribeThemeChange set join a
 * static set in Awake. RefreshTheme pushes a theme name to all members, and SetFace reapplies the
 * selected theme before drawing.
 */
using System;
using System.Collections.Generic;
using ChinesePokerAI;
using Nornerio.UI;
using UnityEngine;
using Nornerio.UI.Unity;
using Nornerio.UI.Unity.Components;

namespace Components.Card
{
    public class ZiPaiCardMeshHelper : MonoBehaviour, ICardMeshHelper, IZiPaiCardThemeConsumer
    {
        [SerializeField]
        private MeshFilter meshFilter;

        [SerializeField]
        private MeshRenderer meshRenderer;

        [SerializeField]
        private int faceMatIndex;

        [SerializeField, ArrayLabel(typeof(CardColor))]
        private Color[] modeColors;

        [SerializeField]
        private int texCols = 6;

        [SerializeField]
        private int texNormalRows = 3;

        [SerializeField]
        private int texRotationRows = 1;

        [SerializeField]
        private float texRotationAngle = -0.5f;

        [Tooltip("x间隙")]
        [SerializeField]
        private float x_dev = -0.00015f;

        [Tooltip("left/top/right/bottom")]
        [SerializeField]
        private float[] margin = new float[4];

        /// <summary>
        /// Last face drawn; SetColor and ApplyTheme reuse it to rebuild the material.
        /// </summary>
        private ScripCardType.TScripCardNo _cardNo;
        
        /// instancing参数
        private static readonly int PropIdMainTextureSt = Shader.PropertyToID("_BaseMap_ST");
        private static readonly int PropIdUvRotation = Shader.PropertyToID("_BaseMapRotation");
        private static readonly int PropIdColor = Shader.PropertyToID("_BaseColor");

        private const string defaultThemeName = "default";
        
        /// <summary>
        /// Last tint applied; the non-instancing face rebuild bakes it into the material.
        /// </summary>
        private Color _color = Color.white;

        /// <summary>
        /// Name of the theme whose materials are on the renderer; also part of the material cache
        /// group name.
        /// </summary>
        string currentTheme = "default";

        [SerializeField]
        private ZiPaiCardSize cardSize;
        [SerializeField]
        private ZiPaiCardThemeConfig cardThemeConfig;

        public void SetLayer(int layer)
        {
            if (meshRenderer.gameObject.layer != layer)
            {
                meshRenderer.gameObject.layer = layer;
            }
        }

        /// <summary>
        /// Face first, then colour, so a non-instancing rebuild in SetColor uses the new face.
        /// </summary>
        public void Render(IRenderCard target)
        {
            SetFace((ScripCardType.TScripCardNo) target.Value);
            SetModeColor(target);
        }

        /// <summary>
        /// A null colour falls back to the first mode colour.
        /// </summary>
        public void Render(int i, Color? cardColor)
        {
            SetFace((ScripCardType.TScripCardNo)i);
            SetColor(cardColor ?? modeColors[0]);
        }

        /// <summary>
        /// 设置当前牌面朝向，该方法用于Copy牌面出另外的卡牌对象
        /// </summary>
        /// <param name="cardFaceId"></param>
        public void SetFace(ScripCardType.TScripCardNo cardFaceId)
        {
            var cardNo = cardFaceId;

            //防止出现错的材质
            if (cardNo >= ScripCardType.TScripCardNo.scBack
                && cardNo <= ScripCardType.TScripCardNo.scDa_10)
            {
                // Reapplies the globally selected theme; SwithTheme changes nothing when that
                // theme is already current.
                if (subcribeThemeChange)
                {
                    SwithTheme(selectTheme);
                }
                SetFaceImpl(cardNo);
            }
        }

        private void SetFaceImpl(ScripCardType.TScripCardNo cardNo)
        {
            _cardNo = cardNo;
            // The instancing path writes only tiling and rotation, and colour is left to SetColor.
            if (FeatureConfig.IsSupportGPUInstancing())
            {
                var (uv, rotate) = GetUv(cardNo);
                //设置instancing参数
                meshRenderer.UpdatePropertyBlock(faceMatIndex, (pb) =>
                {
                    pb.SetVector(PropIdMainTextureSt, uv);
                    pb.SetFloat(PropIdUvRotation, rotate);
                } );
            }
            else
            {
                // The non-instancing path swaps in a whole material carrying both this face and
                // the current _color.
                ChangeSharedMat(meshRenderer, faceMatIndex, BuildNewMaterial(meshRenderer, faceMatIndex , _cardNo, _color));
            }
        }

        /// <summary>
        /// Example with the defaults (6 columns, 3 normal rows, 1 rotated row, zero margins): card
        /// 8 gives index 7, row 1 and column 1. The result is scale (0.1667, 0.2778), offset U
        /// 0.1667 − 0.00015 and offset V 0.4444, with rotation 0. Card 0 uses index 20.
        /// </summary>
        private (Vector4 uv, float rotate) GetUv(ScripCardType.TScripCardNo cardNo)
        {
            var rotate = 0f;
            var invocing = ((int) cardNo == 0 ? 20 : (int) cardNo - 1);
            if (invocing >= texNormalRows * texCols)
            {
                // Indices past the normal rows get the rotation angle and a remapped cell. For
                // example, 20 ≥ 18 becomes (20 % 6) × 6 = 12, which is row 2, column 0.
                rotate = texRotationAngle;

                //旋转部分全都放在图片的第一排
                invocing = (invocing % texCols) * texCols;
            }

            var scaleU = 1 / (float) texCols;
            // Reserves texRotationRows bands, each scaleU tall, and divides the remaining height
            // among the normal rows. With the defaults that is (1 − 1/6) / 3 ≈ 0.2778.
            var scaleV = (1 - (scaleU * texRotationRows)) / texNormalRows;

            var row = invocing / texCols;
            var col = invocing % texCols;

            var originU = scaleU * col;
            // Rows count downward from V = 1, so this is the cell's top edge; the returned offset
            // subtracts scaleV to get the bottom edge.
            var originV = 1 - scaleV * row;

            // Each column is shifted by col × x_dev to absorb spacing drift across the atlas.
            var devU = col * x_dev;

            originU += margin[0] + devU;
            originV -= margin[1];

            // Margins are left, top, right and bottom: left moves U in, top moves V down, and the
            // cell size shrinks by both pairs.
            scaleU -= margin[0] + margin[2];
            scaleV -= margin[1] + margin[3];

            return (new Vector4(scaleU, scaleV, originU, originV - scaleV), rotate);
        }

        public Bounds GetMeshBounds()
        {
            return meshFilter.sharedMesh.bounds;
        }

        public Vector3 GetCardSize()
        {
            // Mesh bounds scaled by the mesh's local scale, with Y and Z swapped.
            return GetMeshBounds().size.Mul(meshFilter.transform.localScale).SwitchYZ();
        }

        
        /// <summary>
        /// 设置当前牌面颜色，该方法用于Copy牌面出另外的卡牌对象
        /// </summary>
        /// <param name="color"></param>
        public void SetColor(Color color)
        {
            _color = color;
            if (FeatureConfig.IsSupportGPUInstancing())
            {
                meshRenderer.UpdatePropertyBlock(faceMatIndex, PropIdColor, _color);
            }
            else
            {
                ChangeSharedMat(meshRenderer, faceMatIndex, BuildNewMaterial(meshRenderer, faceMatIndex, _cardNo, _color));
            }
        }

        public void SetModeColor(IRenderCard card)
        {
            // Looks up the tint by colour mode, passing white as the default.
            SetColor(modeColors.SafeGetWithDefault((int)card.ColorMode, Color.white));
        }

        /// <summary>
        /// On a cache hit the renderer is not read at all, so the slot's current material matters
        /// only when a key is first built.
        /// </summary>
        private Material BuildNewMaterial(Renderer render, int matIndex, ScripCardType.TScripCardNo cardNo , Color color)
        {
            // Cached per theme and card size, since the source material depends on the theme and
            // size currently on the renderer.
            return MaterialCacheMgr.Get($"ZiPai-{currentTheme}-{cardSize}").GetCachedMat($"{cardNo}_{color}", () =>
            {
                //这里是基于预制体下的材质，而不是全新的材质
                var newMat = new Material(render.sharedMaterials[matIndex]) {name = $"zipai-{currentTheme}-{cardNo}_{color}"};
                newMat.SetColor(PropIdColor, color);
                var (uv, rotate) = GetUv(cardNo);
                newMat.SetVector(PropIdMainTextureSt, uv);
                newMat.SetFloat(PropIdUvRotation, rotate);
                return newMat;
            });
        }

        /// <summary>
        /// sharedMaterials returns a copy, so the modified array must be assigned back.
        /// </summary>
        private static void ChangeSharedMat(Renderer renderer, int index, Material mat)
        {
            var matArr = renderer.sharedMaterials;
            matArr[index] = mat;
            renderer.sharedMaterials = matArr;
        }

        /// <summary>
        /// When GetTheme yields the Default theme the name is normalised to "default". Any name
        /// that resolves to Default therefore matches the initial currentTheme and causes no swap.
        /// </summary>
        public bool SwithTheme(string targetThemeName)
        {
            var theme = cardThemeConfig.GetTheme(targetThemeName);
            if (theme != cardThemeConfig.Default)
            {
                targetThemeName = theme.Name;
            }
            else
            {
                targetThemeName = defaultThemeName;
            }
            
            if (currentTheme != targetThemeName)
            {
                var mats = meshRenderer.sharedMaterials;
                // Copies this card size's theme materials into the leading slots by index, while
                // slots beyond the theme's list keep their materials. Returns true only when a
                // swap happened.
                theme.Configs[(int)cardSize].Mats.ForEach((mat, index) => { mats[index] = mat; });
                meshRenderer.sharedMaterials = mats;
                currentTheme = targetThemeName;
                return true;
            }

            return false;
        }

        /// <summary>
        /// 手动切换主题
        /// </summary>
        /// <param name="themeName"></param>
        public void ApplyTheme(string themeName)
        {
            // After a swap the face is redrawn so the new materials receive this card's tiling and
            // colour.
            if (SwithTheme(themeName))
            {
                SetFace(_cardNo);
            }
        }

        [SerializeField]
        private bool subcribeThemeChange = true;
        
        private void Awake()
        {
            // Registration is optional, while OnDestroy removes unconditionally, which does
            // nothing for instances never added.
            if (subcribeThemeChange)
            {
                allThemeSubcriber.Add(this);
            }
        }

        private void OnDestroy()
        {
            allThemeSubcriber.Remove(this);
        }

        /// <summary>
        /// Static and shared by all instances; it is kept only while the registered objects live.
        /// </summary>
        static HashSet<IZiPaiCardThemeConsumer> allThemeSubcriber = new HashSet<IZiPaiCardThemeConsumer>();
        
        private static string selectTheme;
        public static void RefreshTheme(string targetTheme)
        {
            // Broadcasts only when the name changes; selectTheme starts null, so the first
            // non-null call always broadcasts. Cards created later pick the theme up through
            // SetFace.
            if (selectTheme != targetTheme)
            {
                selectTheme = targetTheme;
                allThemeSubcriber.ForEach(x=>x.ApplyTheme(targetTheme));
            }
        }
    }
    
}
