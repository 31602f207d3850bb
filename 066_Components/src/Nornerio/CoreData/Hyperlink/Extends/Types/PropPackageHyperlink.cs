using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Hyperlink.Extends.Types {
    /// <summary>
    /// 道具包，propId 为空时打开整个包
    /// </summary>
    public class PropPackageHyperlink : AHyperlink {
        [CommField("hyperlink/prop-id")]
        public string propId;

        public PropPackageHyperlink() {
            Type = HyperlinkType.Package;
        }
    }
}
