/*
 * Lets a developer open each kind of hyperlink by hand from the Unity inspector. Values are set in
 * serialized fields, and each [ClickMe] method builds one hyperlink type from those fields and
 * passes it to App.openerHub.OpenAsync. The task that OpenAsync returns is discarded, so a click
 * returns before the opener finishes. TestCljStr skips the typed links: it parses the multiline
 * text with Clj.Read and hands the result to AppIntegrated.HyperlinkContext.OpenHyperlinks.
 */
using System;
using Cheers;
using static Components.ServerEvent.Keyword;
using Nornerio.ClojureTool;
using Nornerio.CoreData;
using Nornerio.CoreData.Games;
using Nornerio.CoreData.Hyperlink;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using Nornerio.CoreData.Hyperlink.Transportation;
using Nornerio.CoreData.Pattern.Extends;
using Nornerio.CoreData.Prop;
using UnityEngine;
using Action = System.Action;
using PositionType = Nornerio.CoreData.Hyperlink.Extends.Types.PositionHyperlink.PositionType;

namespace Components.HyperlinkOpeners {
    public class HyperlinkOpenerTest : MonoBehaviour {
        /// <summary>
        /// Selects the game type used by both game tests.
        /// </summary>
        public ServerGameType GameType = ServerGameType.ZalnoRa;

        public string serverName;
        public string serverNo;
        public long MaxRound;
        public string seedId;
        public string propId;
        public PropertyRewardType rewardType;
        public string typeName;
        public string text;
        public string url;
        public string to;
        public ActionWhenOpen actionWhenOpen;
        public long expiredAt;
        public string expiredTip;

        /// <summary>
        /// Holds the raw text that TestCljStr parses; it may describe any number of hyperlinks that
        /// HyperlinkContext accepts.
        /// </summary>
        [Multiline]
        public string cljStr;
        
        /// <summary>
        /// Turns an empty inspector string into null, so the link leaves that field unset instead
        /// of carrying "". For example, "" becomes null and "abc" stays "abc".
        /// </summary>
        private string MakeNull(string text) => string.IsNullOrEmpty(text) ? null : text;

        [ClickMe]
        public void TestCljStr() {
            AppIntegrated.HyperlinkContext.OpenHyperlinks(Clj.Read(cljStr));
        }

        [ClickMe]
        public void TestGame() {
            App.openerHub.OpenAsync(new GameHyperlink() {
                gameType = this.GameType,
                serverName = MakeNull(serverName)
            });
        }

        [ClickMe]
        public void TestGameWithFriend() {
            // Fills in the same fields as TestGame and adds a table built from serverNo and
            // MaxRound. expiredAt and expiredTip are passed as they are, without MakeNull, so an
            // empty tip stays "".
            App.openerHub.OpenAsync(new GameHyperlink() {
                gameType = this.GameType,
                serverName = MakeNull(serverName),
                serverTable = new ServerTable(){number = serverNo,maxRound = MaxRound},
                expiredAt = expiredAt,
                expiredTip = expiredTip
            });
        }

        [ClickMe]
        void TestSeed() {
            App.openerHub.OpenAsync(new SeedHyperlink() {
                seedId = MakeNull(seedId),
                ActionWhenOpen = actionWhenOpen
            });
        }

        [ClickMe]
        void TestStore() {
            // locateSeedType is null when typeName is empty; otherwise it is a one-element array
            // holding a PropType with that name.
            App.openerHub.OpenAsync(new StoreHyperlink() {
                seedId = MakeNull(seedId),
                seedRewardFilter = rewardType,
                text = MakeNull(text),
                locateSeedType = string.IsNullOrEmpty(typeName)?null:new[]{new PropType(){typeName = typeName}},
            });
        }

        [ClickMe]
        void TestProp() {
            App.openerHub.OpenAsync(new PropHyperlink() {
                propId = MakeNull(propId),
                ActionWhenOpen = actionWhenOpen,
            });
        }

        [ClickMe]
        void TestPackage() {
            App.openerHub.OpenAsync(new PropPackageHyperlink() {
                propId = MakeNull(propId),
            });
        }

        [ClickMe]
        void TestMatchThreeEffectExplosionAll() {
            App.openerHub.OpenAsync(new GameSkillHyperlink() {
                GameSkillType = GameSkillType.MatchThreeExplosionAll,
            });
        }
        [ClickMe]
        void TestMatchThreeEffectReduceTime() {
            // Sends a fixed MatchThreeReduceTime of 1000 along with the skill type.
            App.openerHub.OpenAsync(new GameSkillHyperlink() {
                GameSkillType = GameSkillType.MatchThreeReduceTime,
                MatchThreeReduceTime = 1000,
            });
        }

