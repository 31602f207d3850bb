/*
 * Clears the view root, builds the given appearance beneath it from the config, and returns the
 * created object.
 */
using UnityEngine;

using Nornerio.CoreData.Prop;

namespace Components.Prop.View
{
    public class PropAppearanceView : MonoBehaviour
    {
        [SerializeField] private PropAndRewardObjectConfig _propAndRewardObjectConfig;
        [SerializeField] private Transform   _viewRoot;

        public PropAndRewardObject Show(PropertyAppearance appearance, bool worldPositionStays = false)
        {
            _viewRoot.DestroyChildren();
            return _propAndRewardObjectConfig.CreateAppearance(appearance, _viewRoot, worldPositionStays);
        }
    }
}
