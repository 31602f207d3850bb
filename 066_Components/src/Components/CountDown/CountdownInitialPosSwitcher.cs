/*
 * Moves the scene's shared countdown anchor onto a transform picked by the switcher, copying world
 * position, world rotation, and the local scale value as it stands.
 */
using PokerGames.SDH.Room.View.SwitchByGameType;
using UnityEngine;
using Common;
using UniRx;

namespace Components.CountDown
{
    public class CountdownInitialPosSwitcher : Switcher<Transform>
    {
        private Transform countdownAnchor => SingletonSceneMonoBehaviour<GlobalCountdownManager>.CurrentInstance.CountDownAnchor;
        protected override void Apply(Transform obj)
        {
            countdownAnchor.position = obj.position;
            countdownAnchor.rotation = obj.rotation;
            countdownAnchor.localScale = obj.localScale;
        }
    }
}
