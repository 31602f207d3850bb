/*
 * Applies and restores a material on a UI Graphic for FeatureTip. Awake records the starting
 * material, SetMaterial swaps in another, and SetOriginalMat restores the recorded one.
 * GetNowMaterial lets the caller check before restoring.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Components.HighlightEffect.Scripts
{
    public class UIMaterialUser : MonoBehaviour, IMaterialUser
    {
        [SerializeField]
        [Header("显示此效果的图片引用")]
        private Graphic image;
        private Material _originalMat;

        /// <summary>
        /// Runs before any SetMaterial call, so the value recorded is the graphic's own material.
        /// </summary>
        private void Awake()
        {
            if (image != null)
            {
                _originalMat = image.material;
            }
        }

        public void SetMaterial(Material material)
        {
            image.material = material;
        }

        public Material GetNowMaterial()
        {
            var mat = image.material;
            return mat != null ? mat : null;
        }

        public void SetOriginalMat()
        {
            if (image != null)
            {
                image.material = _originalMat;
            }
        }
    }
}
