/*
 * Plays the qishouhu reveal for one wind. recvKaiPaiHu locks player info interaction and turns the
 * view to the table. Unless the message is history, a coroutine then shows the portrait, plays the
 * hand-type effect, lays the named tiles out, waits showHandSec, stands them back up and unlocks
 * interaction.
 */
using System;
using Common;
using Common.GameModel;
using Common.GameModel.View;
using CSMJ.Messages;
using System.Collections;
using Components;
using Components.Attributes;
using Components.Audio;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using Mahjong;
using UnityEngine;

namespace CSMJ.Room
{
	public class QiShouHuView : ModelingViewInTime<CSMJ.Messages.QiShouHuModel>
	{
		public float portraitShowSec = 1.2f;
		public float showHandSec = 3f;
		public CSMJPlayerInfoManager BasePlayerInfoManager;

		[AllowNone]
		public PortraitsView portraitsView;
		protected override void UpdateModel(CSMJ.Messages.QiShouHuModel model, ref float timeTaken)
		{
			if (model.reset)
			{
				timeTaken = 0;
				return;
			}
			timeTaken = recvKaiPaiHu(model);
		}


		public float recvKaiPaiHu(CSMJ.Messages.QiShouHuModel msg)
		{
			BasePlayerInfoManager.Interactable = false;
			BasePlayerInfoManager.LookAtTable(0f);
			if (msg.isHistory)
			{
				return 0;
			}
			this.StartCoroutine(PlayKaiPaiHuCo(msg));
			// The coroutine keeps running after this returns, and the reported time is the
			// inherited default, not the animation length.
			return _defaultTimeTaken;
		}


		void showPortrait(WindDirection wind, float showSec, Action<PortraitsModel.Act> showDelegate)
		{
			var act = new PortraitsModel.Act()
					{
						seat = (GameBase.TSeatType)(int)wind,
						animMix = Components.Avatar.AvatarAnimMix.Make(AvatarGesture.QiShouHu, default, default,"kaipai"),
						playTime = showSec
					};
			// A delegate in the message takes priority. Without one, and without a portraitsView,
			// no portrait is shown.
			if (showDelegate != null)
			{
				showDelegate(act);
			}
			else if (portraitsView != null)
			{
				this.portraitsView.ShowPortrait(act);
			}
		}

		IEnumerator PlayKaiPaiHuCo(CSMJ.Messages.QiShouHuModel msg)
		{
			var wind = msg.wind;
			this.showPortrait(wind, this.portraitShowSec, msg.showPortraitDelegate);
			var action = BasePlayerInfoManager[wind].FindActionFx("qishouhu") as ActionSpriteFx;
			if (action != null)
			{
				action.Init(new System.Collections.Hashtable
			{
				{ "sprite", msg.type },
			});
				// The vocal for the hand type plays only when the message carries a region ID.
				if (!string.IsNullOrEmpty(msg.regionID))
				{
					MahjongAudioSourceManager.Instance.PlayWinTypeVocal(msg.type, msg.wind);
				}
				yield return action.PlayOnceCo(null);
			}

			Mahjong.TileHand hand = TileManager.Instance.Hands[wind];
			var tiles = (Tile[])null;
			// The local South hand picks from its ungrouped tiles; other hands pick tiles in
			// order.
			if (wind == WindDirection.South)
			{
				tiles = hand.PickUngroupedTilesBySequence(msg.tileCodes);
			}
			else
			{
				tiles = hand.PickTilesOtherPlayerSequentially(msg.tileCodes);
			}

			var doTiltAction = new System.Action(() =>
			{
				if (tiles != null && tiles.Length > 0)
				{
					foreach (var i in tiles)
					{
						i.Status = TileStatus.Laid;
					}
					hand.ArrangeTiles(!msg.isHistory, 0.2f, null, true);
				}
			});
			var builtIn = Components.Avatar.AvatarBuiltInAnim.Current;
			// With a built-in avatar animation, the tiles are laid during the push gesture;
			// otherwise they are laid at once.
			if (builtIn != null)
			{
				yield return builtIn.TuiMJ(RoomPlayerAvatar.GetInstance(false)[(GameBase.TSeatType)(int)wind], doTiltAction, wind == WindDirection.South);
			}
			else
			{
				doTiltAction();
			}

			yield return new WaitForSeconds(this.showHandSec);


			if (tiles != null && tiles.Length > 0)
			{
				foreach (var i in tiles)
				{
					i.Status = TileStatus.Stand;
				}
				hand.ArrangeTiles(!msg.isHistory, 0.2f, null, true);
				if (wind != WindDirection.South)
				{
					// After other players' tiles stand back up, their codes are set to 0 following
					// a short pause.
					yield return new WaitForSeconds(0.1f);
					foreach (var i in tiles)
					{
						i.Code = 0;
					}
				}
			}
			this.BasePlayerInfoManager.Interactable = true;
		}
	}
}
