using System;
using UnityEngine;

namespace Nornerio.ResourceManager.AssetPackage
{
    /// <summary>
    /// The asset packages the app depends on, by name.
    /// </summary>
    public class AssetDepsConfig : ScriptableObject
    {
        public AssetPackageInfo[] packages = Array.Empty<AssetPackageInfo>();

        /// <summary>
        /// Null when no package has that name.
        /// </summary>
        public AssetPackageInfo GetDependency(string name)
        {
            return Array.Find(packages, p => p.name == name);
        }
    }
}
