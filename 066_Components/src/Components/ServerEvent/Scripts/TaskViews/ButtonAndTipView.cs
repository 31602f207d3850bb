/*
 * Unity view for a button with an optional rich description. UpdateView sets the title, click
 * listener, interactivity, optional title gradient and button color states from hex strings, then
 * forwards the description. Any color string left null keeps the component's current value.
 */
using System;
using Components.EditorExtension;
using Components.UI;
using UnityEngine;
using UnityEngine.UI;
using ViewComponents.Data;

namespace Components.ServerEvent.Scripts.TaskViews {
    public class ButtonAndTipView : MonoBehaviour {
        /// <summary>
        /// Every color field is a hex string parsed by ColorString.Hex2Color, and null means keep
        /// the current color.
        /// </summary>
        public class Model {
            public Nornerio.CoreData.Events.Extends.RichDescription Description;
            public string Title;
            public bool Interactive;
            public Action OnClick;
            public string Color;
            public string HighlightedColor;
            public string PressedColor;
            public string SelectedColor;
            public string DisabledColor;
            public string TitleColorTop;
            public string TitleColorBottom;
        }
        [SerializeField, ShowAs("按钮")] private FlagView vBtn;
        [SerializeField, ShowAs("描述")] private RichDescriptionView richDescription;
        public ScrollRect3DMask ScrollRect3DMask => richDescription.ScrollRect3DMask;
        public void UpdateView(Model model) {
            // The listener reads model.OnClick when clicked, so a null OnClick makes the click do
            // nothing.
            vBtn.Show(model.Title).SetSingleListener(() => {
                model.OnClick?.Invoke();
            });
            // Interactivity, title colors and color states are applied only when the FlagView has
            // a button. Title colors also need a text component.
            if (vBtn.btn != null) {
                vBtn.btn.interactable = model.Interactive;
                
                if (vBtn.txtInfo != null) {
                    // Each gradient end is set on its own and only when the text carries a
                    // TextVerticalGradientColor. Setting just TitleColorTop leaves colorBottom as
                    // it was.
                    if (model.TitleColorBottom != null || model.TitleColorTop != null) {
                        var textVGrad = vBtn.txtInfo.GetComponent<TextVerticalGradientColor>();
                        if (textVGrad != null && model.TitleColorBottom != null) {
                            ColorString.Hex2Color(model.TitleColorBottom, out var color);
                            textVGrad.colorBottom = color;
                        }
                        if (textVGrad != null && model.TitleColorTop != null) {
                            ColorString.Hex2Color(model.TitleColorTop, out var color);
                            textVGrad.colorTop = color;
                        }
                    }
                }
                
                // ColorBlock is a struct, so the modified copy must be assigned back for the
                // button to use it.
                vBtn.btn.colors = ChangeColorBlock(vBtn.btn.colors, model);
            }
            
            // A null Description leaves whatever the description view showed before.
            if (model.Description != null) {
                richDescription.UpdateView(model.Description);
            }
        }

        /// <summary>
        /// Works on a copy of the block and returns it. A model with only PressedColor set changes
        /// pressedColor and leaves the other four states unchanged.
        /// </summary>
        public static ColorBlock ChangeColorBlock(ColorBlock colors, Model model) {
            if (model.Color != null) {
                ColorString.Hex2Color(model.Color, out var color);
                colors.normalColor = color;
            }
            if (model.HighlightedColor != null) {
                ColorString.Hex2Color(model.HighlightedColor, out var color);
                colors.highlightedColor = color;
            }
            if (model.PressedColor != null) {
                ColorString.Hex2Color(model.PressedColor, out var color);
                colors.pressedColor = color;
            }
            if (model.SelectedColor != null) {
                ColorString.Hex2Color(model.SelectedColor, out var color);
                colors.selectedColor = color;
            }
            if (model.DisabledColor != null) {
                ColorString.Hex2Color(model.DisabledColor, out var color);
                colors.disabledColor = color;
            }
            return colors;
        }
    }
}
