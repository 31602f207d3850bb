/*
 * Defines the data types for exchanging coins to money. They are a base response with error
 * fields, a balance pair, the exchange response that adds an "exchanged?" flag, and a model that
 * holds a click callback.
 */
using Nornerio.CoreData.Pattern;

namespace Components.Store
{
    public class RespWithErrorMsg
    {
        [CommField("error-type", group: Nornerio.CoreData.Pattern.PullGroup.All)]
        public string errorType;

        public const string ServerError = "server-error";

        [CommField("error-msg", group: Nornerio.CoreData.Pattern.PullGroup.All)]
        public string errorMsg;

        public bool IsSuccess => string.IsNullOrEmpty(errorType);
    }

    public class Balance
    {
        public long money;
        public long coins;
    }

    public class ExchangeResp : RespWithErrorMsg
    {
        [CommField("exchanged?", group: Nornerio.CoreData.Pattern.PullGroup.All)]
        public bool exchanged;
        public Balance balance;

        /// <summary>
        /// The new keyword hides the base IsSuccess. A call made through a RespWithErrorMsg
        /// reference checks only errorType.
        /// </summary>
        public new bool IsSuccess => base.IsSuccess && exchanged && balance != null;
    }

    public class CoinToMoneyModel
    {
        public System.Action onClick;
    }
}
