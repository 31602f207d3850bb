/*
 * An abstract MonoBehaviour base that lets tap targets be referenced as ITapDelegate and
 * ITapSwitch, and leaves enabling and the tap callback to subclasses.
 */
using System;
using UnityEngine;

namespace Components.ServerEvent.View
{
    public abstract class TapDelegateBaseView : MonoBehaviour, ITapDelegate, ITapSwitch
    {
        public abstract void SetInteractable(bool enable);
        public abstract void SetTapHandler(Action callback);
    }
}
