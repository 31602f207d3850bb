/*
 * A test MonoBehaviour with one private serialized Image reference and one public Image reference.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Components.NoneReferenceTracker.Test
{
    public class NoneTestCs : MonoBehaviour
    {
        [SerializeField] private Image _privateImg;
        public Image _publicImg;
    }
}
