using UnityEngine;

namespace Home
{
    /// <summary>
    /// Base of the test-only helpers placed in the home scene.
    /// </summary>
    public class TestBehaviour : MonoBehaviour
    {
    }
}
