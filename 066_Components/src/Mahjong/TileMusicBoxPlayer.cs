/*
 * Pools a fixed number of child AudioSources so several pitches can sound at once. Play takes an
 * idle source, or, when none is idle, cuts off the one started longest ago. It sets the source's
 * volume and pitch, and lets the caller's doPlay start the sound and return its length. After that
 * time, a coroutine returns the source to the idle queue.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Mahjong
{
	/// <summary>
	/// 音乐盒播放器：使用多个音乐盒以平行方式复用，但同一时刻播放的音乐盒个数有限
	/// </summary>
	public class TileMusicBoxPlayer : MonoBehaviour
	{
		/// <summary>
		/// 支持的（平行）音调个数，超出的会把前面的音调截断
		/// </summary>
		public int supportedToneCount = 5;
		
		public float volume = 0.5f;

		AudioSource[] _musicBoxes;

		Queue<int> _idleBoxIndices = new Queue<int>();
		List<int> _playingBoxIndices = new List<int>();
		Dictionary<int, Coroutine> _playingCoroutines = new Dictionary<int, Coroutine>();

		private void Awake()
		{
			// The pool size is read only here, so later changes to supportedToneCount have no
			// effect.
			_musicBoxes = new AudioSource[supportedToneCount];
			for (int i = 0; i < supportedToneCount; ++i)
			{
				var soundBox = new GameObject("tone " + i, typeof(AudioSource)).GetComponent<AudioSource>();
				soundBox.transform.SetParent(transform, false);
				_musicBoxes[i] = soundBox;
				_idleBoxIndices.Enqueue(i);
			}
		}

		/// <summary>
		/// 播放指定音调，播放时长由doPlay返回
		/// </summary>
		/// <param name="pitch"></param>
		public void Play(float pitch, Func<AudioSource, float> doPlay)
		{
			int boxIndex;
			if (_idleBoxIndices.Count == 0)
			{
				// The oldest playing index is first in _playingBoxIndices, because each play
				// appends.
				boxIndex = _playingBoxIndices[0];
				_playingBoxIndices.RemoveAt(0);
			}
			else
			{
				boxIndex = _idleBoxIndices.Dequeue();
			}
			_playingBoxIndices.Add(boxIndex);

			// A reused source's pending end coroutine is stopped so it cannot return the source to
			// the idle queue mid-note.
			if (_playingCoroutines.TryGetValue(boxIndex, out var previousPlay))
			{
				StopCoroutine(previousPlay);
				_playingCoroutines.Remove(boxIndex);
			}

			var idleBox = _musicBoxes[boxIndex];
			idleBox.volume = volume;
			idleBox.pitch = pitch;

			// Without doPlay no end coroutine runs, so the source stays in the playing list until
			// it is reused as the oldest.
			if (doPlay != null)
			{
				var playTime = doPlay(idleBox);
				var coPlay = StartCoroutine(CoPlay(boxIndex, playTime));
				_playingCoroutines[boxIndex] = coPlay;
			}
		}

		private IEnumerator CoPlay(int boxIndex, float time)
		{
			yield return new WaitForSeconds(time);
			OnPlayEnd(boxIndex);
		}

		private void OnPlayEnd(int boxIndex)
		{
			if (_playingCoroutines.TryGetValue(boxIndex, out var coPlay))
			{
				StopCoroutine(coPlay);
			}

			_playingCoroutines.Remove(boxIndex);
			_playingBoxIndices.Remove(boxIndex);
			_idleBoxIndices.Enqueue(boxIndex);
		}
	}
}
