/*
 * Two models, each carrying only an onClick action.
 */
using System;

namespace Components
{
    public struct RechargeGemModel
    {
        public Action onClick;
    }

    public struct RechargeWuxingModel
    {
        public Action onClick;
    }
}
