/*
 * Exposes a single UnityEngine.Object through one read-only property.
 */
using UnityEngine;

namespace ViewComponents.Runtime.Script.Ext
{
    public interface IUnityObjectProvider
    {
        UnityEngine.Object Object { get; }
    }
}
