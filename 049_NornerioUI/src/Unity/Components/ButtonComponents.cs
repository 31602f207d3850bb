/*
 * Applies a Clojure data map to a Unity Button, setting its interactable flag and rebinding its
 * click handler.
 */
using System;
using UnityEngine;
using Lang = Nornerio.ClojureTool.Clj;
using Clojure = clojure.lang;
using Nornerio.ClojureTool;
using UnityEngine.UI;
using UnityEngine.Events;

namespace Nornerio.UI.Unity.Components
{
    public static class ButtonComponents
    {
        public static void UpdateButton
        (
            this Button button,
            object data,
            Action<object> onClick,
            bool fill = true
        )
        {
            button.interactable = ClojureObjectConverter.CastBool(data.Get(UIField.Interactable), fill || button.interactable);
            var clickContent = data.Get(UIField.OnClick);
            // With fill false and no OnClick entry, the existing listeners stay. Otherwise all
            // listeners are removed first, so repeated updates never stack handlers, and onClick
            // receives the captured clickContent, which may be null.
            if (fill || clickContent != null)
            {
                button.onClick.RemoveAllListeners();
                button.onClick.AddListener(() => { onClick(clickContent); });
            }
        }
    }
}
