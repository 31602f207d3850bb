using System;

namespace Nornerio.ResourceManager.AssetPackage
{
    /// <summary>
    /// A named group of asset addresses that are loaded together.
    /// </summary>
    [Serializable]
    public class AssetPackageInfo
    {
        public string name;
        public string[] assets;
    }
}
