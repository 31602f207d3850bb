/*
 * Rotates the object each frame by Speed, scaled by Time.deltaTime, so Speed is an angle per
 * second around each axis.
 */
using UnityEngine;

namespace NORNERIO
{

    public class SimpleRotate : MonoBehaviour
    {
        public Vector3 Speed;

        private void Update()
        {
            transform.Rotate(Speed * Time.deltaTime);
        }
    }

}
