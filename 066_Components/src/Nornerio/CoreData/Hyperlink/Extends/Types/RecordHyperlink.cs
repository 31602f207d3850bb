using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Hyperlink.Extends.Types {
    /// <summary>
    /// 记录（录像）：target 选出录像，action 是对它做的事
    /// </summary>
    public class RecordHyperlink : AHyperlink {
        public enum Target {
            [UnknownField]
            Unknown = 0,

            [CommField("record.target/code")]
            ServerRecord = 1,

            [CommField("record.target/local-latest")]
            LocalRecord = 2,
        }

        public enum Action {
            [UnknownField]
            Unknown = 0,

            [CommField("record.action/play")]
            Play = 1,

            PlayGalleryInline = 2,

            [CommField("record.action/delete")]
            Delete = 3,

            [CommField("record.action/add-label")]
            UpdateOwnersFavorite = 4,

            UpdateOwnersLabel = 5,

            [CommField("record.action/upload")]
            Upload = 6,

            [CommField("record.action/share")]
            Share = 7,
        }

        [CommField("record/record-code")]
        public string recordCode;

        [CommField("record/action")]
        public Action action;

        [CommField("record/target")]
        public Target target;

        [CommField("record/label")]
        public string label;

        public RecordHyperlink() {
            Type = HyperlinkType.Record;
        }
    }
}
