/*
 * Declares the contract the UI layer drives on the engine side: an adapter that creates, parents,
 * orders, shows, lays out and destroys views of one entity type, and a delegate that loads a
 * resource together with its release callback.
 */
using System.Threading.Tasks;

namespace Nornerio.UI {
    public enum PrefabType {
        UI,
        Opaque3D,
        Transparent3D
    }

    public interface IEngineAdapter<T> where T : IUIEntity {
        int GetSiblingIndex(T view);
        T Instantiate(T prefab, T parentView, int siblingIndex = -1);
        void SetParent(T view, T parentView);
        void Destroy(T view);
        bool SyncLayout(object data, T view);
        void SetZ(T view, float z);
        int GetChildCount(T view);
        bool IsChildOf(T view, T parentView, int childIndex);
        void SetActive(T view, bool active);
        float GetScale(T ele);
    }

    /// <summary>
    /// The tuple pairs the loaded value with an Action that releases it; ResourceProviderBridge
    /// builds one of these.
    /// </summary>
    public delegate Task<(object val, System.Action dispose)> ResourceProvider(string domain, string id, System.Threading.CancellationToken cancelToken);
}
