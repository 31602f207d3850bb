/*
 * Draws a poker card from several renderers: a card body whose material slot 1 switches between
 * back and face, a border, point renderers and two suit renderers. Render picks a tint from
 * modeColors by colour mode and sets the suits first. It then either hides the points and border
 * for the back, or sets the face material and the point atlas cell and colour. Per-card colour and
 * tiling go into property blocks when GPU instancing is supported, and otherwise into cloned
 * materials cached by MaterialCacheMgr. The card's context object can override the suit offset,
 * suit colour and outline suit.
 */
using ChinesePokerAI;
using Nornerio.ClojureTool;
using UnityEngine;
using Nornerio.UI;
using Nornerio.UI.Unity;
using Nornerio.UI.Unity.Components;

namespace Components.Card
{
    public class NewPokerMeshHelper : MonoBehaviour, ICardMeshHelper
    {
        //扑克升级牌模型的Bound厚度
        //注意边框的Bounds跟模型的不一致，模型z坐标可以是任意
        private const float boundsThickness = 0.01311f;

        [SerializeField]
        private MeshRenderer cardRenderer;
        [SerializeField]
        private MeshRenderer borderRenderer; //边框

        [SerializeField]
        private MeshRenderer[] pointRenderer; //点数

        [SerializeField]
        private MeshRenderer[] suitRenderer; //花色

        [SerializeField]
        private MeshFilter cardMeshFilter;

        [SerializeField]
        private Material cardBackMat;

        [SerializeField]
        private Material cardFaceMat;

        [SerializeField]
        private Material cardSuitMat;
        
        [SerializeField, ArrayLabel(typeof(CardColor))] 
        private Color[] modeColors;

        [SerializeField]
        private Color redColor = Color.red;
        [SerializeField]
        private Color blackColor = Color.black;

        [SerializeField]
        private GridTextureConfig pointTex;

        [SerializeField]
        private GridTextureConfig suitTex;

        /// <summary>
        /// model上的材质分组为face背面，face正面
        /// </summary>
        private static readonly int _PropIdMainTexSt = Shader.PropertyToID("_BaseMap_ST");

        private static readonly int _PropIdMainColor = Shader.PropertyToID("_BaseColor");

        /// <summary>
        /// Only this slot of cardRenderer is swapped between back and face materials and tinted;
        /// slot 0 is not touched here.
        /// </summary>
        private const int faceIndex = 1;

        //描边花
        [SerializeField]
        private Material suitOutlineMat;

        private readonly int _olSuitMapST = Shader.PropertyToID("_MainTex_ST");
        private readonly int _olSuitMainColor = Shader.PropertyToID("_MainColor");
        private readonly int _olSuitLineColor = Shader.PropertyToID("_MixColor");

        private static readonly object KeySuitColor = Clj.Keyword("card-effect", "suit-color");
        private static readonly object KeyOutlineSuit = Clj.Keyword("card-effect", "outline-suit");
        private static readonly object KeySuitOffset = Clj.Keyword("suit-offset");
        /// <summary>
        /// Used when the context has no suit-offset value.
        /// </summary>
        private static readonly Vector3 DefaultSuitOffset = new Vector3(5.36f, 2.47f, 0.014f);
        
        public void SetLayer(int layer)
        {
            cardRenderer.SetLayer(layer);
            borderRenderer.SetLayer(layer);
            foreach (var meshRenderer in pointRenderer)
            {
                meshRenderer.SetLayer(layer);
            }
            foreach (var meshRenderer in suitRenderer)
            {
                meshRenderer.SetLayer(layer);
            }
        }

        public Bounds GetMeshBounds()
        {
            var bounds = cardMeshFilter.sharedMesh.bounds;
            bounds.extents = new Vector3(bounds.extents.x,
                bounds.extents.y, boundsThickness);
            return bounds;
        }

        public Vector3 GetCardSize()
        {
            // Fixed-thickness bounds scaled componentwise by the card renderer's local scale, with
            // Y and Z swapped.
            return GetMeshBounds().size.Mul(cardRenderer.transform.localScale).SwitchYZ();
        }
        
