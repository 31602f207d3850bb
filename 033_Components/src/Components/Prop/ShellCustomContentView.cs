/*
 * Writes a property appearance's custom shell text and shell color onto a shell object; ShellView
 * is the no-op base that lets callers update any shell through UpdateView.
 */
using Nornerio.CoreData.Prop;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ViewComponents.Data;

namespace Components.Prop
{
    public class ShellCustomContentView : ShellView
    {
        [SerializeField] private List<Text> _texts;
        [SerializeField] private TextMesh[] _textMeshes;

        [Header("变色")]
        [SerializeField] private Renderer[] renderersWithColor;
        public string materialColorName;
        public override void UpdateView(PropertyAppearance appr)
        {
            // A null appearance leaves texts and colors as they were.
            if (appr == null)
            {
                return;
            }
            _texts.ForEach(t =>
            {
                // UI texts are hidden when the content is empty, while the text meshes below are
                // always written and stay visible.
                t.gameObject.SetActive(!string.IsNullOrEmpty(appr.ShellCustomContent));
                t.text = appr.ShellCustomContent;
            });

            foreach (TextMesh tm in _textMeshes)
            {
                tm.text = appr.ShellCustomContent;
            }
            ChangeColor(appr.ShellColor);
        }

        private void ChangeColor(string colorString)
        {
            // No renderers, an empty string or a hex string that fails to parse all leave the
            // materials unchanged.
            if (renderersWithColor.Length == 0) { return; }

            if (!string.IsNullOrEmpty(colorString) && ColorString.Hex2Color(colorString, out var color))
            {
                foreach (var render in renderersWithColor)
                {
                    if (render == null)
                    {
                        continue;
                    }
                    // Reading material gives this renderer its own material instance, so the color
                    // does not reach other renderers sharing the asset. The compare skips setting
                    // an equal color.
                    var mat = render.material;
                    if (mat.GetColor(materialColorName) != color)
                    {
                        mat.SetColor(materialColorName, color);
                    }
                }
            }
        }
    }
    public class ShellView : MonoBehaviour
    {
        public virtual void UpdateView(PropertyAppearance appr)
        {

        }
    }
}
