/*
 * UpdateStatus plus getters for the current SelectPhase and a Vector3 selection position.
 */
using UnityEngine;

namespace Components.UserInput.WorldDetector
{
    public interface ISelectStatus
    {
        void UpdateStatus();
        SelectPhase GetSelectPhase();
        Vector3 GetSelectPosition();
    }
}
