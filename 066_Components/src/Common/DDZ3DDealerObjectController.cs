/*
 * On Clean, publishes a DDZDealerFlag with isDealer false for each of indices 0, 1 and 2 through
 * the view-model pubsub.
 */
using Common.GameModel.Flag.View;
using Components;
using Components.SceneSwitch;
using UnityEngine;
namespace Common
{
    public class DDZ3DDealerObjectController : MonoBehaviour, ICleaner
    {
        public void Clean()
        {
            for (int i = 0; i < 3; ++i)
            {
                App.viewModelPubsub.Publish(new FlagDDZDealerView.DDZDealerFlag { index = i, isDealer = false });
            }
        }
    }
}