        [ClickMe]
        void TestUrl() {
            App.openerHub.OpenAsync(new UrlHyperlink() {
                text = MakeNull(text),
                url = MakeNull(url)
            });
        }
        
        [ClickMe]
        void TestInteractiveSender2Button() {
            // Text, Duration and Interval are fixed here, and the interaction fields come from the
            // inspector. To is passed without MakeNull, and InteractiveHyperlinkOpener treats an
            // empty To the same as null.
            App.openerHub.OpenAsync(new InteractiveSenderHyperlink() {
                InteractiveType = interactiveType,
                AgreeText = "谢谢",
                DisagreeText = "不稀罕",
                Duration = 100000,
                Interval = 10000,
                ShowEffectType = interactiveShowEffectType,
                DeskMateAvailable = interactiveDeskMateAvailable,
                AutoAccept = interactiveAutoAccept,
                To = to
            });
        }
        
        [ClickMe]
        void TestInteractiveSender1Button() {
            // Differs from the two-button test only in leaving DisagreeText unset.
            App.openerHub.OpenAsync(new InteractiveSenderHyperlink() {
                InteractiveType = interactiveType,
                AgreeText = "谢谢",
                Duration = 100000,
                Interval = 10000,
                ShowEffectType = interactiveShowEffectType,
                DeskMateAvailable = interactiveDeskMateAvailable,
                AutoAccept = interactiveAutoAccept,
                To = to
            });
        }

        /// <summary>
        /// These four fields feed only TestTransportation.
        /// </summary>
        [SerializeField] private GiftBoxType giftBoxType = GiftBoxType.Lvl1;
        [SerializeField] private string transportationApprBody = "daoju-balloon-blue";
        [SerializeField] private PositionType positionType;
        [SerializeField] private long seatIndex;
        
        [ClickMe]
        void TestTransportation() {
            // Nests a SeedHyperlink with ActionWhenOpen.Use in CompleteOpen, and sets the position
            // from positionType and seatIndex.
            App.openerHub.OpenAsync(new TransportationHyperlink() {
                CompleteOpen = new[] { new SeedHyperlink {seedId = "test-match-three-piece-theme-poker", ActionWhenOpen = ActionWhenOpen.Use}},
                AppearanceBody = transportationApprBody,
                Position = new PositionHyperlink {PosType = positionType, SeatIndex = seatIndex},
                GiftBoxType = giftBoxType,
                
            });
        }

        /// <summary>
        /// These defaults feed only TestRealNameVerify.
        /// </summary>
        [SerializeField] private bool realNameVerifyHyperlinkCloseable = true;
        [SerializeField] private string realNameVerifyHyperlinkText = "您之前提交的信息错误！";
        [ClickMe]
        void TestRealNameVerify() {
            App.openerHub.OpenAsync(new RealnameVerifyHyperlink() {
                text = realNameVerifyHyperlinkText,
                closeable = realNameVerifyHyperlinkCloseable,
            });
        }

        [ClickMe]
        void TestMusicBox() {
            App.openerHub.OpenAsync(new MusicBoxHyperlink() {});
        }

        [ClickMe]
        void TestTaskList() {
            // TaskIds is the serialized array declared at the end of the class; it is passed by
            // reference without being copied.
            App.openerHub.OpenAsync(new TaskListHyperlink() {
                TaskIds = TaskIds,
            });
        }

        [ClickMe]
        void TestTrashTalk() {
            App.openerHub.OpenAsync(new TrashTalkHyperlink() {
            });
        }
        
        [ClickMe]
        void TestDailySign() {
            App.openerHub.OpenAsync(new DailySignHyperlink() {
            });
        }
        
        [ClickMe]
        void TestRecordManager() {
            App.openerHub.OpenAsync(new RecordManagerHyperlink() {
            });
        }

        /// <summary>
        /// This link is set up entirely in the inspector and passed to OpenAsync unchanged.
        /// </summary>
        [SerializeField]
        private AudioHyperlink _audioHyperlink;
        
        [ClickMe]
        public void TestAudioHyperlink() {
            App.openerHub.OpenAsync(_audioHyperlink);
        }
        /// <summary>
        /// These interaction settings are shared by both interactive sender tests.
        /// </summary>
        [Header("交互")]public InteractiveType interactiveType = InteractiveType.Grenade;
        public bool interactiveDeskMateAvailable = true;
        public InteractiveShowEffectType interactiveShowEffectType = InteractiveShowEffectType.InteractingUserShow;
        public bool interactiveAutoAccept = true;
        [SerializeField] private string[] TaskIds;
    }
}
