/*
 * Drives one shared, lazily created world input detector from Unity's Update using this
 * component's camera, and the detector chooses mouse or touch reading by device. Each enabled
 * instance runs the loop once per frame.
 */
using UnityEngine;

namespace Components.UserInput.WorldDetector.View
{
    public class WorldInputView : MonoBehaviour
    {
        [SerializeField] private Camera Camera;
        private static WorldInputDetector _worldInputDetector;
        public static WorldInputDetector WorldInputDetector
        {
            get
            {
                if (_worldInputDetector == null)
                {
                    _worldInputDetector = new WorldInputDetector(SelectStatus.Create(false),
                        maxDetectDistance: 1000);
                }
                return _worldInputDetector;
            }
        }

        

        public void Update()
        {
            WorldInputDetector.UpdateLoop(Camera);
        }
    }
}
