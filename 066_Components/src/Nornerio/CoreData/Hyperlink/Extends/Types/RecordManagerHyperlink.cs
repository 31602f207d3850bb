using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Hyperlink.Extends.Types {
    /// <summary>
    /// 用户记录管理页
    /// </summary>
    public class RecordManagerHyperlink : AHyperlink {
        public enum ViewId {
            [UnknownField]
            Default = 0,

            [CommField("record-manager.view/history")]
            UserLocalNotCollect = 1,

            [CommField("record-manager.view/collection")]
            UserLocalFavorite = 2,

            [CommField("record-manager.view/shared")]
            UserPublish = 3,

            [CommField("record-manager.view/close")]
            Close = 4,
        }

        [CommField("record-manager/view")]
        public ViewId viewId;

        public RecordManagerHyperlink() {
            Type = HyperlinkType.RecordManager;
        }
    }
}