        private void SetSuit(object ctx, TCardNo no, Color modeColor)
        {
            // For the card back both suit renderers are hidden and no context lookups happen.
            if (no == TCardNo.crBack)
            {
                foreach (var r in suitRenderer)
                {
                    r.enabled = false;
                }
                return; //不会有牌背
            }

            //剩下的牌要显示花色，背面牌将被省去多余的计算
            var defaultSuitOffset = DefaultSuitOffset;
            var suitOffset = DataConverter.CastVector3(ClojureObjectConverter.Get(ctx, KeySuitOffset), defaultSuitOffset);
            suitRenderer[0].transform.localPosition = suitOffset;
            // The second suit is mirrored through the card centre. Its x and y are negated and z
            // is kept; for example the default gives (-5.36, -2.47, 0.014). suitRenderer therefore
            // needs at least two entries.
            suitRenderer[1].transform.localPosition = new Vector3(-suitOffset.x, -suitOffset.y, suitOffset.z);

            var cardColor = no.ToColor();
            // Priority order: a colour string from the context's suit-color value, then red or
            // black chosen from the card's suit.
            var suitColor = ClojureObjectConverter.Get(ctx, KeySuitColor)?.CastString()?.ToColor() ?? (cardColor.IsRed() ? redColor : blackColor);
            var color = suitColor * modeColor;
            // The suit atlas cell is chosen by the suit's enum value passed through
            // suitTex.indexMap.
            var st = suitTex.GetScaleAndOffset((int)cardColor);

            var olSuitColor = ClojureObjectConverter.Get(ctx, KeyOutlineSuit)?.CastString()?.ToColor();
            if (olSuitColor != null)
            {
                olSuitColor = olSuitColor.Value * modeColor;
                // Outline path: one material per tiling, suit colour and outline colour
                // combination, shared by all cards with that combination. The suit colour goes to
                // _MixColor and the outline colour to _MainColor.
                var mat = MaterialCacheMgr.Get("poker-suit-outline").GetCachedMat($"{st}{color}{olSuitColor}", () =>
                {
                    var olSuit = new Material(suitOutlineMat);
                    olSuit.SetVector(_olSuitMapST, st);
                    olSuit.SetColor(_olSuitLineColor, color);
                    olSuit.SetColor(_olSuitMainColor, olSuitColor.Value);
                    return olSuit;
                } );
                foreach (var r in suitRenderer)
                {
                    r.enabled = true;
                    r.SetSharedMat(0, mat);
                }
            }
            else
            {
                // Plain path: the shared suit material, with this card's colour and atlas cell
                // applied per renderer.
                foreach (var r in suitRenderer)
                {
                    r.enabled = true;
                    r.SetSharedMat(0, cardSuitMat);
                    SetMainColorAndST(r, 0, no, color, st);
                }
            }
        }

        /// <summary>
        /// 更新材质MainColor,和反射探针用到的参数
        /// </summary>
        private void SetMainColorAndST(Renderer renderer, int materialIdx, TCardNo no, Color color, Vector4? st)
        {
            // With instancing, values go into the slot's property block. Otherwise a cloned
            // material is cached in a group named after the renderer, keyed by card number, slot
            // and colour. The tiling is not in the key, so it must follow from the card number.
            if (FeatureConfig.IsSupportGPUInstancing())
            {
                renderer.UpdatePropertyBlock(materialIdx,
                    pb =>
                    {
                        pb.SetColor(_PropIdMainColor, color);
                        if (st != null) pb.SetVector(_PropIdMainTexSt, (Vector4)st);
                    });
            }
            else
            {
                renderer.UpdateSharedMat(materialIdx, renderer.name, $"{no}_{materialIdx}_{color}",
                mat =>
                    {
                        mat.SetColor(_PropIdMainColor, color);
                        if (st != null) mat.SetVector(_PropIdMainTexSt, (Vector4)st);
                    });
            }
        }

        public void Render(IRenderCard card)
        {
            var no = (TCardNo) card.Value;
            // The colour mode indexes modeColors directly, so the array needs an entry for every
            // CardColor value used.
            var modeColor = modeColors[(int)card.ColorMode];
            Render(card.CardContext, no, modeColor);
        }
        public void Render(object ctx, TCardNo i, Color? cardColor)
        {
            // A null colour falls back to the first mode colour.
            var color = cardColor ?? modeColors[0];

            // Suits are set before the branch, so they are hidden or updated for both back and
            // face.
            SetSuit(ctx, i, color);
            if (i == TCardNo.crBack)
            {
                cardRenderer.SetSharedMat(faceIndex, cardBackMat); //设置牌背

                foreach (var mRend in pointRenderer)
                {
                    mRend.enabled = false;
                }

                borderRenderer.enabled = false;
            }
            else
            {
                borderRenderer.enabled = true;
                cardRenderer.SetSharedMat(faceIndex, cardFaceMat); //设置牌面
                var (tPoint, tColor) = CardsCommon.PointAndColor(i);

                // Point colour is red or black by suit, multiplied by the mode tint.
                var inColor = (tColor.IsRed() ? redColor : blackColor) * color;
                //计算tLocalIndex
                var tLocalIndex = (int)tPoint;

                // The point value goes through pointTex.indexMap to find its atlas cell.
                var validSt = pointTex.GetScaleAndOffset(tLocalIndex);

                //上一次使用MaterialPropertyBlock写入了None,所以显示花色前需要重新设置Point
                foreach (var mRend in pointRenderer)
                {
                    mRend.enabled = true;
                    SetMainColorAndST(mRend, 0, i, inColor, validSt);
                }

                // The face slot gets only the tint; a null st leaves its tiling untouched.
                SetMainColorAndST(cardRenderer, faceIndex, i, color, null);
            }
        }
    }
}
