using System;
using System.Threading.Tasks;

namespace Nornerio.ResourceManager
{
    /// <summary>
    /// One held asset. Dispose releases it; the loaded object must not be used after that.
    /// </summary>
    public interface IResource : IDisposable
    {
        T Resource<T>();

        Task<object> ResourceAsync();
    }
}
