/*
 * Sample of memory use, stored in megabytes.
 */
namespace Crookshanks.Core.Indicators
{
    public struct Memory : IIndicator
    {
        public float UsageMB;
    }
}
