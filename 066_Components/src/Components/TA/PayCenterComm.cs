/*
 * Client calls to the pay center. Each nested Resp class declares the reply fields it wants
 * through CommField attributes, and a static Pull builds an EDN payload from an action name, a
 * pull pattern of keys wanted back and key/value arguments. Pull posts that payload and parses the
 * JSON reply into the class. The channel query goes through ObservableHttp.Post with an EDN
 * request header and a JSON return header. Prepay, finish and trade query go through
 * RootTokenComm.PostEdnRequest.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Components.Parsers.Json;
using Components.Pay;
using GameBase.Http;
using Nornerio.CoreData.Pattern;
using Nornerio.CoreData.Pattern.Extends;
using Nornerio.CoreData.Pay;
using Zalnotia;
using UniRx;

namespace Components.TA
{
    public static class PayCenterComm
    {
        private const string TAG = "#PayCenterComm#";
        private const string url = "https://pay.example/pay-center/";

        public class RespQueryChannels
        {
            private const string KeyChannels = "channels";

            [CommField(KeyChannels, null, PullGroup.Basic)]
            public PayChannel[] channels;

            public static IObservable<RespQueryChannels> Pull()
            {
                // The pull pattern is generated from this class's type, so adding a CommField here
                // changes what the server is asked for. No arguments are sent.
                var payload = Payload.Create("channels/query", EdnHelper.GeneratePullStr<RespQueryChannels>(false), Array.Empty<Pair>());
                return ObservableHttp.Post(url, payload, true, null, ObservableHttp.ednContentHeader, ObservableHttp.jsonReturnHeader)
                    .Select(json => JsonSmartParser.Parse<RespQueryChannels>(json));
            }
        }

        public class RespCreatePrepay
        {
            private const string KeyPrepay = "prepay";

            [CommField(KeyPrepay, null, PullGroup.Basic)]
            public PrepayData prepay;

            public static IObservable<RespCreatePrepay> Pull(PayTrade trade, IEnumerable<Pair> customData)
            {
                // The trade's key/values come first, then the caller's custom pairs. customData
                // must not be null, because Enumerable.Concat throws on a null second sequence.
                var pairs = PayTrade.AsKeyValues(trade).Concat(customData);
                // The pattern is a vector holding one map from prepay to PrepayData's keys, so the
                // nested prepay fields come back in one reply.
                var payload = Payload.Create("prepay/create", EdnHelper.Vector(new Edn[] { EdnHelper.KwMap(KeyPrepay, PrepayData.AllKeysToPull()) }), pairs);
                return RootTokenComm.PostEdnRequest(url, payload, true, null, false)
                    .Select(json => JsonSmartParser.Parse<RespCreatePrepay>(json));
            }
        }

        public class RespFinishTrade
        {
            private const string KeyResult = "result";
            private const string KeyMsg = "msg";
            private const string KeyTradeId = "trade/id";
            private const string KeyTransactionId = "transaction-id";
            private const string KeyTradeResults = "trade-results";

            /// <summary>
            /// This fixed trade/company pair is appended to the arguments of both finish overloads.
            /// </summary>
            private static readonly Pair companyPair = new Pair(Edn.Kw("trade", "company"), Edn.Kw("company", "meldenex"));

            /// <summary>
            /// One entry in the trade-results list returned by the batch finish call.
            /// </summary>
            public class TradeResult
            {
                [CommField(KeyResult, null, PullGroup.Basic)]
                public Result result;

                [CommField(KeyMsg, null, PullGroup.Basic)]
                public string msg;

                [CommField(KeyTradeId, null, PullGroup.Basic)]
                public string tradeId;
            }

            [CommField(KeyTradeResults, null, PullGroup.Basic)]
            public TradeResult[] tradeResults;

            [CommField(KeyResult, null, PullGroup.Basic)]
            public Result result;

            public static IObservable<RespFinishTrade> Pull(PayTrade trade)
            {
                // The single-trade finish asks only for result and msg at top level. It sends the
                // trade's own key/values followed by the company pair.
                var payload = Payload.Create("trade/finish", EdnHelper.KwVector(new[] { KeyResult, KeyMsg }), PayTrade.AsKeyValues(trade).Append(companyPair));
                return RootTokenComm.PostEdnRequest(url, payload, true, null, false)
                    .Select(json => JsonSmartParser.Parse<RespFinishTrade>(json));
            }

            /// <summary>
            /// Batch finish: the pattern asks for the top-level result and, under trade-results,
            /// each trade's result, msg, id and transaction-id. The trades, channel and optional
            /// receipt are all flattened by PayTrade.AsKeyValues before the company pair is added.
            /// </summary>
            public static IObservable<RespFinishTrade> Pull(PayTrade[] trades, PayChannel payChannel, IReceipt receipt = null)
            {
                var pullPattern = EdnHelper.KwVector(new[] { KeyResult },
                    new Edn[] { EdnHelper.KwMap(KeyTradeResults, EdnHelper.KwVector(new[] { KeyResult, KeyMsg, KeyTradeId, KeyTransactionId })) });
                var payload = Payload.Create("trade/finish", pullPattern, PayTrade.AsKeyValues(trades, payChannel, receipt).Append(companyPair));
                return RootTokenComm.PostEdnRequest(url, payload, true, null, false)
                    .Select(json => JsonSmartParser.Parse<RespFinishTrade>(json));
            }
        }

        public class RespQueryTrade
        {
            /// <summary>
            /// Server keywords status/unpaid and status/paid map to 1 and 2. unknown = 0 has no
            /// keyword and is the enum's default value.
            /// </summary>
            public enum TradeStatus
            {
                unknown = 0,
                [CommField("status/unpaid", null, PullGroup.Basic)]
                unpaid = 1,
                [CommField("status/paid", null, PullGroup.Basic)]
                paid = 2,
            }

            [CommField("trade/status", null, PullGroup.Basic)]
            public TradeStatus Status;

            public static IObservable<RespQueryTrade> Pull(string tradeId)
            {
                // Asks only for trade/status, passing the id under trade/id after ToEUUID converts
                // it.
                var payload = Payload.Create("trade/query", EdnHelper.Vector(new Edn[] { EdnHelper.ParseKw("trade/status") }),
                    new Pair[] { EdnHelper.KwPair("trade/id", EdnHelper.ToEUUID(tradeId)) });
                return RootTokenComm.PostEdnRequest(url, payload, true, null, false)
                    .Select(json => JsonSmartParser.Parse<RespQueryTrade>(json));
            }
        }

        /// <summary>
        /// Outcome keywords shared by the finish replies, both top-level and per trade. unknow = 0
        /// has no keyword and is the default value.
        /// </summary>
        public enum Result
        {
            unknow = 0,
            [CommField("ok", null, PullGroup.Basic)]
            ok = 1,
            [CommField("trade-not-exist", null, PullGroup.Basic)]
            tradeNotExist = 2,
            [CommField("verify-time-out", null, PullGroup.Basic)]
            verifyTimeOut = 3,
            [CommField("verify-fail", null, PullGroup.Basic)]
            verifyFail = 4,
            [CommField("receipt-repeat", null, PullGroup.Basic)]
            receiptRepeat = 5,
            [CommField("product-id-not-match", null, PullGroup.Basic)]
            productIdNotMatch = 6,
            [CommField("finished", null, PullGroup.Basic)]
            finish = 7,
        }
    }
}
