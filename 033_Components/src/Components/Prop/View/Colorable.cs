/*
 * Recolours a set of renderers from the hex colour string in a property appearance: UpdateAppr
 * hands the colour to ChangeColor, which parses it and writes it into the named colour property of
 * each assigned renderer's material.
 */
using Nornerio.CoreData.Prop;
using ViewComponents.Data;
using UnityEngine;

namespace Components.Prop.View
{
    public class Colorable : MonoBehaviour, IApprRenderer
    {
        [Header("变色")]
        [SerializeField] public Renderer[] renderersWithColor;
        public string materialColorName;

        void IApprRenderer.UpdateAppr(PropertyAppearance appr)
        {
            ChangeColor(appr.Color);
        }

        void ChangeColor(string propColor)
        {
            if (renderersWithColor.Length == 0)
            {
                return;
            }
            // An empty colour or one that Hex2Color cannot parse leaves every material as it was.
            if (!string.IsNullOrEmpty(propColor) && ColorString.Hex2Color(propColor, out var c))
            {
                foreach (var renderer in renderersWithColor)
                {
                    if (renderer == null) continue;

                    // Reading renderer.material gives this renderer its own material instance, and
                    // comparing first skips writes that would change nothing.
                    var material = renderer.material;
                    if (material.GetColor(materialColorName) != c)
                    {
                        material.SetColor(materialColorName, c);
                    }
                }
            }
        }
    }
}
