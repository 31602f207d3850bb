/*
 * A drop target whose user name is set in the Inspector or through SetUserName; the collider makes
 * it hittable by the drag raycast.
 */
using UnityEngine;

namespace Components.Prop.View
{
    [RequireComponent(typeof(Collider))]
    public class DropPropZone : MonoBehaviour, IDropPropZone
    {
        [SerializeField]
        private string _userName;

        public void SetUserName(string userName)
        {
            _userName = userName;
        }
    
        /// <summary>
        /// An unset or empty name makes DragPropView treat the drop as having no target.
        /// </summary>
        public string GetUserName()
        {
            return _userName;
        }
    }
}
