/*
 * A source that captures one sample each time Record is called.
 */
namespace Crookshanks.Utils
{
    public interface IRecorder
    {
        void Record();
    }
}
