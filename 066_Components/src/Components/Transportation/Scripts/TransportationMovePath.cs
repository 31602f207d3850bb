/*
 * Holds one candidate move path: its points, carrier type, and the scenes, table type and seat it
 * applies to.
 */
using UnityEngine;
using UnityEngine.Serialization;

namespace Components.Transportation.Scripts
{
    public class TransportationMovePath : MonoBehaviour
    {
        [FormerlySerializedAs("path")]
        public Transform[]       points;
        public SceneType[]       sceneTypes;
        public TransportationType type;
        public TableType         tableType;
        public int               seatIndex;
    }
}
