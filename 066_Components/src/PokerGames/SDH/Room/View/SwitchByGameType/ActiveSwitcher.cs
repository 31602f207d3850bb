/*
 * Activates the matched game object and deactivates mismatched ones when the config asks for it.
 */
using UnityEngine;

namespace PokerGames.SDH.Room.View.SwitchByGameType
{
    public class ActiveSwitcher : Switcher<GameObject>
    {
        protected override void Apply(GameObject obj)
        {
            if (obj == null)
            {
                return;
            }

            obj.SetActive(true);
        }

        protected override void UnApply(GameObject obj)
        {
            obj.SetActive(false);
        }
    }
}
