/*
 * Appearance providers looked up by string key; each exposes an Appr string and creates
 * PropAndRewardObject instances under a given parent.
 */
using Nornerio.CoreData.Prop;
using UnityEngine;

namespace Components.Prop
{
    public interface IApprProvider
    {
        [System.Obsolete("可能为空，不建议使用，请改用Instantiate。")]
        PropAndRewardObject Object { get; }

        string Appr { get; }

        PropAndRewardObject Instantiate(Transform parent, bool worldPositionStays = false);
    }

    public interface IApprProviderSet
    {
        bool Contains(string key);
        bool TryGet(string key, out IApprProvider provider);
    }
}
