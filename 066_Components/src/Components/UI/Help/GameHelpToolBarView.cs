/*
 * Shows a help button only when the field object carries an on-help value. ModelFromField builds
 * the model from that field. UpdateModel then either hides the whole object or wires the button's
 * click to open that value as hyperlinks.
 */
using System;
using Nornerio.ClojureTool;
using UnityEngine;
using UnityEngine.UI;

namespace Components.UI.Help
{
    public class GameHelpToolBarView : ModelingViewInTime<GameHelpToolBarView.Model>
    {
        [SerializeField] FlagView btn;

        protected override void UpdateModel(Model model, ref float timeTaken)
        {
            gameObject.SetActive(model.IsShow);
            if (!model.IsShow)
            {
                return;
            }
            // The listener is bound again on every shown update.
            btn.SetSingleListener(() => model.OnClick(), -1);
        }

        public static Model ModelFromField(object field)
        {
            // A null field yields a null onHelp, so IsShow is false and the view is deactivated.
            var onHelp = field != null ? field.Get(Clj.Keyword("field", "on-help")) : null;
            return new Model()
            {
                IsShow = onHelp != null,
                OnClick = () => AppIntegrated.HyperlinkContext.OpenHyperlinks(onHelp),
            };
        }

        public struct Model
        {
            public bool IsShow;
            public Action OnClick;
        }

    }
}
