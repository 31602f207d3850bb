/*
 * Sample of frame rate, stored in frames per second.
 */
namespace Crookshanks.Core.Indicators
{
    public struct FrameRate : IIndicator
    {
        public float FPS;
    }
}
