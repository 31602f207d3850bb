/*
 * Plays one of two game-rights reveals. UpdateView activates this object, then hands the game list
 * to the unlock view when HasUnlock is true and to the renew view otherwise, returning that view's
 * task so that callers wait until the reveal's delay has passed.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using UnityEngine;

namespace Components.GameEntrance {
    public class GameRightRewardViewModel {
        public bool HasUnlock;
        public IReadOnlyList<GameHyperlink> Games;
    }

    public class GameRightRewardView: ModelingView<GameRightRewardViewModel> {
        [SerializeField]
        private GameRightView gameRightUnlockView;

        [SerializeField]
        private GameRightView gameRightRenewView;

        public override Task UpdateView(GameRightRewardViewModel model) {
            gameObject.SetActive(true);
            return model.HasUnlock 
                       ? gameRightUnlockView.UpdateView(model.Games) 
                       : gameRightRenewView.UpdateView(model.Games);
        }
    }
}
