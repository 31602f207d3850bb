/*
 * Builds EDN request payloads for a game-record service, posts them through
 * RootTokenComm.PostEdnRequest and returns each call as an IObservable whose JSON reply is parsed
 * into RecordData, a record id string or a success flag. The query methods pull record headers,
 * label data or video data by user, by record id, or by game id and position. The write methods
 * upload a local record file, save a game position as a record, add or remove labels, and clear
 * recent records. Label enum values are sent as keywords built from their CommField bind names.
 * All calls share the host constant and the two timeout options.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Nornerio.CoreData.Pattern;
using Nornerio.CoreData.Pattern.Extends;
using Zalnotia;
using Components.Extend;
using Components.GameRecord;
using UniRx;
using GameBase.Http;
using Components.Parsers.Json;
using Nornerio.Protocol.HTTP;
using LitJson;
using System.IO;
using Nornerio.Bamboo;

namespace Home
{
    /// <summary>
    /// Per-label counts, each field bound by CommField to a label.type key of a record's
    /// label-count data.
    /// </summary>
    public class RecordLabelCount
    {
        [CommField("label.type/upload")]
        public int Upload;
        [CommField("label.type/share")]
        public int Share;
        [CommField("label.type/star")]
        public int Star;
    }

    public class RecordStyle
    {
        [CommField("style")]
        public string Style;
        [CommField("weight")]
        public int Weight;
        [CommField("text")]
        public string Text;
    }

    public class GameRecordComm
    {
        private const string host = "https://gamerecord.example";
        /// <summary>
        /// Both options share the first 2-second value and differ only in the second one, 15
        /// seconds here against 5 below; the short one is used only by label changes and by
        /// clearing recent records.
        /// </summary>
        private static HttpTimeoutOption longTimeoutOption = new HttpTimeoutOption(TimeSpan.FromSeconds(2), TimeSpan.FromSeconds(15));
        private static HttpTimeoutOption shortTimeoutOption = new HttpTimeoutOption(TimeSpan.FromSeconds(2), TimeSpan.FromSeconds(5));

        #region Query
        /// <summary>
        /// Pulls every header key for the user's records of the game-video and new-game-video types
        /// that carry the given label. A reply that parses to null becomes an empty array here,
        /// while GetRecentRecords and BatchGetLabelInfo pass null on.
        /// </summary>
        public static IObservable<RecordData[]> GetRecordList(string userName, RecordLabelType recordType)
        {
            var pullString = Payload.Create("record-list",
                EdnHelper.KwVector(RecordData.allHeaderHeys),
                new Pair("target-user".Kw("name"), userName.NewEString()),
                new Pair("record".Kw("type"), new Edn[] { "record.type".Kw("game-video"), "record.type".Kw("new-game-video") }.SetOf()),
                new Pair("label".Kw("type"), Components.Extend.ExtendCommField.GetCommField(recordType).GetBindName().ToKw()));

            return RootTokenComm.PostEdnRequest(host, pullString, timeoutOption: longTimeoutOption)
                .Select(ret => JsonSmartParser.Parse<RecordData[]>(ret) ?? new RecordData[] { });
        }

        public static IObservable<RecordData[]> GetRecentRecords(string userName)
        {
            var pullString = Payload.Create("recent-records",
                EdnHelper.KwVector(RecordData.allHeaderHeys),
                new Pair("target-user".Kw("name"), userName.NewEString()));
            return RootTokenComm.PostEdnRequest(host, pullString, timeoutOption: longTimeoutOption)
                .Select(ret => JsonSmartParser.Parse<RecordData[]>(ret));
        }

        public static IObservable<RecordData[]> BatchGetLabelInfo(IEnumerable<string> record_ids)
        {
            // One batch request with a record-by-id entry per id, each pulling only type, id,
            // label count and labels; an empty id sequence sends an empty batch.
            var pullString = Payload.CreateBatch("record-by-id", EdnHelper.KwVector(new[]
            {
                    "record/type",
                    "record/id",
                    "record/label-count",
                    "record/labels"
            }), record_ids.Select(id => new Pair[]
            {
                    new Pair("record".Kw("id"),id.NewEString())
            }).ToArray());
            return RootTokenComm.PostEdnRequest(host, pullString, timeoutOption: longTimeoutOption)
                .Select(ret => JsonSmartParser.Parse<RecordData[]>(ret));
        }
        #endregion

        public static IObservable<RecordData> GetVideoData(RecordData data)
        {
            // A record without an id is looked up by game id and position instead, and that
            // request pulls only game id, position and video data, so label fields are missing
            // from its result.
            if (data.id == null)
                return RecordByGameId(data.gameId, data.gamePos);

            var pull = new[] { "record/id", "video/data", "record/label-count", "record/labels" };
            return QueryRecordInfo(data.id, pull, longTimeoutOption);
        }

        public static IObservable<RecordData> GetFullRecord(string recordId)
        {
            // The pull list is every header key plus video/data, each parsed into a keyword.
            var pull = EdnHelper.Vector(RecordData.allHeaderHeys.Append("video/data").Select(EdnHelper.ParseKw).ToArray());
            return RecordById(recordId, pull, longTimeoutOption);
        }

        #region Raw http request
        private static IObservable<RecordData> QueryRecordInfo(string record_id, string[] query_info, HttpTimeoutOption timeoutOption = null)
        {
            return RecordById(record_id, EdnHelper.KwVector(query_info), timeoutOption);
        }

        private static IObservable<RecordData> RecordById(string recordId, Edn pullInfo, HttpTimeoutOption timeoutOption)
        {
            var pullString = Payload.Create("record-by-id", pullInfo, new Pair("record".Kw("id"), recordId.NewEString()));
            return RootTokenComm.PostEdnRequest(host, pullString, timeoutOption: timeoutOption)
                .Select(r => JsonSmartParser.Parse<RecordData>(r));
        }

        private static IObservable<RecordData> RecordByGameId(string gameId, int gamePos)
        {
            var pull = EdnHelper.KwVector("game/id", "game/pos", "video/data");
            var pullString = Payload.Create("record-by-game-id", pull,
                new Pair("game".Kw("id"), gameId.NewEString()),
                new Pair("game".Kw("pos"), gamePos.NewEInteger()));
            return RootTokenComm.PostEdnRequest(host, pullString, timeoutOption: longTimeoutOption)
                .Select(r => JsonSmartParser.Parse<RecordData>(r));
        }

        public static IObservable<string> UploadRecord(GameRecordData record, RecordLabelType[] labels)
        {
            // Null labels send an empty label set. The record map is built while the payload is
            // created, so the record file is read when UploadRecord is called, not when the
            // observable is subscribed.
            var types = labels?.Select(l => Components.Extend.ExtendCommField.GetCommField(l).GetBindName().ToKw()).ToArray() ?? new Edn[] { };

            var pull = Payload.Create(
                "upload-record",
                EdnHelper.KwVector("record/id"),
                new Pair(Edn.Kw(null, "record"), UploadRecordPull(record)),
                new Pair("label".Kw("types"), types.SetOf()));

            return RootTokenComm.PostEdnRequest(host, pull, timeoutOption: longTimeoutOption)
                    .Select(ret => (string)JsonMapper.ToObject(ret)["record/id"]);
        }

        public static IObservable<string> SaveRecord(RecordData record, RecordLabelType[] labels)
        {
            var types = labels?.Select(l => Components.Extend.ExtendCommField.GetCommField(l).GetBindName().ToKw()).ToArray() ?? new Edn[] { };

            // Only the game id and position are sent with the labels, with no video data; the
            // server's record id is returned as with UploadRecord.
            var pull = Payload.Create(
                "save-record",
                EdnHelper.KwVector("record/id"),
                new Pair("game".Kw("id"), record.gameId.NewEString()),
                new Pair("game".Kw("pos"), record.gamePos.NewEInteger()),
                new Pair("label".Kw("types"), types.SetOf()));

            return RootTokenComm.PostEdnRequest(host, pull, timeoutOption: longTimeoutOption)
                    .Select(ret => (string)JsonMapper.ToObject(ret)["record/id"]);
        }

        public static IObservable<bool> MarkRecord(string record_id, bool mark, string label)
        {
            return BatchMarkRecord(new[] { record_id }, mark, label);
        }

        public static IObservable<bool> BatchMarkRecord(string[] ids, bool mark, string label)
        {
            // The mark flag picks the action name, and with no pull (ENull) each id becomes one
            // batch entry carrying the label keyword and that id.
            string action = mark ? "add-label" : "delete-label";

            var pull = Payload.CreateBatch(action, Edn.ENull, ids.Select(id => new Pair[]
            {
                new Pair("label".Kw("type"), label.ToKw()),
                new Pair("record".Kw("id"), id.NewEString())
            }).ToArray());

            return RootTokenComm.PostEdnRequest(host, pull, timeoutOption: shortTimeoutOption).Select(r =>
            {
                // True only when every reply entry has the result "success"; an empty reply array
                // also gives true, because All is true on an empty sequence.
                return JsonMapper.ToObject<LegacyResp[]>(r).All(a => a.Succ);
            });
        }

        public static IObservable<bool> ClearRecentRecords(string gameId)
        {
            // A null gameId sends the request with no game id pair at all.
            IEnumerable<Pair> pairs = gameId != null
                ? new[] { new Pair("game".Kw("id"), gameId.NewEString()) }
                : Enumerable.Empty<Pair>();
            var pull = Payload.Create("delete-recent-records",
                Edn.ENull,
                pairs);
            return RootTokenComm.PostEdnRequest(host, pull, timeoutOption: shortTimeoutOption).Select(r =>
            {
                return JsonMapper.ToObject<LegacyResp>(r).Succ;
            });
        }

        /// <summary>
        /// Removes every "3D" substring and then lowercases, so "AB3DX" becomes "abx"; the result
        /// is used as the game.type keyword name.
        /// </summary>
        private static string sign_c2s(string gamesign) => gamesign.Replace("3D", "").ToLower();
        private static Edn UploadRecordPull(GameRecordData record)
        {
            // The whole file is read into memory and Base64-encoded into video/data; a missing
            // file throws here, during the UploadRecord call.
            var data = Convert.ToBase64String(File.ReadAllBytes(record.FilePath));
            var userName = record.UserName;
            var gameId = sign_c2s(record.GameSign);
            var wuXin = record.Score;
            var saveTime = record.SaveTime;

            var pull = new List<Tuple<Edn, Edn>>
            {
                Tuple.Create("record".Kw("type") as Edn, "record.type".Kw("game-video")),
                Tuple.Create("video".Kw("data") as Edn, data.NewEString()),
                Tuple.Create("game".Kw("type") as Edn, "game.type".Kw(gameId)),
                Tuple.Create("game".Kw("server") as Edn, record.ServerName.NewEString()),
                Tuple.Create("server".Kw("bet") as Edn, record.Multiply.NewEInteger()),
                Tuple.Create("game".Kw("wuxing") as Edn, wuXin.NewEInteger()),
                Tuple.Create("game".Kw("score") as Edn, record.Score.NewEInteger()),
                Tuple.Create("game".Kw("finish-time") as Edn, saveTime.ToEpochTime().NewEInteger()),
                Tuple.Create("game".Kw("player") as Edn, userName.NewEString()),
                Tuple.Create("server".Kw("type") as Edn, record.Header.ServerType.GetBindName().ToKw()),
                Tuple.Create("game".Kw("sub-index") as Edn, record.Header.SubGameIndex.NewEInteger())
            };

            var styles = record.Header.Styles;
            // The styles key is sent only when there is at least one style, as a vector of
            // keywords in the header's order.
            if (styles != null && styles.Length > 0)
                pull.Add(Tuple.Create("game".Kw("styles") as Edn,
                    Edn.VecOf(styles.Select(s => s.Style.ToKw()).ToArray())));

            return Edn.MapOf(pull.ToArray());
        }

        /// <summary>
        /// Reply shape for label and clear calls; any result other than "success", null included,
        /// counts as failure.
        /// </summary>
        private struct LegacyResp
        {
            public string result;
            public bool Succ => result == "success";
        }

        #endregion


    }
}
