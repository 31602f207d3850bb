/*
 * Supplies a sequence of Addressables asset references for callers to enumerate.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AddressableAssets;

namespace Components.Addressable
{
	public interface IAddressableAssetsProvider
    {
        IEnumerable<AssetReference> Assets();
    }
}
