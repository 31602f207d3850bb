/*
 * Plays a sound when tiles in the local player's hand are used: hovering over or touching an
 * ungrouped tile, or clicking a grouped one, calls PlayNote. PlayNote first tries a per-tile clip
 * through the app's AudioManager. Only if that returns no positive length does it fall back to
 * pitched notes. An ungrouped tile plays the major-scale step for its position among the hand's
 * ungrouped tiles, and a grouped tile plays a three-note chord chosen from chorusProgression by
 * its group. The handler registers with TileInputManager on Start and unregisters on destroy, when
 * that manager exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Mahjong
{
	/// <summary>
	/// 牌事件处理器-木琴音乐盒
	/// </summary>
	[PrettyLog.Provider("MusicBox", "handler", "magenta", "maroon")]
	public class TileMusicBoxHandler : MonoBehaviour, ITileInputHandler
	{
		/// <summary>
		/// Semitone offsets from C; each sharp shares its value with the matching flat, Mute (-1)
		/// marks silence, and COUNT is the octave length.
		/// </summary>
		public enum Note
		{
			Mute = -1,
			C = 0,
			CSharp = 1,
			DFlat = 1,
			D = 2,
			DSharp = 3,
			EFlat = 3,
			E = 4,
			F = 5,
			FSharp = 6,
			GFlat = 6,
			G = 7,
			GSharp = 8,
			AFlat = 8,
			A = 9,
			ASharp = 10,
			BFlat = 10,
			B = 11,
			COUNT = 12,
		}

		private struct ModifiedNote
		{
			public Note note;
			/// <summary>
			/// Octave shift added to the note, 12 semitones per step.
			/// </summary>
			public int eighthModifier;

			public ModifiedNote(Note note, int eighthModifier = 0)
			{
				this.note = note;
				this.eighthModifier = eighthModifier;
			}
		}

		private static readonly ModifiedNote MuteNote = new ModifiedNote(Note.Mute);
		private static readonly Note[] MajorScale =
		{
			Note.C,
			Note.D,
			Note.E,
			Note.F,
			Note.G,
			Note.A,
			Note.B,
		};

		/// <summary>
		/// 大调和弦
		/// </summary>
		private static readonly Dictionary<string, ModifiedNote[]> ChorusSet = new Dictionary<string, ModifiedNote[]>()
		{
			{"C", MakeMajorChorus(Note.C)},
			{"F", MakeMajorChorus(Note.F)},
			{"G", MakeMajorChorus(Note.G)},
			{"Am", MakeMinorChorus(Note.A)},
			{"Em", MakeMinorChorus(Note.E)},
		};
		/// <summary>
		/// Twelfth root of two: raised to n it gives the pitch ratio for n semitones, so 12
		/// semitones doubles the pitch.
		/// </summary>
		private const float semiToneFreqFactor = 1.059460f;

		[Header("TileGroup和弦行进，以,分隔，至少4个和弦")]
		public string chorusProgression = "C,G,Am,F";

		private void Start()
		{
			if (TileInputManager.HasInstance)
			{
				TileInputManager.Instance.Register(this);
			}
		}

		private void OnDestroy()
		{
			if (TileInputManager.HasInstance)
			{
				TileInputManager.Instance.Unregister(this);
			}
		}

		/// <summary>
		/// Returns the chord named at index in the comma-separated progression. The index must be
		/// within the entries or the lookup throws; an unknown name logs an error and returns no
		/// notes, so nothing is played.
		/// </summary>
		private ModifiedNote[] GetChorusInProgression(int index)
		{
			var chorus = chorusProgression.Split(',')[index].Trim();
			if (ChorusSet.TryGetValue(chorus, out var result))
			{
				return result;
			}
			PrettyLog.Error("未定义的和弦：{0}", chorus);
			return new ModifiedNote[]
			{
			};
		}

		/// <summary>
		/// 制作一个八度修正过的音符，curIndex是音阶索引
		/// </summary>
		private static ModifiedNote MakeModifiedNote(int curIndex, int baseModifier = 0, bool majorScale = false)
		{
			// With majorScale the index counts scale steps (7 per octave), so 9 gives step 2, E,
			// one octave up; otherwise it counts semitones (12 per octave).
			Note note;
			int octaveModifier;
			if (majorScale)
			{
				var scaleIndex = curIndex % MajorScale.Length;
				octaveModifier = curIndex / MajorScale.Length;
				note = MajorScale[scaleIndex];
			}
			else
			{
				note = (Note)(curIndex % 12);
				octaveModifier = curIndex / 12;
			}
			return new ModifiedNote(note, octaveModifier + baseModifier);
		}

		/// <summary>
		/// 大调和弦：3音铺和弦
		/// </summary>
		/// <param name="root"></param>
		/// <returns></returns>
		private static ModifiedNote[] MakeMajorChorus(Note root, int rootModifier = 0)
		{
			// Root, major third (+4) and fifth (+7), wrapped into the next octave past B; for
			// example, G gives G and B, then D one octave up.
			var index = (int)root;
			return new[]
			{
				MakeModifiedNote(index, rootModifier),
				MakeModifiedNote(index + 4, rootModifier),
				MakeModifiedNote(index + 7, rootModifier),
			};
		}

		/// <summary>
		/// 小调和弦：3音铺和弦
		/// </summary>
		/// <param name="root"></param>
		/// <returns></returns>
		private static ModifiedNote[] MakeMinorChorus(Note root, int rootModifier = 0)
		{
			// The minor third is +3; for example, A gives A, then C and E one octave up.
			var index = (int)root;
			return new[]
			{
				MakeModifiedNote(index, rootModifier),
				MakeModifiedNote(index + 3, rootModifier),
				MakeModifiedNote(index + 7, rootModifier),
			};
		}

		/// <summary>
		/// 获取牌所触发的音符
		/// </summary>
		/// <param name="tile"></param>
		/// <returns></returns>
		private ModifiedNote[] GetNotes(Tile tile)
		{
			if (tile.IsGrouped)
			{
				return GetChorusNotes(tile);
			}

			return new ModifiedNote[1] {GetSingleNote(tile)};
		}

		/// <summary>
		/// 获取单牌/非和弦代表的音符
		/// </summary>
		/// <param name="tile"></param>
		/// <returns></returns>
		private ModifiedNote GetSingleNote(Tile tile)
		{
			var hand = tile.ParentHand;
			// A tile outside any hand, or not among the hand's ungrouped tiles, is mute.
			if (hand == null)
			{
				return MuteNote;
			}

			var index = Array.IndexOf(hand.UngroupedTiles.ToArray(), tile);
			if (index < 0)
			{
				return MuteNote;
			}
			return MakeModifiedNote(index, 0, true);
		}

		/// <summary>
		/// 获取和弦代表的音符
		/// </summary>
		/// <param name="tile"></param>
		/// <returns></returns>
		private ModifiedNote[] GetChorusNotes(Tile tile)
		{
			var hand = tile.ParentHand;
			if (hand == null)
			{
				return new ModifiedNote[0];
			}

			// Group ids are counted back from the number of groups: with 4 groups, GroupId 4 gives
			// progression entry 0 and GroupId 1 gives entry 3.
			var index = hand.Groups.Count() - tile.GroupId;
			return GetChorusInProgression(index);
		}

		private float CalculatePitch(ModifiedNote modNote)
		{
			if (modNote.note == Note.Mute)
			{
				return float.NaN;
			}

			// E one octave up is 4 + 12 = 16 semitones, a ratio of about 2.52; a mute note yields
			// NaN instead.
			var semiTone = (int)modNote.note + modNote.eighthModifier * 12;
			return Mathf.Pow(semiToneFreqFactor, semiTone);
		}

		private void PlayPitch(float pitch)
		{
			MahjongAudioSourceManager.Instance.PlayTileMusicBox(pitch);
		}

		private void PlayNote(Tile tile)
		{
			var id = GetTileSoundId(tile);
			// A positive return from the per-tile clip ends here, so the pitched fallback is
			// skipped.
			if (Components.App.AudioManager.PlayOneShot(new string[] {id}) > 0f)
			{
				return;
			}

			var notes = GetNotes(tile);
			foreach (var note in notes)
			{
				var pitch = CalculatePitch(note);
				PlayPitch(pitch);
			}
		}

		private string GetTileSoundId(Tile tile)
		{
			// Categories from Bai onward in enum order use the bare category name as the clip id;
			// earlier ones append "-" and the suit rank.
			if (tile.Category >= TileCategory.Bai)
			{
				return tile.Category.ToString();
			}
			else
			{
				return tile.Category.ToString() + "-" + tile.SuitRank.ToString();
			}
		}

		public void SetInteractable(bool isInteractable)
		{
		}

		public bool IsTileInteractable(Tile tile)
		{
			return tile.IsInSelfHand;
		}

		public bool IsTileDraggable(Tile tile)
		{
			return false;
		}

		public void OnMouseEnter(Tile tile, out Tile[] attachedTiles, InputEventArgs e)
		{
			attachedTiles = null;
			if (!tile.IsGrouped)
			{
				PlayNote(tile);
			}
		}

		public void OnMouseLeave(Tile leaveTile, Tile[] attachedTiles, Tile enterTile, InputEventArgs e)
		{
		}

		public void OnClick(Tile tile, Tile[] attachedTiles, bool isFirstClick, InputEventArgs e)
		{
			if (tile.IsGrouped)
			{
				PlayNote(tile);
			}
		}

		public void OnTouchBegin(Tile tile, out Tile[] attachedTiles, InputEventArgs e)
		{
			attachedTiles = null;
			if (!tile.IsGrouped)
			{
				PlayNote(tile);
			}
		}

		public void OnDragStart(Tile draggingTile, Tile[] attachedTiles, InputEventArgs e)
		{
		}

		public void OnDragging(Tile draggingTile, Tile[] attachedTiles, InputEventArgs e)
		{
		}

		public void OnDragCancel(Tile draggingTile, Tile[] attachedTiles, InputEventArgs e)
		{
		}

		public void OnDragFinish(Tile draggingTile, Tile[] attachedTiles, InputEventArgs e)
		{
		}
	}
}
