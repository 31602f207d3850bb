/*
 * Link that carries text to copy to the clipboard and a toast tip, compared by value on those two
 * strings.
 */
using Nornerio.CoreData.Pattern;
using System;

namespace Nornerio.CoreData.Hyperlink.Extends.Types
{
    /// <summary>
    /// 复制到剪切板链接。一般进去就是复制内容到剪切板，然后给个toast然后退出应用。
    /// 这个类型的链接通常用于给出提示后用户自行用剪切板里的内容去某个三方应用粘贴。
    /// </summary>
    public class ClipboardHyperlink : AHyperlink
    {
        /// <summary>
        /// 打开后，复制到剪切板存储的文本内容
        /// </summary>
        [CommField("hyperlink/text")]
        public string Text;
        
        /// <summary>
        /// 打开超链接后，给用户Toast提示的信息内容
        /// </summary>
        [CommField("hyperlink/tip")]
        public string Tip;

        public ClipboardHyperlink()
        {
            Type = HyperlinkType.Clipboard;
        }

        public override bool Equals(object obj)
        {
            if (obj is null) { return false; }
            if (ReferenceEquals(this, obj)) { return true; }
            if (obj.GetType() != this.GetType()) { return false; }
            return Equals((ClipboardHyperlink)obj);
        }

        /// <summary>
        /// Private, so it is reached only through the object overload above, after the null and
        /// exact-type checks.
        /// </summary>
        private bool Equals(ClipboardHyperlink other)
        {
            return Text == other.Text && Tip == other.Tip;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // With both strings null the hash is 0. With only Tip set it is just Tip's hash,
                // since 0 * 397 is 0.
                return ((Text != null ? Text.GetHashCode() : 0) * 397) ^ (Tip != null ? Tip.GetHashCode() : 0);
            }
        }
    }
}
