/*
 * Wraps the rank board web service: each method builds a GET path under the shared base constant,
 * escapes the string arguments, fetches JSON through ObservableHttp and maps the response into a
 * typed result with JsonSmartParser. The observable is awaited directly, so callers get a Task and
 * no state is kept between calls.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Components.Parsers.Json;
using GameBase.Http;
using UniRx;

namespace Components.RankBoard
{
    public static class RankBoardComm
    {
	    public const string Url = "https://app.gamehost.example/rank-board";

		 /// <summary>
		 /// Every string path segment passes through here so that characters such as slashes or
		 /// spaces inside an id cannot split or reshape the request path.
		 /// </summary>
		 private static string EscapeURL(this string str) {
			 return GameBase.Http.WWW.EscapeURL(str);
		 }

        public static async Task<RankBoardInfo> GetRankBoardInfo(string rankId)
        {
            // Select runs the parse on the fetched JSON, so a malformed body surfaces as a parse
            // failure in the awaited Task.
            return await ObservableHttp.GetJson($"{Url}/info/{rankId.EscapeURL()}").Select(JsonSmartParser.Parse<RankBoardInfo>);
        }
        
        public static async Task<TopRanks> GetRankBoard(string rankId)
        {
            return await ObservableHttp.GetJson($"{Url}/top/{rankId.EscapeURL()}").Select(JsonSmartParser.Parse<TopRanks>);
        }
        
        public static async Task<RankUser[]> GetRankBoardUsers(string rankId)
        {
            return await ObservableHttp.GetJson($"{Url}/users/{rankId.EscapeURL()}").Select(JsonSmartParser.Parse<RankUser[]>);
        }
        
        public static async Task<SignUpInfo[]> GetSignInfos(string rankKey)
        {
            return await ObservableHttp.GetJson($"{Url}/user/{rankKey.EscapeURL()}").Select(JsonSmartParser.Parse<SignUpInfo[]>);
        }
        
        public static async Task<Rank> GetRankInfoOfUser(string rankId, string rankKey)
        {
            return await ObservableHttp.GetJson($"{Url}/rank-user/{rankId.EscapeURL()}/{rankKey.EscapeURL()}").Select(JsonSmartParser.Parse<Rank>);
        }
        
        public static async Task<Rank[]> GetRankInfoOfIndex(string rankId, long rankIndex)
        {
            // rankIndex is a number, so it is formatted straight into the path without escaping.
            return await ObservableHttp.GetJson($"{Url}/rank-index/{rankId.EscapeURL()}/{rankIndex}").Select(JsonSmartParser.Parse<Rank[]>);
        }

        /// <summary>
        /// This endpoint takes no arguments, yet it is parsed into the same SignUpInfo array type
        /// as GetSignInfos.
        /// </summary>
        public static async Task<SignUpInfo[]> GetAllSellingRankBoards()
        {
            return await ObservableHttp.GetJson($"{Url}/ranks").Select(JsonSmartParser.Parse<SignUpInfo[]>);
        }
        
        public static async Task<RankIdInfo> GetRankIdInfo(string rankId, string rankKey)
        {
            return await ObservableHttp.GetJson($"{Url}/sub-rank-id/{rankId.EscapeURL()}/{rankKey.EscapeURL()}").Select(JsonSmartParser.Parse<RankIdInfo>);
        }
    }
}
