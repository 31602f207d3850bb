/*
 * A host-suit marker that can be shown with or without its shadow and can spawn a throw effect
 * attached to itself.
 */
using UnityEngine;

namespace SDH.View
{
    public class HostObject : MonoBehaviour
    {
        public GameObject shadowObj;
        public GameObject throwEffectPrefab;
        public Vector3 throwEffectOffset;

        public void Reset(bool showShadow)
        {
            if (shadowObj != null)
                shadowObj.SetActive(showShadow);
            gameObject.SetActive(true);
        }

        public void PlayThrowEffect()
        {
            if (throwEffectPrefab != null)
            {
                // The effect is parented to the marker and placed at throwEffectOffset in the
                // marker's local space. Its local rotation is set to identity, and the prefab's
                // own scale is restored after reparenting.
                var effect = Instantiate(throwEffectPrefab, transform.position, transform.rotation);
                effect.transform.SetParent(transform);
                effect.transform.localPosition = throwEffectOffset;
                effect.transform.localRotation = Quaternion.identity;
                effect.transform.localScale = throwEffectPrefab.transform.localScale;
            }
        }
    }
}
