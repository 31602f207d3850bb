/*
 * Awaits the resource's untyped load and casts it, so a mismatched type throws
 * InvalidCastException.
 */
using System.Threading.Tasks;

namespace Nornerio.ResourceManager
{
    public static class ExtendResource
    {
        public static async Task<T> ResourceAsync<T>(this IResource resource)
        {
            return (T)await resource.ResourceAsync();
        }
    }
}
