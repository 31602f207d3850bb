/*
 * Describes a payment trade and the signed prepay data fetched before paying, and turns trades
 * into keyword/value pairs for server requests. PayTrade carries the server-issued trade id,
 * channel, receipt, transaction id and product seed; its static helpers build the keys to pull
 * back and the pairs to send, using the key constants below as keyword names. PrepayData ties each
 * field to a server key through its CommField tag.
 */
namespace Components.Pay
{
    using System;
    using System.Linq;

    using Components.DataCenter;
    using Components.Parsers;
    using Components.Parsers.Json;
    using Components.TA;

    using Nornerio.CoreData.Pattern;
    using Nornerio.CoreData.Pattern.Extends;
    using Nornerio.CoreData.Pay;
    using Nornerio.CoreData.Prop;

    using Zalnotia;

    using static Nornerio.CoreData.Pattern.Extends.EdnHelper;

    public class PayTrade
    {
        public const string KeyTradeId = "trade/id";
        public const string KeyTradeIds = "trade/ids";
        public const string KeyTradeChannel = "trade/channel";
        public const string KeyTradeReceipt = "trade/notify";

        // 交易的号码, 服务器下发
        [CommField(KeyTradeId)]
        public string tradeId;

        // 交易的支付渠道
        public PayChannel payChannel;

        // 收据
        public IReceipt receipt;

        // 交易的TransactionId
        public string transactionId;

        public PropertySeed seed;

        /// <summary>
        /// Recomputed from seed on each read; an unset seed gives an empty string because the
        /// extension method handles null.
        /// </summary>
        public string iapProductId => seed.GetIapProductId(payChannel);

        public override string ToString()
        {
            return $"{tradeId},{seed?.seedId},{iapProductId},{transactionId}";
        }

        public static Edn AllKeysToPull()
        {
            return KwVector(KeyTradeId);
        }

        public static Pair IdKeyValues(PayTrade payTrade)
        {
            // A null trade gives a null pair; the id is sent as a UUID value.
            return payTrade == null ? null : KwUuidPair(KeyTradeId, payTrade.tradeId);
        }

        public static Pair[] AsKeyValues(
            PayTrade[] payTrades,
            PayChannel payChannel,
            IReceipt receipt = null)
        {
            // Maps each trade's transaction id, as a string, to its trade id, as a UUID, so
            // several trades go in one request; payTrades must not be null because Select throws
            // on a null source.
            var tradeIds = Edn.MapOf(payTrades.Select(x =>
                new Tuple<Edn, Edn>(EdnHelper.ToEString(x.transactionId), EdnHelper.ToEUUID(x.tradeId))).ToArray()
            );
            // The array always has three slots; the receipt slot is null when no receipt is given,
            // so readers must skip null entries.
            return new[]
            {
                KwPair(KeyTradeIds, tradeIds),
                KwKwPair(KeyTradeChannel, JsonSmartParser.EnumToJsonString(payChannel)),
                receipt != null ? EdnHelper.Pair(ParseKw(KeyTradeReceipt), receipt.ToKeyValuesPair()) : null,
            };
        }

        public static Pair[] AsKeyValues(
            PayTrade payTrade)
        {
            // Null-conditional access lets this run before the null check below; a trade without a
            // receipt leaves the third slot null.
            var receipt = payTrade?.receipt?.ToKeyValuesPair();
            // A null trade gives a null array, not an empty one.
            return payTrade == null
                ? null
                : new[]
                {
                    IdKeyValues(payTrade),
                    KwKwPair(KeyTradeChannel, JsonSmartParser.EnumToJsonString(payTrade.payChannel)),
                    receipt != null ? EdnHelper.Pair(ParseKw(KeyTradeReceipt), receipt) : null,
                };
        }
    }

    // 支付前请求获得的后端签名信息
    public class PrepayData
    {
        [CommField("appid")]
        public string appid;

        [CommField("partnerid")]
        public string partnerid;

        [CommField("prepayid")]
        public string prepayid;

        [CommField("noncestr")]
        public string noncestr;

        [CommField("timestamp")]
        public long timestamp;

        [CommField("sign")]
        public string sign;

        [CommField("package")]
        public string package;

        [CommField("url")]
        public string url;

        [CommField("ret")]
        public int ret;

        /// <summary>
        /// The field name differs from its wire key, url-params.
        /// </summary>
        [CommField("url-params")]
        public string goodsTokenUrl;

        public static Edn AllKeysToPull()
        {
            return EdnHelper.GeneratePullStrForSimpleFields<PrepayData>();
        }
    }
}
