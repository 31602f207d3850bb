/*
 * Places and animates the bird tiles for each wind seat. Awake turns every child of each wind root
 * into a nest slot. SpawnBird fills the first empty slot of a wind with a prefab. FlyBird lifts,
 * tilts and flies a table tile toward that wind's world nest, then destroys it. Only the first
 * FlyBird after Awake or Clear waits delayStartTime, and FlyAnimCostTime reads the same flag, so
 * Clear has to run between rounds.
 */
using System.Collections;
using System.Collections.Generic;
using Components;
using DG.Tweening;
using Mahjong;
using UnityEngine;

namespace CSMJ.Room
{
	using BirdType = Messages.BirdType;
	public class CSMJBirdManager : MonoBehaviour 
	{
		public float singleBirdDuration = 1.5f;
		public float afterWaitDuration = 1f;
		public float birdFlyTime = 1.5f;
		public float birdFlyLength = 10f;
		public float birdTurnTime = 2f;
		public Vector3 birdFloatAngle = new Vector3(-55, 180, 0);
		public float birdFloatTime = 1f;
		public float birdFloatHeight = 1f;
		public float delayStartTime = 1f;

		public float FlyAnimCostTime {
			get 
			{ 
				// Matches the sequence FlyBird builds: lift and tilt, hover, then fly. With the
				// defaults, the first bird costs 2 + 1 + 1.5 + 1 = 5.5 seconds and each later one
				// costs 4.5.
				return birdTurnTime + birdFloatTime + birdFlyTime + (_isFirstBird ? delayStartTime : 0f);
			}
		}

		public CSMJBird prefabZhong;
		public CSMJBird prefabBuZhong;

		[SerializeField]
		private Transform[] _windRoots;

		[SerializeField]
		private Transform[] _worldNests;

		public WinTileFx _birdEffectPrefab;

		/// <summary>
		/// Indexed as [wind][slot], in the order of _windRoots and of each root's children.
		/// </summary>
		private Transform[][] _birdNests;

		private void Awake()
        {
			this.BuildNests();
        }

        private void BuildNests()
        {
			_birdNests = new Transform[_windRoots.Length][];
			for (int i = 0; i < _windRoots.Length; i++)
			{
				Transform nestRoot = _windRoots[i];
				Transform[] nests = new Transform[nestRoot.childCount];
				for (int j = 0; j < nests.Length; j++)
				{
					nests[j] = nestRoot.GetChild(j);
				}
				_birdNests[i] = nests;
			}
		}

		private bool _isFirstBird = true;
		public void Clear()
        {
			foreach (var item in _birdNests)
			{
				foreach (var t in item)
				{
					if (Application.isPlaying)
					{
						t.DestroyAllChildren();
					}
					else
					{
						for (int i = t.childCount - 1; i >= 0; i--)
						{
							GameObject.Destroy(t.GetChild(i).gameObject);
						}
					}
				}
			}

			_isFirstBird = true;
		}

		public void SpawnBird(WindDirection wind, BirdType birdType, int tileCode)
        {			
			// The wind's integer value picks the nest row, so _windRoots must be ordered to match
			// WindDirection.
			var nests = _birdNests[(int)wind];
			bool isSpawned = false;
			foreach (var nest in nests)
			{
				if (nest.childCount <= 0)
				{
					InstantiatePrefab(birdType, tileCode, nest);
					isSpawned = true;
					break;
				}
			}

			if (!isSpawned)
			{
				// When every slot of that wind already holds a bird, the new bird is dropped and
				// only an error is logged.
				DebugWrapper.LogErrorFormat("{0}位置只能放{1}只鸟", wind, nests.Length);
			}
		}

		private void InstantiatePrefab(BirdType birdType, int tileCode, Transform nest)
		{
			var prefab = Instantiate(birdType == BirdType.NoEffect ? prefabBuZhong : prefabZhong);
			prefab.SetTile(tileCode);
			prefab.transform.SetParent(nest, false);
			prefab.transform.localPosition = Vector3.zero;
		}

		public IEnumerator FlyBird(Tile bird, WindDirection target)
        {
			if (this._isFirstBird)
            {
				_isFirstBird = false;
				yield return new WaitForSeconds(delayStartTime);
			}
			var tileFx = Instantiate(_birdEffectPrefab);			
			tileFx.Show(bird, WindDirection.OnWall);
			MahjongAudioSourceManagerGeneric<CSMJAudioSourceManager>.Instance.PlayTurnBirdSfx();

			var seq = DOTween.Sequence();

			seq.Append(bird.transform.DOMoveY(bird.transform.localPosition.y + birdFloatHeight, birdTurnTime));
			var rotation = Quaternion.Euler(birdFloatAngle);
			seq.Join(bird.transform.DORotate(rotation.eulerAngles, birdTurnTime));
			seq.AppendInterval(birdFloatTime);
			
			var tempPos = _worldNests[(int)target].position;
			// The height comes from the tile before it lifts plus birdFloatHeight, so the flight
			// stays at hover height.
			tempPos.y = bird.transform.position.y + birdFloatHeight;			
			seq.Append(bird.transform.DOMove(tempPos, birdFlyTime).OnStart(() =>
			{
				MahjongAudioSourceManagerGeneric<CSMJAudioSourceManager>.Instance.PlayFlyBirdSfx();
			}));
			yield return seq.WaitForCompletion();
			Destroy(tileFx.gameObject);
			Destroy(bird.gameObject);
		}
	}
}
