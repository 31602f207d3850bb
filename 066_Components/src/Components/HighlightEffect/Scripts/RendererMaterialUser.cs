/*
 * Applies and restores a material on a Renderer for FeatureTip. Awake records the material at
 * startup, SetMaterial swaps in another, and SetOriginalMat puts the recorded one back.
 * GetNowMaterial lets the caller check which material is on before restoring.
 */
using UnityEngine;

namespace Components.HighlightEffect.Scripts
{
    public class RendererMaterialUser : MonoBehaviour, IMaterialUser
    {
        [SerializeField]
        [Header("显示此效果的图片引用")]
        private Renderer image;
        private Material _originalMat;
        
        /// <summary>
        /// Must run before any SetMaterial call so the recorded material is the renderer's own.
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
