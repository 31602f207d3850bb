/*
 * Contracts linking sources, which register and drop watchers, to watchers, which only receive a
 * dirty signal.
 */
namespace Nornerio.UI.React {
    public interface IReactSource {
        object DerefInWatcher();
    }

    public interface IReactWatchable {
        bool AddWatcher(IReactWatcher reactWatcher);
        void RemoveWatcher(IReactWatcher reactWatcher);
    }

    public interface IReactWatcher {
        void SetDirty();
    }
}
