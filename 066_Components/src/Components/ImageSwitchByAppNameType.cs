/*
 * On Awake, picks the sprite at the index equal to the current AppType's integer value. An index
 * outside the array leaves the Image's existing sprite unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 用于Mono组件，非业务
/// </summary>
namespace Components
{
    public class ImageSwitchByAppNameType : MonoBehaviour
    {
        [SerializeField]
        Image image;

        [SerializeField]
        [ArrayLabel(typeof(AppType))]
        Sprite[] texts;

        void Awake()
        {
            var appType = (int)FeatureConfig.AppType;
            if (appType < 0 || appType >= texts.Length)
            {
                return;
            }

            image.sprite = texts[appType];
        }
    }
}
