/*
 * Binds one property interaction to a button: the title and click go through the flag view, and
 * optional hex colors override the title gradient and the button's color states. An optional
 * description turns the hover tip on, and an optional tip icon fills the tip icon view. Show is
 * the entry point and calls the static ChangeColorBlock. Interaction fields left null keep the
 * prefab's current values, except the hover tip, which is switched off when there is no
 * description.
 */
using System;
using Components.Pay.View;
using Nornerio.CoreData.Prop;
using UnityEngine;
using UnityEngine.UI;
using ViewComponents.Data;

namespace Components.Prop.View
{
    public class BtnView : MonoBehaviour
    {
        [SerializeField]
        private UI.FlagView flagView;
        [SerializeField]
        private UI.TextVerticalGradientColor titleColor;
        [SerializeField]
        private Button btn;
        [SerializeField]
        private UI.HoverTip hoverTip;
        [SerializeField]
        private TipIconView tipIconView;

        public void Show(Model model)
        {
            // The lambda reads model.OnClick at click time, so a null callback makes the click do
            // nothing.
            flagView.Show(model.interaction.title, false).SetSingleListener(() =>
            {
                model.OnClick?.Invoke();
            });

            // One color variable serves both gradient ends; each end is assigned only when its hex
            // string is non-null.
            Color color = default;
            if (model.interaction.titleColorBottom != null)
            {
                ColorString.Hex2Color(model.interaction.titleColorBottom, out color);
                titleColor.colorBottom = color;
            }

            if (model.interaction.titleColorTop != null)
            {
                ColorString.Hex2Color(model.interaction.titleColorTop, out color);
                titleColor.colorTop = color;
            }

            // ColorBlock is a struct, so the modified copy must be assigned back to btn.colors for
            // the new colors to take effect.
            btn.colors = ChangeColorBlock(btn.colors, model.interaction);

            // Disabling the tip when there is no description keeps a reused view from showing the
            // previous model's text.
            if (model.interaction.description != null)
            {
                hoverTip.tipText = model.interaction.description;
                hoverTip.enabled = true;
            }
            else
            {
                hoverTip.enabled = false;
            }

            // When tipIcon is null, tipIconView keeps whatever state it already had.
            if (model.interaction.tipIcon != null)
            {
                tipIconView.UpdateModel(new BuyAppearance()
                {
                    IsShow = true,
                    PayChannel = Nornerio.CoreData.Pay.PayChannel.Prop,
                    TipIcon = model.interaction.tipIcon,
                    TipText = model.interaction.tipText
                });
            }
        }

        /// <summary>
        /// Only the flag view's button is changed, not btn, and nothing happens if that button is
        /// unassigned.
        /// </summary>
        public void SetInteractable(bool interactable) {
            if (flagView.btn != null) {
                flagView.btn.interactable = interactable;
            }
        }
        
        /// <summary>
        /// Takes the block by value and returns the edited copy. Each of the five states is
        /// overwritten only when its hex string is non-null. For example, an interaction with only
        /// color and disabledColor set changes normalColor and disabledColor and keeps the other
        /// three.
        /// </summary>
        public static ColorBlock ChangeColorBlock(ColorBlock colors, Nornerio.CoreData.Prop.PropertyInteraction interaction)
        {
            Color color = new Color();
            if (interaction.color != null)
            {
                ColorString.Hex2Color(interaction.color, out color);
                colors.normalColor = color;
            }

            Color highlightedColor = default;
            if (interaction.highlightedColor != null)
            {
                ColorString.Hex2Color(interaction.highlightedColor, out highlightedColor);
                colors.highlightedColor = highlightedColor;
            }

            Color pressedColor = default;
            if (interaction.pressedColor != null)
            {
                ColorString.Hex2Color(interaction.pressedColor, out pressedColor);
                colors.pressedColor = pressedColor;
            }

            Color selectedColor = default;
            if (interaction.selectedColor != null)
            {
                ColorString.Hex2Color(interaction.selectedColor, out selectedColor);
                colors.selectedColor = selectedColor;
            }

            Color disabledColor = default;
            if (interaction.disabledColor != null)
            {
                ColorString.Hex2Color(interaction.disabledColor, out disabledColor);
                colors.disabledColor = disabledColor;
            }
            return colors;
        }

        /// <summary>
        /// Pairs the interaction data with the callback run on click; being serializable lets it
        /// appear in the Inspector.
        /// </summary>
        [System.Serializable]
        public class Model
        {
            public PropertyInteraction interaction;
            public Action OnClick;
        }
    }
}
