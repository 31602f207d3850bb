/*
 * Produces fresh materials from a template, writing the inspector's color, angle, width, timing
 * and alpha values into shader properties. It is the IMaterialGenerator that FeatureTip builds its
 * effect from.
 */
using UnityEngine;

namespace Components.HighlightEffect.Scripts
{
    public class MoveLineLight : MonoBehaviour, IMaterialGenerator
    {
        [SerializeField]
        private Material originalMat;
        
        [Header("光条颜色")]
        public Color flashColor = Color.white;
        [Header("光条移动角度")]
        public float angle = 45;
        [Header("光条宽度")]
        public float width = 0.5f;
        [Header("循环一次时间")]
        public float loopTime = 0.5f;
        [Header("间隔时间")]
        public float interval = 3;
        [Header("亮度最大值（0，1）")]
        public  float maxAlpha = 0.75f;

        /// <summary>
        /// Property ids are resolved once per type instead of by name on every call.
        /// </summary>
        private static readonly int Angle = Shader.PropertyToID("_Angle");
        private static readonly int Width = Shader.PropertyToID("_Width");
        private static readonly int LoopTime = Shader.PropertyToID("_LoopTime");
        private static readonly int Interval = Shader.PropertyToID("_Interval");
        private static readonly int MaxAlpha = Shader.PropertyToID("_MaxAlpha");
        private static readonly int FlashColor = Shader.PropertyToID("_FlashColor");

        /// <summary>
        /// Each call creates a new Material from originalMat, so the template itself is never
        /// changed. Values are read at call time, so inspector edits apply only to the next
        /// generated material, as TestShow relies on.
        /// </summary>
        public Material GenerateMaterial()
        {
            var mat = new Material(originalMat);

            mat.SetFloat(Angle, angle);
            mat.SetFloat(Width, width);
            mat.SetFloat(LoopTime, loopTime);
            mat.SetFloat(Interval, interval);
            mat.SetFloat(MaxAlpha, maxAlpha);
            mat.SetColor(FlashColor, flashColor);

            return mat;
        }
    }
}
