/*
 * Carries a request to switch anti-aliasing on or off, optionally forcing a mode.
 */
namespace Components
{
    public class GraphicsFeatureTopic
    {
        public bool EnableAntiAliasing { get; set; }
        public AntialiasingMode? ForceAntiAliasingMode { get; set; }
    }
}
