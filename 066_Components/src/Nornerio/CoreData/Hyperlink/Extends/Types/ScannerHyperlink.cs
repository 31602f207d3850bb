namespace Nornerio.CoreData.Hyperlink.Extends.Types {
    /// <summary>
    /// 打开扫一扫，没有参数
    /// </summary>
    public class ScannerHyperlink : AHyperlink {
        public ScannerHyperlink() {
            Type = HyperlinkType.Scanner;
        }
    }
}
