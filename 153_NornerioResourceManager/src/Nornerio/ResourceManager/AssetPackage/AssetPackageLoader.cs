using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine;

namespace Nornerio.ResourceManager.AssetPackage
{
    /// <summary>
    /// Loads each package's assets once and keeps them loaded; a second load of the same package
    /// returns the first load's task.
    /// </summary>
    public class AssetPackageLoader
    {
        private readonly Dictionary<string, Task<Object[]>> _loaded = new Dictionary<string, Task<Object[]>>();

        public Task<Object[]> LoadAsync(AssetPackageInfo package)
        {
            if (!_loaded.TryGetValue(package.name, out var task))
            {
                task = Load(package);
                _loaded[package.name] = task;
            }
            return task;
        }

        private static Task<Object[]> Load(AssetPackageInfo package)
        {
            var assets = new Object[package.assets.Length];
            for (int i = 0; i < assets.Length; i++)
            {
                assets[i] = Resources.LoadAsync(package.assets[i]).asset;
            }
            return Task.FromResult(assets);
        }
    }
}
