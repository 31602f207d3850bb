/*
 * Model passed to camera-driven views; it carries only the current camera preset.
 */
namespace Components.Cam
{
    public class CameraStatus
    {
        public CameraPreset Preset;
    }
}
