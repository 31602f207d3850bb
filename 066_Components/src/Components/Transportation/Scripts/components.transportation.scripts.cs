/*
 * Lists transport kinds: None is 0, then linear and Bezier balloons.
 */
namespace Components.Transportation.Scripts
{
    public enum TransportationType
    {
        None,
        BalloonLinear,
        BalloonBezier
    }
}
