/*
 * Asset holding two parallel material arrays; it returns the instancing set or the fallback set
 * depending on FeatureConfig.IsSupportGPUInstancing, checked on every access.
 */
using Nornerio;
using UnityEngine;

namespace Components.Card
{
    /// <summary>
    /// 材质管理 支持Instancing和不支持Instancing的材质配置
    /// </summary>
    [CreateAssetMenu(fileName = "PokerMaterialHelper", menuName = "扑克材质配置")]
    public class GpuInstancingHelper : ScriptableObject
    {
        [SerializeField, Header("不支持Instancing时回退到的Mat，与Renderer上配置的对应")] 
        private Material[] mFallbackMats;
        [SerializeField, Header("支持Instancing时使用的Mat")]
        private Material[] mInstancingMats;

        public bool IsUsingInstancing => FeatureConfig.IsSupportGPUInstancing();

        /// <summary>
        /// The index must be valid in whichever array is currently selected.
        /// </summary>
        public Material GetMatByIndex(int index)
        {
            return SharedMats[index];
        }

        public Material[] SharedMats => IsUsingInstancing ? mInstancingMats : mFallbackMats;
    }
}
