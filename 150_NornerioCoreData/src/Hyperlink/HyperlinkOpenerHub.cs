/*
 * Registry that maps each hyperlink's exact runtime type to a single opener. Openers are
 * registered first; OpenAsync then dispatches each link by its GetType() and casts the result back
 * to the caller's type.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Nornerio.CoreData.Hyperlink
{
    /// <summary>
    /// 链接打开器管理器
    /// </summary>
    public class HyperlinkOpenerHub
    {
        /// <summary>
        /// 打开器缓存
        /// </summary>
        private Dictionary<Type, IHyperlinkOpener> _openers = new Dictionary<Type, IHyperlinkOpener>();


        /// <summary>
        /// 注册器，外部统一注册器的接口
        /// </summary>
        public bool RegisterOpener(IHyperlinkOpener hyperlinkOpener)
        {
            var key = hyperlinkOpener.Key;

            // Only one opener is allowed per link type; a second registration for the same key
            // throws instead of replacing the first.
            if (_openers.ContainsKey(key))
            {
                throw new Exception("暂不支持多种打开器");
            }

            _openers.Add(hyperlinkOpener.Key, hyperlinkOpener);
            return true;
        }

        /// <summary>
        /// 反注册
        /// </summary>
        public bool UnregisterOpener(IHyperlinkOpener hyperlinkOpener)
        {
            // Removes whatever opener holds this key, even if it is a different instance from the
            // one passed in.
            return _openers.Remove(hyperlinkOpener.Key);
        }

        /// <summary>
        /// 异步打开超链接
        /// </summary>
        public Task<T> OpenAsync<T>(T hyperlink) where T : IHyperlink
        {
            if (TryGetOpener(hyperlink, out IHyperlinkOpener opener))
            {
                // A result that is not a T makes the cast fail inside the continuation, which
                // faults the returned task.
                return opener.OpenAsync(hyperlink).ContinueWith(t => (T)t.Result);
            }

            // With no matching opener, or a null link, the result is null rather than a Task, so
            // callers must check it before awaiting.
            return null;
        }

        /// <summary>
        /// 超链接是否能解析
        /// </summary>
        public bool IsSupport(IHyperlink hyperlink)
        {
            return TryGetOpener(hyperlink, out IHyperlinkOpener opener);
        }


        /// <summary>
        /// 尝试找到匹配的打开器
        /// </summary>
        private bool TryGetOpener(IHyperlink hyperlink, out IHyperlinkOpener opener)
        {
            opener = null;

            if (null == hyperlink)
            {
                return false;
            }

            // The lookup is by exact type, so a subclass link does not reach an opener registered
            // for its base class.
            return _openers.TryGetValue(GetKey(hyperlink), out opener);
        }


        /// <summary>
        /// 通过链接得到匹配的打开器索引
        /// </summary>
        private static Type GetKey(IHyperlink hyperlink)
        {
            return hyperlink.GetType();
        }
    }
}
