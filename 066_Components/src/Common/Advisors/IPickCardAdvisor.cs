/*
 * Contract that turns a clicked object, the current selection and a CardAdvisorContext into an
 * AdvisorResult, with a settable logger.
 */
using ChinesePokerAI;
using Nornerio.Bamboo.Debug;

namespace Common.Advisors
{
    /// <summary>
    /// 点击牌时给出的建议
    /// </summary>
    public interface IPickCardAdvisor
    {
        AdvisorResult GetAdvise(object clicked, object[] selects, CardAdvisorContext context);

        ILogger Logger { get; set; }
    }
}
