using Nornerio.CoreData.Hyperlink.Extends;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Hyperlink
{
    /// <summary>
    /// 超链接。具体的类由 hyperlink/type 决定，每个类在构造时设好自己的 Type。
    /// </summary>
    [IdMapper
    (
        "hyperlink/type",
        new object[]
        {
            HyperlinkType.Audio,               typeof(AudioHyperlink),
            HyperlinkType.Text,                typeof(TextHyperlink),
            HyperlinkType.Game,                typeof(GameHyperlink),
            HyperlinkType.User,                typeof(UserHyperlink),
            HyperlinkType.Store,               typeof(StoreHyperlink),
            HyperlinkType.GameSkill,           typeof(GameSkillHyperlink),
            HyperlinkType.Url,                 typeof(UrlHyperlink),
            HyperlinkType.InteractiveSender,   typeof(InteractiveSenderHyperlink),
            HyperlinkType.EffectShow,          typeof(EffectShowHyperlink),
            HyperlinkType.Guide,               typeof(GuideHyperlink),
            HyperlinkType.CustomerService,     typeof(CustomerServiceHyperlink),
            HyperlinkType.Transportation,      typeof(TransportationHyperlink),
            HyperlinkType.Authentication,      typeof(AuthenticationHyperlink),
            HyperlinkType.Share,               typeof(ShareHyperlink),
            HyperlinkType.Position,            typeof(PositionHyperlink),
            HyperlinkType.EmotionAtmosphere,   typeof(EmotionAtmosphereHyperlink),
            HyperlinkType.AvatarAnim,          typeof(AvatarAnimHyperlink),
            HyperlinkType.Combine,             typeof(CombineHyperlink),
            HyperlinkType.Submit,              typeof(SubmitHyperlink),
            HyperlinkType.InteractiveResponse, typeof(InteractiveResponseHyperlink),
            HyperlinkType.UIRewardEffect,      typeof(UIRewardEffectHyperlink),
            HyperlinkType.VersionUpdate,       typeof(VersionUpdateHyperlink),
            HyperlinkType.ExitApp,             typeof(ExitAppHyperlink),
            HyperlinkType.Clipboard,           typeof(ClipboardHyperlink),
            HyperlinkType.TrashTalk,           typeof(TrashTalkHyperlink),
            HyperlinkType.DailySign,           typeof(DailySignHyperlink),
            HyperlinkType.TaskList,            typeof(TaskListHyperlink),
            HyperlinkType.Prop,                typeof(PropHyperlink),
            HyperlinkType.PropBuy,             typeof(PropBuyHyperlink),
            HyperlinkType.Seed,                typeof(SeedHyperlink),
            HyperlinkType.Package,             typeof(PropPackageHyperlink),
            HyperlinkType.Record,              typeof(RecordHyperlink),
            HyperlinkType.MessageSender,       typeof(MessageSenderHyperlink),
            HyperlinkType.MessageContents,     typeof(MessageContentsHyperlink),
            HyperlinkType.RankBoard,           typeof(RankBoardHyperlink),
            HyperlinkType.PayVerification,     typeof(PayVerificationHyperlink),
            HyperlinkType.SeedSelector,        typeof(SeedSelectorHyperlink),
            HyperlinkType.Scanner,             typeof(ScannerHyperlink),
            HyperlinkType.MusicBox,            typeof(MusicBoxHyperlink),
            HyperlinkType.RecordManager,       typeof(RecordManagerHyperlink),
            HyperlinkType.RealTimeCommunication, typeof(RealTimeCommunicationHyperlink),
            HyperlinkType.ScoreBoard,          typeof(ScoreBoardHyperlink),
            HyperlinkType.PropUse,             typeof(PropUseHyperlink),
            HyperlinkType.PropRecycle,         typeof(PropRecycleHyperlink),
            HyperlinkType.PropTransfer,        typeof(PropTransferHyperlink),
            HyperlinkType.PropCancelTransfer,  typeof(PropCancelTransferHyperlink),
            HyperlinkType.PropAcceptTransfer,  typeof(PropAcceptTransferHyperlink),
            HyperlinkType.ReceiveRedPacket,    typeof(ReceiveRedPacketHyperlink),
        },
        typeof(UnknownHyperlink)
    )]
    public interface IHyperlink
    {
    }
}
