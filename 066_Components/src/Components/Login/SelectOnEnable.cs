/*
 * On PC builds, selects the Selectable on this object whenever it is enabled; on other builds the
 * component destroys itself in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Components.Login
{
    [RequireComponent(typeof(Selectable))]
    public class SelectOnEnable : MonoBehaviour
    {
        void Awake()
        {
            if (!FeatureConfig.IsPC)
            {
                Destroy(this);
            }
        }

        private void OnEnable()
        {
            GetComponent<Selectable>().Select();
        }
    }
}
