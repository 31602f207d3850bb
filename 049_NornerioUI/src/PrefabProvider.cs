/*
 * Looks up, by id, a prefab entity with its render category and safety radius.
 */
namespace Nornerio.UI {
    public interface IPrefabProvider {
        IPrefabInfo GetPrefabInfo(string id);
    }

    public interface IPrefabInfo
    {
        IUIEntity Prefab { get; }
        PrefabType PrefabType { get; }
        float SafetyRadius { get; }
    }
}
