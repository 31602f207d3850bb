using System;
using UnityEngine;

namespace Components.Guide.Scripts
{

    /// <summary>
    /// Abstract base for guide views; GuidePointView instantiates one and fills it through Show.
    /// </summary>
    public abstract class GuideViewBase : MonoBehaviour, IGuideView
    {
        public abstract void Show(Transform guideParent, string text, string buttonText, Action onclickAction);
    }
}
