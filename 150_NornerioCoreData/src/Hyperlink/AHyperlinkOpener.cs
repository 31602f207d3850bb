/*
 * Base for typed openers: each one registers under Key, which is typeof(T), and the untyped
 * interface call is passed on to the typed OpenAsync.
 */
using System;
using System.Threading.Tasks;

namespace Nornerio.CoreData.Hyperlink
{
    /// <summary>
    /// 超链接处理器。
    /// 可用于客户端，和服务端。
    /// </summary>
    public abstract class AHyperlinkOpener<T> : IHyperlinkOpener where T : IHyperlink
    {
        Task<IHyperlink> IHyperlinkOpener.OpenAsync(IHyperlink hyperlink)
        {
            // The cast throws for a link that is not a T.
            return OpenAsync((T)hyperlink).ContinueWith(t => (IHyperlink)t.Result);
        }

        public Type Key { get; } = typeof(T);

        public abstract Task<T> OpenAsync(T hyperlink);
    }
}
