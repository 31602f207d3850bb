/*
 * Sample of CPU cost, stored in milliseconds.
 */
namespace Crookshanks.Core.Indicators
{
    public struct CPU : IIndicator
    {
        public float CostMs;
    }
}
