namespace Nornerio.CoreData.Hyperlink.Extends.Types {
    /// <summary>
    /// 音乐盒，没有参数
    /// </summary>
    public class MusicBoxHyperlink : AHyperlink {
        public MusicBoxHyperlink() {
            Type = HyperlinkType.MusicBox;
        }
    }
}
