/*
 * Shows a guide under a parent transform with text, button text and a click action.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Components.Guide.Scripts
{
    [SerializeField]
    public interface IGuideView
    {
        void Show(Transform guideParent, string text, string buttonText, Action onclickAction);
    }
}
