/*
 * On Awake, sets the Text from the entry at the current AppType's integer index, turning each
 * literal backslash-n pair into a line break. Out-of-range indices leave the text unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 用于Mono组件，非业务
/// </summary>
namespace Components
{
    public class TextSwitchByAppNameType : MonoBehaviour
    {
        [SerializeField]
        Text text;

        [SerializeField]
        [ArrayLabel(typeof(AppType))]
        string[] texts;

        void Awake()
        {
            var appType = (int)FeatureConfig.AppType;
            if (appType < 0 || appType >= texts.Length)
            {
                return;
            }

            text.text = texts[appType].Replace("\\n", "\n");
        }
    }
}
