/*
 * Plays the bird draw for a round. Each bird in the message flies from the table to its wind in
 * turn and then lands in a nest, and onFinish runs after the last one. A reset message stops the
 * sequence, drops onFinish and clears all nests.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CSMJ.Messages;
using Components;
using Mahjong;

namespace CSMJ.Room
{
	public class ZhaNiaoView : ModelingViewInTime<ZhaNiaoModel>
	{
		public CSMJBirdManager _birdManager;

		private System.Action onFinish;
		protected override void UpdateModel(ZhaNiaoModel model, ref float timeTaken)
		{
			this.onFinish = model.onFinish;
			// Always 0; the bird sequence keeps running in its coroutine after this returns.
			timeTaken = recvBirdPai(model);
		}

		public float recvBirdPai(ZhaNiaoModel msg)
        {
			if (msg.reset)
            {
				this.onFinish = null;
				StopAllCoroutines();
				_birdManager.Clear();
				return 0f;
            }
			this.StartCoroutine(PlayBirdCo(msg));
			return 0f;
        }

		IEnumerator PlayBirdCo(ZhaNiaoModel msg)
		{
			foreach (var item in msg.Birds)
			{
				yield return PlaySingleBird(item, msg.skipFlow, !msg.isHistory);
			}

			if (onFinish != null)
            {
				onFinish();
            }
		}

		IEnumerator PlaySingleBird(ZhaNiaoModel.SingleModel msg, bool skipFlow, bool showResult)
        {
			var birdTile = TileManager.Instance.FindBirdTile(msg.tileCode);
			// The fly animation is skipped when no matching table tile is found or skipFlow is
			// set, but the bird still lands.
			if (birdTile != null && !skipFlow) 
			{
				birdTile.Code = msg.tileCode;
				yield return _birdManager.FlyBird(birdTile, msg.wind);
			}
			_birdManager.SpawnBird(msg.wind, msg.birdType, msg.tileCode);
			if (showResult)
            {
				// Only winner and loser birds play the sound; the pause still applies to all when
				// results show.
				if (msg.birdType == BirdType.Winner || msg.birdType == BirdType.Loser)
                {
					MahjongAudioSourceManagerGeneric<CSMJAudioSourceManager>.Instance.PlayBirdSfx();
                }
				yield return new WaitForSeconds(_birdManager.singleBirdDuration);
			}
        }
	}
}
