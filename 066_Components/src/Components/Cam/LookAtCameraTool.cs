/*
 * Each frame after Update, it copies the camera's rotation and moves the object from its parent
 * toward the camera by at most radius, while keeping its current height through WithNewY.
 */
using Components.Attributes;
using UnityEngine;
namespace Components.Cam
{
    public class LookAtCameraTool : MonoBehaviour
    {
        [AllowNone]
        public Transform cameraTrans;
        [SerializeField]
        private float radius;

        void LateUpdate()
        {
            transform.rotation = cameraTrans.rotation;
            transform.position = Vector3.MoveTowards(transform.parent.position,
                    cameraTrans.position, radius).WithNewY(transform.position.y);
        }
    }
}
