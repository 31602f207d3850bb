/*
 * Pairs a stored game-action scene and action with typed data, and a view base class whose model
 * is that pair.
 */
using Nornerio.CoreData.StoredItem.Extends.GameAction;

namespace Components.GameAction {
    public class GameActionModel<T> {
        public StoredGameActionScene Scene;
        public StoredGameAction Action;
        public T Data;
    }

    public abstract class GameActionModelingView<T> : ModelingView<GameActionModel<T>> {
    }
}
