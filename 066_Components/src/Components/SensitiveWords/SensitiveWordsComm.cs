/*
 * Asks a remote filter service whether a text holds sensitive words, sending an EDN pull query and
 * reading the answer into SensitiveWordsData. The request names the query sensitive/info and puts
 * the text under sensitive/origin. The pull vector lists the four keys that the data class maps
 * through CommField. The async method fetches the user token first and then sends the request with
 * the short timeout, and the observable wrapper delivers its result on the main thread.
 */
using Components.Network;
using GameBase.Http;
using Nornerio.CoreData.Pattern;
using Nornerio.Protocol.HTTP;
using Nornerio.Protocol.PullAPI;
using Nornerio.Protocol.ResponseProtocol;
using Zalnotia;
using static Zalnotia.Edn;
using System;
using System.Threading.Tasks;
using UniRx;

namespace Components.SensitiveWords
{
    public class SensitiveWordsData
    {
        [CommField("sensitive/origin")] public string Origin;
        [CommField("sensitive/contains?")]  public bool   Contains;
        [CommField("sensitive/words")]  public string[] SensitiveWords;
        [CommField("sensitive/treated")]  public string Treated;
    }

    public class SensitiveWordsFilterRequest : APullRequest, ITypedDataResponse<SensitiveWordsData>
    {
        public SensitiveWordsFilterRequest(Uri uri, 
            string sensitiveOrigin,
            EVector pull, string token, AcceptType acceptType) : base(uri, Kw("sensitive", "info") as EKeyword, MapOf(new Tuple<Edn, Edn>(Kw("sensitive", "origin"), NewEString(sensitiveOrigin))) as EMap, pull, token, acceptType)
        {
        }


        /// <summary>
        /// Any status code other than 200 becomes the returned exception.
        /// </summary>
        public Exception Validate(IHttpResponse response)
        {
            return ResponseValidationFailedException.BuildWhenStatusCodeNot200(response);
        }
    }

    public class SensitiveWordsComm
    {

        private const string SensitiveApiUrl = "https://filter.example/sensitive-word/";

        public static async Task<SensitiveWordsData> SensitiveWordsFilterAsync(string origin)
        {
            // The token has to be fetched before the request is built, because the request
            // constructor takes it.
            var token = await App.dataUpdater.GetUserTokenAsync();

            return await CommMiddleware.StandardRequire<SensitiveWordsData>(
                new SensitiveWordsFilterRequest(new Uri(SensitiveApiUrl), origin,
                    Parse("[:sensitive/contains? :sensitive/origin :sensitive/words :sensitive/treated]")
                        as EVector,
                    token, AcceptType.Edn), CommMiddleware.ShortTimeout);
        }

        public static IObservable<SensitiveWordsData> SensitiveWordsFilter(string origin)
        {
            return SensitiveWordsFilterAsync(origin).ToObservable().ObserveOnMainThread();
        }
    }
}
