/*
 * Each frame snaps this object's world position onto the target Transform's, leaving rotation and
 * scale untouched.
 */
using UnityEngine;

namespace Components.Game.MatchThree.Events
{
    public class FollowTarget : MonoBehaviour
    {
        [SerializeField] private Transform target;

        private void Update()
        {
            transform.position = target.position;
        }
    }
}
