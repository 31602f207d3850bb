/*
 * Shows a single server event message on the rank board, on a flag whose material color comes from
 * the event. Without prop seeds it shows the message text. With seeds it shows the first seed's
 * name plus a prop created from that seed. Show also rebuilds the event's buttons, whose clicks
 * may call back onClose, and activates the tag-matched objects before making itself visible.
 * SetColorBlock is public and static, so RankDesktopInfoView applies the same OriginalAppearance
 * overrides through it.
 */
using Components.EditorExtension;
using Components.Prop;
using Components.ServerEvent.View;
using Components.UI;
using Nornerio.CoreData.Events;
using Nornerio.CoreData.Prop;
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using ViewComponents.Data;

namespace Components.RankBoard
{
    public class RankDesktopMessageView : MonoBehaviour
    {
        /// <summary>
        /// Event data for one message. The colors are hex strings, with null meaning the serialized
        /// defaults, and Seeds switches the view to the prop layout.
        /// </summary>
        public class Model : DirectEventViewModel
        {
            public string MessageColor;
            public string BackgroundColor;
            public PropertySeed[] Seeds;
        }

        [SerializeField, ShowAs("消息")] FlagView txtMessage;

        [SerializeField, ShowAs("道具名称")] FlagView txtMiniMessage;

        [SerializeField, ShowAs("消息/道具名称默认颜色")] Color txtColor;

        /// <summary>
        /// Material asset whose color is overwritten on each Show, which affects every renderer
        /// sharing it.
        /// </summary>
        [SerializeField, ShowAs("旗子材质球")] Material flagMaterial;

        [SerializeField, ShowAs("旗子默认颜色")] Color flagColor;

        private static readonly int IDColor = Shader.PropertyToID("_BaseColor");

        [SerializeField, ShowAs("道具根节点")] protected Transform propRoot;

        [SerializeField, ShowAs("外观配置表")] PropAndRewardObjectConfig apprConfig;

        /// <summary>
        /// 按钮预设
        /// </summary>
        [SerializeField, ShowAs("按钮预设")] FlagView btnPrefab;

        /// <summary>
        /// 按钮父节点
        /// </summary>
        [SerializeField, ShowAs("按钮父节点")] Transform btnRoot;

        public RankDesktopMessageView Show(Model model, Action onClose)
        {
            var seeds = model.Seeds;

            Color triggerColor;
            // Here only null falls back to txtColor; the background color below also treats an
            // empty string as unset.
            if (model.MessageColor == null)
            {
                triggerColor = txtColor;
            }
            else
            {
                ColorString.Hex2Color(model.MessageColor, out triggerColor);
            }

            // Exactly one of the two texts is shown: the full message when there are no seeds, the
            // prop name otherwise. Both get the same color.
            txtMessage.Show(seeds.IsNullOrEmpty());
            txtMiniMessage.Show(seeds.SafeLength() > 0);
            
            if (seeds.IsNullOrEmpty())
            {
                txtMessage.Show(model.Message ?? "")
                    .Show(triggerColor);
            }
            else
            {
                // Only the first seed is used, for both the name and the prop; a null name shows
                // as empty.
                txtMiniMessage.Show(model.Seeds.FirstOrDefault()?.name ?? "")
                    .Show(triggerColor);
            }

            Color bgColor;
            if (string.IsNullOrEmpty(model.BackgroundColor))
            {
                bgColor = flagColor;
            }
            else
            {
                ColorString.Hex2Color(model.BackgroundColor, out bgColor);
            }
            flagMaterial.SetColor(IDColor, bgColor);

            // The previous prop is destroyed first, so an event without seeds leaves the root
            // empty.
            propRoot.DestroyAllChildren();
            if (seeds.SafeLength() > 0)
            {
                apprConfig
                    .CreateProp(model.Seeds.FirstOrDefault(), propRoot, false);
            }

            SetButtons(model, onClose);
            
            SetTag(model.Tag);

            // Activated last, after all content has been filled in.
            gameObject.SetActive(true);
            return this;
        }

        private void SetButtons(Model model, Action onClose)
        {
            // Existing buttons are destroyed first, so each Show holds only the current event's
            // buttons.
            btnRoot.DestroyAllChildren();
            if (model.Buttons.SafeLength() > 0)
            {
                foreach (var btnModel in model.Buttons)
                {
                    var flagView = Instantiate(btnPrefab, btnRoot);
                    flagView
                        .Show(btnModel.Title, false)
                        .SetSingleListener((() =>
                        {
                            // The button's own action runs before the optional close, so onClose
                            // sees its effects.
                            btnModel.OnClick?.Invoke();
                            if (btnModel.AutoCloseEventWhenClick)
                            {
                                onClose?.Invoke();
                            }
                        }));
                    if (btnModel.OriginalAppearance is { } appearance)
                    {
                        if (flagView.btn != null)
                        {
                            flagView.btn.colors = SetColorBlock(flagView.btn.colors, appearance);
                        }

                        if (flagView.txtInfo != null)
                        {
                            if (appearance.TitleColorBottom != null || appearance.TitleColorTop != null)
                            {
                                var textGradientColor = flagView.txtInfo
                                    .GetComponent<TextVerticalGradientColor>();

                                if (textGradientColor != null && appearance.TitleColorBottom != null)
                                {
                                    ViewComponents.Data.ColorString.Hex2Color(appearance.TitleColorBottom, out var color);
                                    textGradientColor.colorBottom = color;
                                }

                                if (textGradientColor != null && appearance.TitleColorTop != null)
                                {
                                    ViewComponents.Data.ColorString.Hex2Color(appearance.TitleColorTop, out var color);
                                    textGradientColor.colorTop = color;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies the overrides onto a ColorBlock and returns it. ColorBlock is a struct, so
        /// callers must assign the result back. Each state color changes only when its hex is
        /// non-null; if only Color is set, normalColor changes and the other four keep their
        /// values.
        /// </summary>
        public static ColorBlock SetColorBlock(ColorBlock colors, OriginalAppearance model)
        {
            if (model.Color != null)
            {
                ColorString.Hex2Color(model.Color, out var normalColor);
                colors.normalColor = normalColor;
            }

            if (model.HighlightedColor != null)
            {
                ColorString.Hex2Color(model.HighlightedColor, out var highlightedColor);
                colors.highlightedColor = highlightedColor;
            }

            if (model.PressedColor != null)
            {
                ColorString.Hex2Color(model.PressedColor, out var pressedColor);
                colors.pressedColor = pressedColor;
            }

            if (model.SelectedColor != null)
            {
                ColorString.Hex2Color(model.SelectedColor, out var selectedColor);
                colors.selectedColor = selectedColor;
            }

            if (model.DisabledColor != null)
            {
                ColorString.Hex2Color(model.DisabledColor, out var disabledColor);
                colors.disabledColor = disabledColor;
            }

            return colors;
        }

        /// <summary>
        /// Pairs a tag string with the object shown for that tag.
        /// </summary>
        [Serializable]
        private struct TagGameObject
        {
            public string tag;
            public GameObject go;
        }

        [SerializeField, ShowAs("按钮父节点")] TagGameObject[] tagGameObjects;

        /// <summary>
        /// Shows every object whose tag equals the given one and hides the rest. Several entries
        /// may share a tag, and all of them become active.
        /// </summary>
        private void SetTag(string tag)
        {
            foreach (var tagGo in tagGameObjects)
            {
                tagGo.go.SetActive(tagGo.tag.Equals(tag));
            }
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }
    }

}
