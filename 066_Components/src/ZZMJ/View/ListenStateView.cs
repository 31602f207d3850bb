/*
 * Applies listen-state updates to the local player's hand only: for the bottom seat it sets the
 * hand's ready-to-win flag and, when the model asks for sound, plays the listen or cancel-listen
 * voice cue; other seats are ignored.
 */
using UnityEngine;
using Mahjong;
using Event = GameBase.EventQueueMessageAttribute;
using GameBase;
using Components.Audio;
using Components.ResourceDatabase;
using Components;
using Mahjong.Model.View;

namespace ZZMJ.View
{
    public class ListenStateView : Components.ModelingViewInTime<ListenStateModel>
    {
        [SerializeField] private TileHand selfHand;

        protected override void UpdateModel(ListenStateModel model, ref float timeTaken)
        {
			if (model.seat == TSeatType.stBottom)
			{
				selfHand.IsReadyToWin = model.isListen;
				if(model.playSound) {
					App.AudioManager.PlayOneShot(model.isListen ? AudioTag.VO_Listen : AudioTag.VO_CancelListen, AudioSourceType.Sound);
				}
			}
        }
    }
}
