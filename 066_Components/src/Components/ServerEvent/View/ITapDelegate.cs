/*
 * ITapDelegate extends ITapSwitch, so an implementer both toggles interactability and accepts a
 * tap callback.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Components.ServerEvent.View
{
    public interface ITapSwitch
    {
        void SetInteractable(bool enable);
    }

    public interface ITapDelegate : ITapSwitch
    {
        void SetTapHandler(Action callback);
    }
}
