/*
 * Label that a marker gives a value; Recorder drops Throw values when auto-throw is on.
 */
namespace Crookshanks.Utils
{
    public enum ValueMark
    {
        Good,
        Warning,
        Bad,
        Throw
    }
}
