using System.Threading.Tasks;
using Nornerio.ResourceManager;
using Nornerio.ResourceManager.Unity;

namespace Components.ResourceProvider
{
    /// <summary>
    /// The game's one provider for the scripted UI: assets by address, shared while held.
    /// </summary>
    public class IntegratedResourceProvider : IResourceProvider
    {
        private readonly IResourceProvider _provider = new CachedResourceProvider(new UnityAddressableProvider());

        public Task<IResourceProvider> Init()
        {
            return Task.FromResult<IResourceProvider>(this);
        }

        public IResource GetResource(string domain, string id)
        {
            return _provider.GetResource(domain, id);
        }
    }
}
