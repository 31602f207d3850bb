/*
 * Defines the minimal UI entity contract and an executor that creates, syncs, runs two post-sync
 * phases on, and destroys state nodes, each non-destroy call returning a state node.
 */
namespace Nornerio.UI {
    public interface IUIEntity {
        void SetDebugName(string info);
    }

    public interface IUIEffectExecutor {
        object CreateStateNode(object stateNode, string type, object data, object parentStateNode);
        object SyncStateNode(object stateNode, string type, object data, object parentStateNode);
        object PreparePostSync(object stateNode, string type, object data, object parentStateNode);
        object PostSyncStateNode(object stateNode, string type, object data, object parentStateNode);
        void DestroyStateNode(object stateNode);
    }
}
