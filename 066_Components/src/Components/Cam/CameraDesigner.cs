/*
 * Declares an empty MonoBehaviour with no fields or behaviour of its own.
 */
using UnityEngine;

namespace Components.Cam
{
    public class CameraDesigner : MonoBehaviour
    {
        
    }
}
