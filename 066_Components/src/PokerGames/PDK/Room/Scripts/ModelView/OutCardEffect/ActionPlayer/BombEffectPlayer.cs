/*
 * Plays a bomb effect in two timed steps. After soundDelay it fires the seat's audio event and
 * vibration. After blowAwayDelay it has the layout helper blow away the other seats' out cards.
 * The two delays run independently, so either step may come first.
 */
using GameBase.EngineImport;
using PDK;
using UnityEngine;

namespace PokerGames.PDK.Room.Scripts.ModelView.OutCardEffect.ActionPlayer
{
    public class BombEffectPlayer : GameActionPlayer
    {
        [SerializeField] private float soundDelay;
        [SerializeField] private float blowAwayDelay;
        [SerializeField] private FxLayoutHelper _layoutHelper;
        
        public override void Play(OutCardEffectModel model)
        {
            StartCoroutine(PureCoroutine.Delay(() =>
            {
                audioEvent?.Invoke(model.viewSeat);
                PlayVibration();
            }, soundDelay));

            StartCoroutine(PureCoroutine.Delay(() =>
            {
                _layoutHelper.BlowAwayOthersOutCards(model.viewSeat);
            }, blowAwayDelay));
        }
    }
}
