/*
 * Unity component that checks voice clips for several card and tile game types across regions and
 * both sex tags. Start loads a region table from an addressable text asset and parses it into
 * SupportRegionMap, which the test-case builders read, so the ClickMe entry points depend on that
 * load having finished. Each run builds fresh TestCase objects and tailors them for one of two
 * checks: the mapping check uses each game's own regions, no replacement and _missingResource,
 * while the runtime check uses every region, replacement on and RuntimeMissingRes. RunTestCases
 * then releases and preloads the voice manager for every region and sex pair, fetches each
 * description or answers it with a placeholder if it is listed as missing, and logs one pass or
 * error line per case.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Cheers;
using Common;
using Nornerio.ClojureTool;
using Nornerio.ResourceManager;
using Nornerio.ResourceManager.Unity;
using UnityEngine;

namespace AppIntegrated.Test
{
    public class VoiceResourceTests : MonoBehaviour
    {        
        private const string LogTag = "VoiceResourceTests";
        private const string Male = "male";
        private const string Female = "female";

        /// <summary>
        /// Parsed Clojure data from the region asset, null until Start's load completes. It is
        /// looked up by game keys such as "byzp" and "poker", and each entry's value is flattened
        /// as a list of region code strings.
        /// </summary>
        private object SupportRegionMap;

        /// <summary>
        /// Sex tags every test case iterates; they are also the inner keys of the missing-resource
        /// tables, so a tag without an entry there has all its descriptions fetched.
        /// </summary>
        private static readonly string[] SexTags = { Female, Male };

        private static readonly string[] ZiPaiRanks = {
            "一", "二", "三", "四", "五", "六", "七", "八", "九", "十"
        };

        /// <summary>
        /// Builds each suit-rank phrase, "小一" through "小十" then "大一" through "大十", followed by six
        /// action words, 26 entries in all. Static readonly initializers run in textual order, so
        /// ZiPaiRanks must stay above this line or it would still be null here.
        /// </summary>
        private static readonly string[] ZiPaiDescriptions = new[] { "小", "大" }.SelectMany(suit => ZiPaiRanks.Select(rank => suit + rank))
                .Concat(new[] { "吃", "碰", "比", "胡", "摸胡", "黄牌" }).ToArray();

        /// <summary>
        /// A getter, so a new array is built on each access; the 26 shared phrases plus four gives
        /// 30 descriptions.
        /// </summary>
        private static string[] BYZPDescriptions => ZiPaiDescriptions.Concat(new[] { "扫", "过扫", "开舵", "扫穿" }).ToArray();

        /// <summary>
        /// The same 26 shared phrases plus three, 29 descriptions.
        /// </summary>
        private static string[] PHZDescriptions => ZiPaiDescriptions.Concat(new[] { "提", "跑", "畏" }).ToArray();

        private const string 比 = "比";
        /// <summary>
        /// Built from MahjongDescriptions and 杠开; as a getter it reads the static field only after
        /// type initialization, so its position above MahjongDescriptions is harmless.
        /// </summary>
        private static string[] NCMJDescriptions => MahjongDescriptions.Add(杠开);
        private const string _6筒噢5筒 = "6筒噢5筒";
        private const string _7筒7筒 = "7筒7筒";
        private const string _1条1条 = "1条1条";
        private const string 五万有人胡不 = "五万有人胡不";
        private static readonly string[] HuNanMissingTiles = { _6筒噢5筒, _7筒7筒, _1条1条, 五万有人胡不 };
        private static readonly string[] HuNanMissingWinTypes = {地胡, 天胡, 抢杠, 六六顺, 板板胡, 超豪华七巧对, 杠上开花, 杠上炮, 海底捞月, 豪华七巧对, 将将胡, 碰碰胡, 清一色, 七小对, 全求人, 缺一色, 三同, 四喜, 一枝花 };

        /// <summary>
        /// Named constants give the description lists and the missing-resource tables one spelling;
        /// a misspelled name fails to compile, while a misspelled literal would just never match.
        /// </summary>
        private const string 胡 = "胡";
        private const string 黄牌 = "黄牌";
        private const string 一枝花 = "一枝花";
        private const string 地胡 = "地胡";
        private const string 天胡 = "天胡";
        private const string 抢杠 = "抢杠";
        private const string 六六顺 = "六六顺";
        private const string 板板胡 = "板板胡";
        private const string 将将胡 = "将将胡";
        private const string 碰碰胡 = "碰碰胡";
        private const string 超豪华七巧对 = "超豪华七巧对";
        private const string 豪华七巧对 = "豪华七巧对";
        private const string 七小对 = "七小对";
        private const string 杠上开花 = "杠上开花";
        private const string 杠上炮 = "杠上炮";
        private const string 海底捞月 = "海底捞月";
        private const string 清一色 = "清一色";
        private const string 缺一色 = "缺一色";
        private const string 全求人 = "全求人";
        private const string 三同 = "三同";
        private const string 四喜 = "四喜";
        private const string 杠开 = "杠开";


        /// <summary>
        /// Mahjong phrases plus sixteen named win types, all of which also appear in the
        /// missing-resource tables.
        /// </summary>
        private static string[] CSMJDescriptions => MahjongDescriptions.Concat(new[]
        {
            六六顺, 板板胡, 超豪华七巧对, 杠上开花, 杠上炮, 海底捞月, 豪华七巧对, 将将胡, 碰碰胡, 清一色, 七小对, 全求人, 缺一色, 三同, 四喜, 一枝花
        }).ToArray();

        private const string 包牌 = "包牌";

        /// <summary>
        /// Fixed calls are followed by generated ones: scores "0分" to "115分" in steps of 5 (24
        /// values), "1墩" to "6墩", "1张" to "11张", the bare card ranks, and their "对" pairs such as
        /// "对A" or "对10". PokerCardRanks is declared below, which works only because this getter
        /// runs after static initialization.
        /// </summary>
        private static string[] PokerDescriptions => new[] {"不叫", "投降", "无主", "吊主", "方片", "梅花", "红桃", "黑桃",
                "对","拖拉机","甩","赢了",包牌,"报单","不要","过","顺子","连对","三带二","三带一","4带三","4带二","炸弹","飞机带翅膀","三顺","双顺","顺","火箭",
                "1分", "2分", "3分","倒","反","跟","压死","大你","管上","单张","对子","墩","小王","大王","一对","三个王","三梆子","四个王","炸","围子","报牌","报定",
                "摊牌吗","同意摊牌","不摊","摊牌","我来吃","我出","你出","下分","你有几张2","你有几张王","你的单张多吗","你的对子多吗","你的三张多吗","别出","你要什么牌",
                "没有","1个","2个","3个","4个","5个","6个","好的","不行","一般","很多",}.Concat(Enumerable.Range(0, 24).Select(num => ((num * 5) + "分")))
                .Concat(Enumerable.Range(1, 6).Select(count => (count) + "墩"))
                .Concat(Enumerable.Range(1, 11).Select(count => (count) + "张"))
                .Concat(PokerCardRanks)
                .Concat(PokerCardRanks.Select(rank => "对" + rank)).ToArray();

        /// <summary>
        /// Four letter ranks, then Range(2, 9) yields "2" through "10", giving 13 ranks.
        /// </summary>
        private static readonly string[] PokerCardRanks = new[] { "A", "J", "Q", "K" }.Concat(Enumerable.Range(2, 9).Select(num => num.ToString())).ToArray();

        /// <summary>
        /// Named phrases, followed by every rank of each suit: "1筒" to "9筒", then 条, then 万. The
        /// constants used here are declared further down, which is fine because consts are
        /// compile-time values, unlike static readonly fields.
        /// </summary>
        private static readonly string[] MahjongDescriptions = new[]
        {"吃","吃一个","莫急莫急我要吃","碰","碰一哈","我碰","杠","开杠",
                "补张","胡","我胡啦","自摸","等着自摸类","黄牌","地胡","天胡","抢杠",
                _2筒2筒,_4筒要不要滴,_6筒噢5筒, _7筒7筒, 也出个八筒, _9筒有人要吗,
                _1条1条,"2条没人要吧",_4条送给你吃,出个六条,
                我出一万,"出个两万","三万有人胡吗","四万送给你吃",五万有人胡不,七万七万,九万安全
        }.Concat(new[] { "筒", "条", "万" }.SelectMany(suit => Enumerable.Range(1, 9).Select(rank => (rank + suit)))).ToArray();

        private const string _2筒2筒 = "2筒2筒";
        private const string _4筒要不要滴 = "4筒要不要滴";
        private const string 也出个八筒 = "也出个八筒";
        private const string _9筒有人要吗 = "9筒有人要吗";
        private const string _4条送给你吃 = "4条送给你吃";
        private const string 出个六条 = "出个六条";
        private const string 我出一万 = "我出一万";

        private const string 三万有人胡吗 = "三万有人胡吗";
        private const string 七万七万 = "七万七万";
        private const string 九万安全 = "九万安全";

        private const string 吃一个 = "吃一个";
        private const string 莫急莫急我要吃 = "莫急莫急我要吃";
        private const string 我碰 = "我碰";
        private const string 补张 = "补张";


        /// <summary>
        /// Checks the per-game region mapping: each game's own regions, no replacement of missing
        /// clips, and _missingResource as the skip list. The completion line is logged only after
        /// every case has been awaited.
        /// </summary>
        [ClickMe]
        public async void TestResourceMapping()
        {
            await RunTestCases(MappingTestCases);
            Debug.Log(LogTag + " Resource mapping test complete.");
        }

        /// <summary>
        /// Runtime lookup check over every known region with replacement enabled, so only the
        /// entries in RuntimeMissingRes are skipped.
        /// </summary>
        [ClickMe]
        public async void TestGetAudioClip()
        {
            await RunTestCases(GetAudioClipTestCases);
            Debug.Log(LogTag + " GetAudioClip test complete.");
        }
        /// <summary>
        /// Runs all cases concurrently and logs one result per case. Each async lambda runs
        /// synchronously up to its await, and Task.WhenAll enumerates the lazy region-by-sex
        /// SelectMany there. For each pair, the release, the preload and the start of its lookups
        /// therefore happen in sequence before the next pair is released.
        /// </summary>
        private async Task RunTestCases(TestCase[] testCases)
        {
            // One-sample, one-channel, 1000 Hz placeholder. It is returned with true for
            // descriptions listed as missing, so they pass the non-null check, and it is destroyed
            // explicitly at the end because it is a Unity object created at runtime.
            var clipForWhiteList = AudioClip.Create("", 1, 1, 1000, false);
            await Task.WhenAll(testCases.Select(async testCase =>
            {
                var results = testCase.Regions.SelectMany(region => testCase.Sexes.SelectMany(sexTag =>
                {
                    // Clears whatever the previous region and sex pair loaded before preloading
                    // this pair's voices.
                    VoiceResourceManager.ReleaseResource();
                    var replaceIfMissing = testCase.ReplaceIfMissing;
                    var gameType = testCase.GameType;
                    VoiceResourceManager
                    .PreloadVoiceResource(sexTag, region, gameType);

                    // A description is fetched unless the case's MissingResource has an entry for
                    // the region, that entry has the sex tag, and its set holds the description.
                    // For example, in the mapping test region "0300" with Male skips "比" but
                    // fetches "吃".
                    return testCase.Descriptions.Select(description =>
                            !testCase.MissingResource.TryGetValue(region, out var missingSexDescription) ||
                            !missingSexDescription.TryGetValue(sexTag, out var missingDescriptions) ||
                            !missingDescriptions.Contains(description)
                            ? VoiceResourceManager.GetAudioClip(sexTag, region, description, gameType, replaceIfMissing, false) :
                            Task.FromResult((clipForWhiteList, true))
                    ).ToArray();
                }));
                var caseName = testCase.CaseName;
                // A case passes only when every returned tuple has a clip and a true flag; one
                // failure among all of its regions, sexes and descriptions logs the error for the
                // whole case.
                if ((await Task.WhenAll(results)).All(clip => clip.Item1 != null && clip.Item2))
                {
                    Debug.Log(LogTag + " " + caseName + " test complete.");
                }
                else
                {
                    Debug.LogError(LogTag + " There is error in " + caseName + "!");
                }
            }));
            // Releases the last pair's preload once every case has finished.
            VoiceResourceManager.ReleaseResource();
            Destroy(clipForWhiteList);
        }

        /// <summary>
        /// TestCases creates new objects on each access, so overwriting Regions, ReplaceIfMissing
        /// and CaseName here does not affect the mapping variant. Each case gets its own
        /// RuntimeMissingRes dictionary, and CaseName becomes, for example, "BYZP GetAudioClip".
        /// </summary>
        private TestCase[] GetAudioClipTestCases => TestCases.Select(testCase =>
        {
            testCase.Regions = AllRegions;
            testCase.ReplaceIfMissing = true;
            testCase.CaseName += " GetAudioClip";
            testCase.MissingResource = RuntimeMissingRes;
            return testCase;
        }).ToArray();

        /// <summary>
        /// Flattens the region lists of every game key into one list, adds "1000" and "4300",
        /// removes duplicates and sorts, so a region listed under several games appears once. Needs
        /// SupportRegionMap to be loaded.
        /// </summary>
        private string[] AllRegions => ClojureObjectConverter.CastMap(SupportRegionMap).Cast<clojure.lang.IMapEntry>()
            .SelectMany(tagToRegions => ClojureObjectConverter.CastEnumerable(tagToRegions.val()))
            .Select(region => (string)region)
            .Concat(new[] { "1000", "4300" })
            .Distinct()
            .OrderBy(region => region)
            .ToArray();

        /// <summary>
        /// Keeps each game's own region list and gives every case the same shared _missingResource
        /// instance.
        /// </summary>
        private TestCase[] MappingTestCases => TestCases.Select(testCase =>
        {
            testCase.ReplaceIfMissing = false;
            testCase.CaseName += " mapping";
            testCase.MissingResource = _missingResource;
            return testCase;
        }).ToArray();

        /// <summary>
        /// Five cases, each keyed into SupportRegionMap by its game name; the Poker case runs with
        /// GameType.PDK and the ZiPai case with GameType.PHZ. Sexes is filled in afterwards so all
        /// cases use both tags.
        /// </summary>
        private TestCase[] TestCases => new[]
        {
            new TestCase
            {
                CaseName = GameType.BYZP.ToString(),
                Regions = CastStringArray(ClojureObjectConverter.Get(SupportRegionMap, "byzp")),
                Descriptions = BYZPDescriptions,
                GameType = GameType.BYZP
            },
            new TestCase
            {
                CaseName = "ZiPai",
                Regions = CastStringArray(ClojureObjectConverter.Get(SupportRegionMap, "zipai")),
                Descriptions = PHZDescriptions,
                GameType = GameType.PHZ
            },
            new TestCase
            {
                CaseName = GameType.NCMJ.ToString(),
                Regions = CastStringArray(ClojureObjectConverter.Get(SupportRegionMap, "ncmj")),
                Descriptions = NCMJDescriptions,
                GameType = GameType.NCMJ
            },
            new TestCase
            {
                CaseName = "Mahjong",
                Regions = CastStringArray(ClojureObjectConverter.Get(SupportRegionMap, "mahjong")),
                Descriptions = CSMJDescriptions,
                GameType = GameType.CSMJ
            },
            new TestCase
            {
                CaseName = "Poker",
                Regions = CastStringArray(ClojureObjectConverter.Get(SupportRegionMap, "poker")),
                Descriptions = PokerDescriptions,
                GameType = GameType.PDK
            },
        }.Select(testCase =>
        {
            testCase.Sexes = SexTags;
            return testCase;
        }).ToArray();

        /// <summary>
        /// Loads the region table asset, parses its text as Clojure data and disposes the resource
        /// once the text has been read. Until this completes SupportRegionMap stays null and the
        /// test-case builders have no region data.
        /// </summary>
        private async void Start()
        {
            // The cast selects the string overload for the null first argument.
            IResource regionRes = new UnityAddressableProvider().GetResource((string)null, "support-announcement-region");
            SupportRegionMap = Clj.Read((await ExtendResource.ResourceAsync<TextAsset>(regionRes)).text);
            ((IDisposable)regionRes).Dispose();
        }

        /// <summary>
        /// Each element is cast to string, so a non-string element in the region data throws
        /// InvalidCastException.
        /// </summary>
        private string[] CastStringArray(object data)
            => ClojureObjectConverter.CastEnumerable(data).Select(r => (string)r).ToArray();

        /// <summary>
        /// Descriptions expected to be absent in the mapping test, keyed by region code, then by
        /// sex tag. A region not listed here, or a sex tag missing under a region, has every
        /// description fetched. For example, "0102" Female skips all the named win types, while
        /// Male skips only a few tile phrases, 比 and 三同.
        /// </summary>
        private readonly Dictionary<string, Dictionary<string, HashSet<string>>> _missingResource = new Dictionary<string, Dictionary<string, HashSet<string>>>{
            {"0000", new Dictionary<string, HashSet<string>>{
              { Male, new HashSet<string>{一枝花, 杠开} },
              { Female, new HashSet<string>{一枝花, 杠开} },
            }},
            {"0101", new Dictionary<string, HashSet<string>>{
              { Male, new HashSet<string>{一枝花, 杠开, 包牌} },
              { Female, new HashSet<string>{一枝花, 杠开, 包牌} },
            }},
            {"0102", new Dictionary<string, HashSet<string>>{
              { Male, new HashSet<string>{_6筒噢5筒, _7筒7筒, _1条1条, 五万有人胡不, 比, 三同} },
              { Female, new HashSet<string>{_6筒噢5筒, _7筒7筒, _1条1条, 五万有人胡不, 地胡, 天胡, 抢杠, 六六顺, 板板胡, 超豪华七巧对, 杠上开花, 杠上炮, 海底捞月, 豪华七巧对, 将将胡, 碰碰胡, 清一色, 七小对, 全求人, 缺一色, 三同, 四喜, 一枝花, 比} },
            }},
            {"0103", new Dictionary<string, HashSet<string>> {
              {
                Male, new HashSet<string>{_6筒噢5筒, _7筒7筒, _1条1条, 五万有人胡不, 地胡, 天胡, 抢杠, 六六顺, 板板胡, 超豪华七巧对, 杠上开花, 杠上炮, 海底捞月, 豪华七巧对, 将将胡, 碰碰胡, 清一色, 七小对, 全求人, 缺一色, 三同, 四喜, 一枝花, 胡, 黄牌 }
              },
              {
                Female, new HashSet<string>{_6筒噢5筒, _7筒7筒, _1条1条, 五万有人胡不, 胡, 黄牌}
              },
            }},
            {"0104", new Dictionary<string, HashSet<string>> {
              {
                Male, new HashSet<string>{ 一枝花, 杠开, 包牌 }
              },
              {
                Female, new HashSet<string>{杠开, 包牌}
              },
            }},
            {"0107", new Dictionary<string, HashSet<string>> {
              {
                Male, new HashSet<string>{_6筒噢5筒, _7筒7筒, _1条1条, 五万有人胡不, 地胡, 天胡, 抢杠, 六六顺, 板板胡, 超豪华七巧对, 杠上开花, 杠上炮, 海底捞月, 豪华七巧对, 将将胡, 碰碰胡, 清一色, 七小对, 全求人, 缺一色, 三同, 四喜, 一枝花 }
              },
              {
                Female, new HashSet<string>{_6筒噢5筒, _7筒7筒, _1条1条, 五万有人胡不}
              },
            }},
            {"0109", new Dictionary<string, HashSet<string>> {
              {
                Male, new HashSet<string>{_6筒噢5筒, _7筒7筒, _1条1条, 五万有人胡不, 地胡, 天胡, 抢杠, 六六顺, 板板胡, 超豪华七巧对, 杠上开花, 杠上炮, 海底捞月, 豪华七巧对, 将将胡, 碰碰胡, 清一色, 七小对, 全求人, 缺一色, 三同, 四喜, 一枝花, 比 }
              },
              {
                Female, new HashSet<string>{_6筒噢5筒, _7筒7筒, _1条1条, 五万有人胡不, 比}
              },
            }},
            {"0110", new Dictionary<string, HashSet<string>> {
              {
                Male, new HashSet<string>{一枝花, 杠开, 包牌 }
              },
              {
                Female, new HashSet<string>{杠开, 包牌}
              },
            }},
            {"0111", new Dictionary<string, HashSet<string>> {
              {
                Male, new HashSet<string>{一枝花, 杠开, 包牌}
              },
              {
                Female, new HashSet<string>{杠开, 包牌}
              },
            }},
            {"0112", new Dictionary<string, HashSet<string>> {
              {
                Male, new HashSet<string> {_6筒噢5筒, _7筒7筒, _1条1条, 五万有人胡不, 三同}
              },
              {
                Female, new HashSet<string>{_6筒噢5筒, _7筒7筒, _1条1条, 五万有人胡不, 地胡, 天胡, 抢杠, 六六顺, 板板胡, 超豪华七巧对, 杠上开花, 杠上炮, 海底捞月, 豪华七巧对, 将将胡, 碰碰胡, 清一色, 七小对, 全求人, 缺一色, 三同, 四喜, 一枝花}
              },
            }},
            {"0113", new Dictionary<string, HashSet<string>> {
              {
                Male, new HashSet<string>{一枝花, 杠开, 包牌}
              },
              {
                Female, new HashSet<string>{杠开, 包牌}
              },
            }},
            {"0114", new Dictionary<string, HashSet<string>> {
              {
                Male, new HashSet<string>{一枝花, 杠开, 包牌}
              },
              {
                Female, new HashSet<string>{杠开, 包牌}
              },
            }},
            {"0115", new Dictionary<string, HashSet<string>> {
              {
                Male, new HashSet<string>{_6筒噢5筒, _7筒7筒, _1条1条, 五万有人胡不, 地胡, 天胡, 抢杠, 六六顺, 板板胡, 超豪华七巧对, 杠上开花, 杠上炮, 海底捞月, 豪华七巧对, 将将胡, 碰碰胡, 清一色, 七小对, 全求人, 缺一色, 三同, 四喜, 一枝花}
              },
              {
                Female, new HashSet<string>{_6筒噢5筒, _7筒7筒, _1条1条, 五万有人胡不 }
              }
            }},
            {"0116", new Dictionary<string, HashSet<string>> {
              {
                Male, new HashSet<string>{_6筒噢5筒, _7筒7筒, _1条1条, 五万有人胡不, 三同}
              },
              {
                Female, new HashSet<string>{_6筒噢5筒, _7筒7筒, _1条1条, 五万有人胡不, 地胡, 天胡, 抢杠, 六六顺, 板板胡, 超豪华七巧对, 杠上开花, 杠上炮, 海底捞月, 豪华七巧对, 将将胡, 碰碰胡, 清一色, 七小对, 全求人, 缺一色, 三同, 四喜, 一枝花}
              },
            }},
            {"0117", new Dictionary<string, HashSet<string>> {
              {
                Male, new HashSet<string>{一枝花, 杠开, 包牌}
              },
              {
                Female, new HashSet<string>{杠开, 包牌}
              },
            }},
            {"0121", new Dictionary<string, HashSet<string>> {
              {
                Male, new HashSet<string>{_6筒噢5筒, _7筒7筒, _1条1条, 五万有人胡不, 地胡, 天胡, 抢杠, 六六顺, 板板胡, 超豪华七巧对, 杠上开花, 杠上炮, 海底捞月, 豪华七巧对, 将将胡, 碰碰胡, 清一色, 七小对, 全求人, 缺一色, 三同, 四喜, 一枝花}
              },
              {
                Female, new HashSet<string>{_6筒噢5筒, _7筒7筒, _1条1条, 五万有人胡不, 将将胡 }
              },
            }},
            {"0300", new Dictionary<string, HashSet<string>> {
              {
                Male, new HashSet<string>{比}
              },
              {
                Female, new HashSet<string>{比}
              },
            }},
            {"0301", new Dictionary<string, HashSet<string>> {
              {
                Male, new HashSet<string>{比}
              },
              {
                Female, new HashSet<string>{比}
              },
            }},
            {"0304", new Dictionary<string, HashSet<string>> {
              {
                Male, new HashSet<string>{比}
              },
              {
                Female, new HashSet<string>{比}
              },
            }},
            {"0306", new Dictionary<string, HashSet<string>> {
              {
                Male, new HashSet<string>{比}
              },
              {
                Female, new HashSet<string>{比}
              },
            }},
            {"0801", new Dictionary<string, HashSet<string>> {
              {
                Male, new HashSet<string>{一枝花, 包牌}
              },
              {
                Female, new HashSet<string>{一枝花, 包牌}
              },
            }},
            {"0805", new Dictionary<string, HashSet<string>> {
              {
                Male, JiangXiMissingRes
              },
              {
                Female, JiangXiMissingRes
              },
            }},
            {"0812", new Dictionary<string, HashSet<string>> {
              {
                Male, JiangXiMissingRes
              },
              {
                Female, JiangXiMissingRes
              },
            }}
        };

        /// <summary>
        /// Shared set for "0805" and "0812", and both sex tags point at this one instance, so a
        /// change applies to all four entries. Being static, it is initialized before the instance
        /// field _missingResource that refers to it.
        /// </summary>
        private static readonly HashSet<string> JiangXiMissingRes = new HashSet<string> { _2筒2筒, _4筒要不要滴, _6筒噢5筒, 也出个八筒, _9筒有人要吗, _1条1条, _4条送给你吃, 出个六条, 我出一万, 三万有人胡吗, 五万有人胡不, 七万七万, 九万安全, 吃一个, 莫急莫急我要吃, 我碰, 补张, 胡 };

        /// <summary>
        /// Runtime skip list: once replacement is on, only 一枝花 is expected to be missing. The
        /// listed regions skip it for one sex only, and every other region from AllRegions is then
        /// added with both sexes skipping it. For example, "0102" skips it only for Female, while
        /// "1000", absent from the literal, gets entries for both tags.
        /// </summary>
        private Dictionary<string, Dictionary<string, HashSet<string>>> RuntimeMissingRes
        {
            get
            {
                var dic = new Dictionary<string, Dictionary<string, HashSet<string>>>{
                    { "0102", new Dictionary<string, HashSet<string>>{
                      {
                        Female, new HashSet<string>{一枝花}
                      },
                    }},
                    {"0103", new Dictionary<string, HashSet<string>> {
                      {
                        Male, new HashSet<string>{一枝花}
                      },
                    }},
                    {"0104", new Dictionary<string, HashSet<string>> {
                      {
                        Male, new HashSet<string>{一枝花}
                      },
                    }},
                    {"0107", new Dictionary<string, HashSet<string>> {
                      {
                        Male, new HashSet<string>{一枝花}
                      },
                    }},
                    {"0109", new Dictionary<string, HashSet<string>> {
                      {
                        Male, new HashSet<string>{一枝花}
                      },
                    }},
                    {"0110", new Dictionary<string, HashSet<string>> {
                      {
                        Male, new HashSet<string>{一枝花}
                      },
                    }},
                    {"0111", new Dictionary<string, HashSet<string>> {
                      {
                        Male, new HashSet<string>{一枝花}
                      },
                    }},
                    {"0112", new Dictionary<string, HashSet<string>> {
                      {
                        Female, new HashSet<string>{一枝花}
                      },
                    }},
                    {"0113", new Dictionary<string, HashSet<string>> {
                      {
                        Male, new HashSet<string>{一枝花}
                      },
                    }},
                    {"0114", new Dictionary<string, HashSet<string>> {
                      {
                        Male, new HashSet<string>{一枝花}
                      },
                    }},
                    {"0115", new Dictionary<string, HashSet<string>> {
                      {
                        Male, new HashSet<string>{一枝花}
                      },
                    }},
                    {"0116", new Dictionary<string, HashSet<string>> {
                      {
                        Female, new HashSet<string>{一枝花}
                      },
                    }},
                    {"0117", new Dictionary<string, HashSet<string>> {
                      {
                        Male, new HashSet<string>{一枝花}
                      },
                    }},
                    {"0121", new Dictionary<string, HashSet<string>> {
                      {
                        Male, new HashSet<string>{一枝花}
                      },
                    }},
                };
                // Except filters out the literal's keys, so listed regions keep their single-sex
                // entry and Add never meets a duplicate key, which would throw.
                TypeUtility.ForEach(AllRegions.Except(dic.Keys), region =>
                {
                    dic.Add(region, new Dictionary<string, HashSet<string>>
                    {
                      { Male, new HashSet<string>{ 一枝花 } },
                      { Female, new HashSet<string>{ 一枝花 } },
                    });
                });
                return dic;
            }
        }

        /// <summary>
        /// Settings for one game's run. MissingResource maps region code to sex tag to the
        /// descriptions answered with the placeholder, and ReplaceIfMissing is passed straight to
        /// GetAudioClip.
        /// </summary>
        private class TestCase
        {
            public string[] Sexes;
            public string[] Regions;
            public string[] Descriptions;
            public Dictionary<string, Dictionary<string, HashSet<string>>> MissingResource;
            public GameType GameType;
            /// <summary>
            /// Used only in log lines; the variant properties append a suffix to it.
            /// </summary>
            public string CaseName;
            public bool ReplaceIfMissing;
        }
    }
}
