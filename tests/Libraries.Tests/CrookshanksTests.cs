/*
 * Checks that Recorder keeps only the latest fixed-size window of samples, skips thrown samples,
 * and grades each kept value. CpuSequence feeds a scripted list of costs, one per Record call, and
 * Grade turns each value into a mark.
 */
using System.Collections.Generic;
using Crookshanks.Core;
using Crookshanks.Core.Indicators;
using Crookshanks.Utils;
using Xunit;

namespace Libraries.Tests
{
    public class CrookshanksTests
    {
        /// <summary>
        /// Hands out the queued costs in order; a seventh TakeSample on six costs would throw from
        /// the empty queue.
        /// </summary>
        private sealed class CpuSequence : IDetector<CPU>
        {
            private readonly Queue<float> _costs;
            public CpuSequence(params float[] costs) { _costs = new Queue<float>(costs); }
            public CPU TakeSample() => new CPU { CostMs = _costs.Dequeue() };
        }

        /// <summary>
        /// Negative means Throw, 0 to 16 Good, over 16 up to 33 Warning, above 33 Bad; so 20 is
        /// Warning and 40 is Bad.
        /// </summary>
        private static ValueMark Grade(float ms) =>
            ms < 0 ? ValueMark.Throw : ms <= 16 ? ValueMark.Good : ms <= 33 ? ValueMark.Warning : ValueMark.Bad;

        [Fact]
        public void RecorderKeepsTheLatestWindowAndGradesIt()
        {
            // The window holds 4 values. The kept values are 10, 20, 40 and 12, giving max 40, min
            // 10 and average 82 / 4 = 20.5.
            var recorder = new Recorder<CPU>(new CpuSequence(100, 10, -1, 20, 40, 12), 4, cpu => cpu.CostMs, Grade);
            for (var i = 0; i < 6; i++) recorder.Record();

            // -1 is thrown away; 100 is the oldest of five kept values and falls out of the window.
            Assert.Equal((40f, 10f, 20.5f), (recorder.Max, recorder.Min, recorder.Average));
            // Of the kept values, 10 and 12 are Good, 20 is Warning and 40 is Bad; Throw counts 0
            // because -1 never entered the window.
            Assert.Equal(2, recorder.Count(ValueMark.Good));
            Assert.Equal(1, recorder.Count(ValueMark.Warning));
            Assert.Equal(1, recorder.Count(ValueMark.Bad));
            Assert.Equal(0, recorder.Count(ValueMark.Throw));
        }
    }
}
