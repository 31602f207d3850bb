/*
 * Passes the game type to every switcher component on this object. The list is fetched once and
 * cached, so switchers added afterwards are not reached.
 */
using System.Threading.Tasks;
using Components;
using Common;

namespace PokerGames.SDH.Room.View.SwitchByGameType
{
    public class SwitchByGameTypeModel
    {
        public GameType GameType;
    }
    
    public class SwitchByGameTypeView : ModelingView<SwitchByGameTypeModel>
    {
        private ISwitcher[] _switchers;
        private ISwitcher[] Switchers => _switchers ?? (_switchers = GetComponents<ISwitcher>());

        public override Task UpdateView(SwitchByGameTypeModel model)
        {
            foreach (var switcher in Switchers)
            {
                if (switcher == null)
                {
                    continue;
                }
                switcher.Switch(model.GameType);
            }
            return Task.CompletedTask;
        }
        
    }
}
