/*
 * Fetches a resource by URL as an untyped object, and releases it by that same URL.
 */
using System.Threading.Tasks;

namespace Components.ResourceProvider
{
    public interface IWebResourceDownloader
    {
        Task<object> GetResourceAsync(string url);
        void Dispose(string url);
    }
}
