/*
 * Declares a MonoBehaviour with no fields or methods; it adds nothing beyond being present as a
 * component.
 */
using UnityEngine;

namespace Common
{
    public class SortingLayerExposer : MonoBehaviour
    {
    }
}
