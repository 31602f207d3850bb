/*
 * On Awake, activates the GameObject only when the current AppType is listed and deactivates it
 * otherwise, so an empty list hides it.
 */
using Common;
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// 用于Mono组件，非业务
/// </summary>
namespace Components
{
    public class VisibilitySwitchByAppType : MonoBehaviour
    {
        [SerializeField]
        private AppType[] _appTypesVisible;

        void Awake()
        {
            var visible = _appTypesVisible.Contains(FeatureConfig.AppType);
            gameObject.SetActive(visible);
        }
    }
}
