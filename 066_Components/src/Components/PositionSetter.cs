/*
 * Moves a transform to one of several named positions. Only the axes enabled in an entry's mask
 * are copied, and the others keep their current values, in world or local space as isLocal
 * selects.
 */
using System;
using System.Linq;
using UnityEngine;

namespace Components
{
    public class PositionSetter : MonoBehaviour
    {
        [Serializable]
        public class Position
        {
            public string name;
            public Vector3 position;
            
            [Header("Mask")]
            public bool x = true;
            public bool y = true;
            public bool z = true;
        }

        public Transform transform;

        public bool isLocal;

        public Position[] positions;

        public void Apply(string name)
        {
            // The first entry with a matching name wins; an unknown name leaves the transform
            // untouched.
            var target = positions.FirstOrDefault(x => x.name == name);
            if (target == null) return;

            Vector3 position = isLocal ? transform.localPosition : transform.position;

            // Example: current position (1,2,3) and entry (5,6,7) with only x set give (5,2,3).
            if (target.x)
            {
                position.x = target.position.x;
            }
            
            if (target.y)
            {
                position.y = target.position.y;
            }
            
            if (target.z)
            {
                position.z = target.position.z;
            }

            if (isLocal)
            {
                transform.localPosition = position;
            }
            else
            {
                transform.position = position;
            }
        }
    }
}
