/*
 * Contract for a source that returns one sample of indicator type T.
 */
namespace Crookshanks.Core
{
    public interface IDetector<out T> where T : IIndicator
    {
        public T TakeSample();
    }
}
