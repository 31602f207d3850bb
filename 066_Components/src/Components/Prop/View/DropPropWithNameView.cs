/*
 * A drop target whose user name comes from the attached name view; the collider lets
 * DragPropView's release raycast hit it.
 */
using Components.UI.PlayerInfo;
using UnityEngine;

namespace Components.Prop.View
{
    [RequireComponent(typeof(Collider))]
    public class DropPropWithNameView : MonoBehaviour, IDropPropZone
    {
        [SerializeField] private UserAndAliasNameView nameView;

        public string GetUserName()
        {
            return nameView.GetUserName();
        }
    }
}
