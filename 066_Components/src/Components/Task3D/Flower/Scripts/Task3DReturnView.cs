using UnityEngine;

namespace Components.Task3D.Flower.Scripts
{
    /// <summary>
    /// Empty marker component with no behaviour of its own.
    /// </summary>
    public class Task3DReturnView : MonoBehaviour
    {
    }
}
