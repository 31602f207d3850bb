/*
 * Drives an entity Transform from Clojure-style data that describes an optional timed move and an
 * optional follow of another entity. Sync resolves the move's start time from a game or real
 * clock, then either snaps to the target or builds a DOTween tween. Each Transform's running tween
 * and its inputs are kept in AnimLib, so that repeated Sync calls with equivalent data leave the
 * tween alone. When move and follow are both present, the move plays first and the follow loop
 * starts when the move completes. Eases come from named DOTween eases, inline curves or curves
 * looked up by id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Core.Easing;
using Nornerio.Bamboo;
using Nornerio.ClojureTool;
using Nornerio.UI.Unity;
using Nornerio.UI.Unity.Components;
using UnityEngine;

namespace AppIntegrated.EntityBridge
{
	public static class MoveSyncer
	{
		/// <summary>
		/// parentChanged is consulted only when there is no follow; entityIndexer maps a follow id
		/// to the followed Transform and is called again on every tween step.
		/// </summary>
		public static void Sync(Transform tr, object data, bool parentChanged, Func<object, Transform> entityIndexer, CurveLib curveLib)
		{
			var follow = data.Get(KeyFollow);
			var needFollow = follow != null;
			var toVal = data.ToTransformValue();
			var move = data.Get(KeyMove);
			var needMove = false;
			var mStartTime = 0L;
			var mNow = 0L;
			var mDuration = 0L;
			if (move != null)
			{
				// A move flagged hold? returns at once, leaving the Transform and any running
				// tween untouched.
				if (move.Get(KeyHold).CastBool(false))
					return;
				// start-at-game is read against the game clock and start-at against the real
				// clock; the matching clock's current time becomes mNow.
				var startAtGame = move.Get(KeyStartAtGame);
				if (startAtGame != null)
				{
					mNow = TimerContext.GameTime;
					mStartTime = startAtGame.GetTime(GameTimeLib, mNow);
				}
				else
				{
					var startAtReal = move.Get(KeyStartAtReal);
					if (startAtReal != null)
					{
						mNow = TimerContext.RealTime;
						mStartTime = startAtReal.GetTime(RealTimeLib, mNow);
					}
					else
					{
						// With neither start key, the start is 0 and the move is judged against
						// the real clock.
						mStartTime = 0;
						mNow = TimerContext.RealTime;
					}
				}

				// Durations are in milliseconds, with a default of 500; the move counts as needed
				// only while now is before start + duration.
				mDuration = move.Get(KeyDuration).CastLong(500);
				var mEndTime = mStartTime + mDuration;
				needMove = mNow < mEndTime;
			}

			// With nothing left to animate, any tween is cleared and the target transform is
			// applied immediately.
			if (!needMove && !needFollow)
			{
				ClearAnim(tr);
				toVal.SetTransform(tr);
				return;
			}

			AnimData op;
			if (AnimLib.TryGetValue(tr, out op))
			{
				if (Clj.Equiv(op.Move, move))
				{
					// Skips rebuilding when the move is equivalent and, with no follow, the parent
					// is unchanged and the target is equal, or, with a follow, the follow data is
					// equivalent.
					if (follow == null ? parentChanged == false && op.ToValue.Equals(toVal) : Clj.Equiv(op.Follow, follow)) //优化update性能
					{
						return;
					}
				}
				// Data changed, so the old tween is killed before a replacement is built.
				op.Anim.Kill();
			}

			Tween moveAnim = null;
			Tween followAnim = null;
			object followId = null;
			// Local get and set are used unless a world follow switches them below.
			Func<Transform, TransformValue> getTr = TransformComponents.GetTransform;
			var setTr = new Action<TransformValue, Transform>(TransformComponents.SetTransform);
			var followRot = false;
			if (needFollow)
			{
				followId = follow.Get(KeyFollowId);
				var followType = follow.Get(KeyFollowType).CastKeyword()?.Name;
				// follow-time is given in milliseconds and converted to seconds for SmoothDamp; 0
				// means the follower snaps exactly.
				var followTime = follow.Get(KeyFollowTime).CastLong(0) / 1000f;
				switch (followType)
				{
					// A missing follow type counts as a world-space follow, which also sets
					// followRot.
					case null:
					case "world-transform":
						followRot = true;
						getTr = TransformComponents.GetWorldTransform;
						setTr = TransformComponents.SetWorldTransform;
						break;
					case "local-transform":
					default:
						break;
				}

				// The velocity lives in the closure, so SmoothDamp keeps its state across frames
				// for this tween.
				var velocity = new TransformValue();
				var setter = new DOSetter<float>(_ =>
				{
					var followTr = entityIndexer(followId);
					if (followTr != null && tr != null)
					{
						var followValue = getTr(followTr);
						if (followTime != 0)
						{
							followValue.Position = Vector3.SmoothDamp(getTr(tr).Position, followValue.Position,
								ref velocity.Position, followTime);
						}

						setTr(followValue, tr);
					}
				});

				// The tweened value itself is ignored; this endless loop only makes the setter run
				// once per late update.
				followAnim = DOTween.To(setter, 0, 1, 1).SetUpdate(UpdateType.Late).SetLoops(-1);
			}

			if (needMove)
			{
				// A start in the future becomes a tween delay; a start in the past gives zero
				// delay and the tween resumes from the elapsed part for the remaining duration.
				var startDelay = Mathf.Max(0, mStartTime - mNow);
				var elapsed = Mathf.Max(0, mNow - mStartTime);
				// The start value is built from the move's from data, the Transform, and the
				// inverse of followRot.
				var from = move.Get(KeyFrom).ToTransformValue(tr, !followRot);
				var lerpRotation = move.Get(KeyLerpRotation);
				// Only "linear" lerps Euler angles; any other or missing value slerps quaternions.
				var linearRotation = lerpRotation?.CastKeyword()?.Name switch
				{
					"spherical-linear" => false,
					"linear" => true,
					_ => false
				};

				var toEase = move.MakeToEasedTime(curveLib);
				var subMove = move.Get(KeySubMove);
				// Each sub-move target gives one channel its own eased time; channels without one
				// use the main ease.
				var toPx = subMove?.Get(KeyMTargetPx)?.MakeToEasedTime(curveLib);
				var toPy = subMove?.Get(KeyMTargetPy)?.MakeToEasedTime(curveLib);
				var toPz = subMove?.Get(KeyMTargetPz)?.MakeToEasedTime(curveLib);
				var toR = subMove?.Get(KeyMTargetR)?.MakeToEasedTime(curveLib);
				var toS = subMove?.Get(KeyMTargetS)?.MakeToEasedTime(curveLib);
				var setter = new DOSetter<float>(linearT =>
				{
					TransformValue to;
					if (needFollow)
					{
						var followTr = entityIndexer(followId);
						if (followTr != null)
						{
							to = getTr(followTr);
						}
						else
						{
							// While the followed entity can't be found, the step is skipped and
							// the Transform keeps its last value.
							return;
						}
					}
					else
					{
						to = toVal;
					}

					var et = toEase(linearT);
					var px = toPx?.Invoke(linearT) ?? et;
					var py = toPy?.Invoke(linearT) ?? et;
					var pz = toPz?.Invoke(linearT) ?? et;
					var r = toR?.Invoke(linearT) ?? et;
					var s = toS?.Invoke(linearT) ?? et;

					// Unclamped lerps let overshooting eases carry the Transform past the target.
					var value = new TransformValue
					{
						Position = new Vector3(
							Mathf.LerpUnclamped(from.Position.x, to.Position.x, px),
							Mathf.LerpUnclamped(from.Position.y, to.Position.y, py),
							Mathf.LerpUnclamped(from.Position.z, to.Position.z, pz)
						),
						Scale = Vector3.LerpUnclamped(from.Scale, to.Scale, s),
						Quaternion = linearRotation
							? Quaternion.Euler(Vector3.LerpUnclamped(from.Rotation, to.Rotation, r))
							: Quaternion.SlerpUnclamped(from.Quaternion, to.Quaternion, r),
					};
					setTr(value, tr);
				});
				// Example: start 1000, now 1300, duration 500 gives no delay, elapsed 300, a tween
				// from 0.6 to 1 over 0.2 s; a start at 1500 gives a 0.2 s delay and the full 0.5
				// s.
				moveAnim = DOTween.To(setter, elapsed > 0 ? elapsed / mDuration : 0, 1, (mDuration - elapsed) / 1000f).SetEase(Ease.Linear).SetDelay(startDelay / 1000f);
			}

			Tween anim;
			if (needMove && needFollow)
			{
				followAnim.Pause();
				// Auto-kill is off so the stored sequence stays killable after it completes, and
				// its onKill still kills the follow loop.
				var seq = DOTween.Sequence().Append(moveAnim).SetAutoKill(false);
				seq.onComplete = () => followAnim.Play();
				seq.onKill = () => followAnim.Kill();
				anim = seq;
			}
			else
			{
				anim = moveAnim ?? followAnim;
			}

			// The record is compared on the next Sync to decide whether the tween can stay.
			AnimLib[tr] = new AnimData
			{
				ToValue = toVal,
				Follow = follow,
				Move = move,
				Anim = anim
			};
		}

		/// <summary>
		/// Resolves a start time: a keyword is fixed to the clock time when it is first seen, and
		/// other values are read as longs (default 0).
		/// </summary>
		private static long GetTime(this object data, Dictionary<clojure.lang.Keyword, long> timeLib, long now)
		{
			if (data is clojure.lang.Keyword kw)
			{
				// The keyword debug-time-id/now always resolves to the current time and is never
				// cached.
				if (kw is { Namespace: "debug-time-id", Name: "now" })
				{
					return now;
				}

				if (timeLib.TryGetValue(kw, out var cacheTime))
				{
					return cacheTime;
				}
				else
				{
					// The first use of a keyword stores now, so later moves that name the same
					// keyword share that start.
					timeLib[kw] = now;
					return now;
				}
			}

			return data.CastLong(0);
		}

		/// <summary>
		/// Kills and forgets the Transform's tween; an unknown Transform is a no-op.
		/// </summary>
		public static void ClearAnim(Transform tr)
		{
			if (AnimLib.TryGetValue(tr, out var v))
			{
				v.Anim.Kill();
				AnimLib.Remove(tr);
			}
		}

		/// <summary>
		/// Builds a function from linear time in 0..1 to eased progress, using a bezier curve when
		/// one is available and otherwise a DOTween ease.
		/// </summary>
		private static Func<float, float> MakeToEasedTime(this object data, CurveLib curveLib)
		{
			var moveType = data.Get(KeyMoveType).CastKeyword()?.Name;
			if (moveType == "curve-bezier")
			{
				AnimationCurve curve = null;
				var curveId = data.Get(KeyCurveId);
				if (curveId != null)
				{
					var id = curveId.CastKeyword().Name;
					curve = curveLib.Get(id);
				}
				else
				{
					var curveData = data.Get(KeyCurve);
					if (curveData != null)
					{
						var keys = curveData.CastEnumerable().Select(ToKeyFrame).ToArray();
						curve = new AnimationCurve(keys);
					}
				}

				// If curve-bezier yields no curve, control falls through to the named-ease lookup.
				if (curve != null)
				{
					return f => curve.Evaluate(f);
				}
			}

			// OutQuad stays only when move-type is absent; a present name takes the TryGetValue
			// result, which is default(Ease) on a miss.
			var easeType = Ease.OutQuad;
			if (moveType != null)
			{
				EaseDict.TryGetValue(moveType, out easeType);
			}

			var overshootOrAmplitude = 0f;
			var period = 0f;
			switch (easeType)
			{
				//跳性
				case Ease.OutBack:
				case Ease.InBack:
				case Ease.InOutBack:
					// Back eases read an overshoot, with a default of 1.70158.
					overshootOrAmplitude = data.Get(KeyOvershot).CastFloat(1.70158f);
					break;
				//弹性
				case Ease.OutElastic:
				case Ease.InElastic:
				case Ease.InOutElastic:
					overshootOrAmplitude = data.Get(KeyAmplitude).CastFloat(1.70158f);
					period = data.Get(KeyPeriod).CastFloat(0);
					break;
				//闪烁
				case Ease.Flash:
				case Ease.InFlash:
				case Ease.OutFlash:
				case Ease.InOutFlash:
					overshootOrAmplitude = data.Get(KeyFlashNumber).CastFloat(0);
					period = data.Get(KeyFlashPower).CastFloat(0);
					break;
			}

			// With duration 1, the input time is passed straight through as the fraction of the
			// ease.
			return f => EaseManager.Evaluate(easeType, null, f, 1, overshootOrAmplitude, period);
		}

		/// <summary>
		/// Reads a keyframe vector: up to 2 items gives time and value, up to 4 adds in and out
		/// tangents, and longer adds in and out weights.
		/// </summary>
		private static Keyframe ToKeyFrame(object data)
		{
			var vector = data.CastVector();
			var len = vector.count();
			return len switch
			{
				<= 2 => new Keyframe(vector.nth(0).CastFloat(0), vector.nth(1).CastFloat(0)),
				<= 4 => new Keyframe(vector.nth(0).CastFloat(0), vector.nth(1).CastFloat(0),
					vector.nth(2).CastFloat(0), vector.nth(3).CastFloat(0)),
				_ => new Keyframe(vector.nth(0).CastFloat(0), vector.nth(1).CastFloat(0),
					vector.nth(2).CastFloat(0), vector.nth(3).CastFloat(0), vector.nth(4).CastFloat(0),
					vector.nth(5).CastFloat(0))
			};
		}

		private static readonly object KeyMove = Clj.Keyword("move");
		private static readonly object KeyStartAtReal = Clj.Keyword("start-at");
		private static readonly object KeyStartAtGame = Clj.Keyword("start-at-game");
		private static readonly object KeyDuration = Clj.Keyword("duration");
		private static readonly object KeyFrom = Clj.Keyword("from");
		private static readonly object KeyMoveType = Clj.Keyword("move-type");
		private static readonly object KeyHold = Clj.Keyword("hold?");
		private static readonly object KeyOvershot = Clj.Keyword("back-overshot");
		private static readonly object KeyAmplitude = Clj.Keyword("elastic-amplitude");
		private static readonly object KeyPeriod = Clj.Keyword("elastic-period");
		private static readonly object KeyFlashNumber = Clj.Keyword("flash-number");
		private static readonly object KeyFlashPower = Clj.Keyword("flash-power");
		private static readonly object KeyLerpRotation = Clj.Keyword("lerp-rotation");
		private static readonly object KeyCurveId = Clj.Keyword("curve-id");
		private static readonly object KeyCurve = Clj.Keyword("curve");
		private static readonly object KeySubMove = Clj.Keyword("sub-move");
		private static readonly object KeyMTargetPx = Clj.Keyword("move-target", "position-x");
		private static readonly object KeyMTargetPy = Clj.Keyword("move-target", "position-y");
		private static readonly object KeyMTargetPz = Clj.Keyword("move-target", "position-z");
		private static readonly object KeyMTargetS = Clj.Keyword("move-target", "scale");
		private static readonly object KeyMTargetR = Clj.Keyword("move-target", "rotation");
		private static readonly object KeyFollow = Clj.Keyword("follow");
		private static readonly object KeyFollowId = Clj.Keyword("follow-id");
		private static readonly object KeyFollowType = Clj.Keyword("follow-type");
		private static readonly object KeyFollowTime = Clj.Keyword("follow-time");

		/// <summary>
		/// Holds one running tween and its inputs per Transform, shared across all Sync calls.
		/// </summary>
		private static readonly Dictionary<Transform, AnimData> AnimLib = new Dictionary<Transform, AnimData>();
		/// <summary>
		/// Start times cached per keyword, with separate tables for the game and real clocks.
		/// </summary>
		private static readonly Dictionary<clojure.lang.Keyword, long> GameTimeLib = new Dictionary<clojure.lang.Keyword, long>();

		private static readonly Dictionary<clojure.lang.Keyword, long> RealTimeLib = new Dictionary<clojure.lang.Keyword, long>();
		private static readonly Dictionary<string, Ease> EaseDict = BuildEases();

		/// <summary>
		/// Maps every usable Ease member to "ease-" plus its EDN-style name, skipping the enum
		/// backing field and the Unset and internal members.
		/// </summary>
		private static Dictionary<string, Ease> BuildEases() => typeof(Ease).GetFields()
			.Where(fi => fi.Name != "value__").Select(fi => (Ease)Enum.Parse(typeof(Ease), fi.Name)).Where(e =>
				e != Ease.Unset && e != Ease.INTERNAL_Custom &&
				e != Ease.INTERNAL_Zero)
			.ToDictionary(e => "ease-" + (e.ToString()).ToEdnStyleString());

		/// <summary>
		/// Inputs of the last build, kept for change detection, plus the tween to kill.
		/// </summary>
		private class AnimData
		{
			public TransformValue ToValue;
			public object Follow;
			public object Move;
			public Tween Anim;
		}
	}
}
