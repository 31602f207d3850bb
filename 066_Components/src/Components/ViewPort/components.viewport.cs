/*
 * Screen aspect-ratio cases numbered 0–2: Design, Wide and Pad.
 */
namespace Components.ViewPort
{
    public enum AspectRatios
    {
        Design = 0,
        Wide = 1,
        Pad = 2
    }
}
