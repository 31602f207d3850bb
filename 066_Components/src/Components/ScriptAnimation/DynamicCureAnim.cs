/*
 * Tweens a position along a straight line plus an offset drawn from animation curves. Vector3Curve
 * evaluates one curve per axis. AbsoluteDelta adds a scaled curve offset to linear progress, while
 * ScaleDelta multiplies the full delta by the curve. CreateAbsoluteAnim drives t from 0 to 1 with
 * DOTween.To and sets the world position on every update.
 */
using System;
using DG.Tweening;
using DG.Tweening.Core;
using UnityEngine;


namespace Components.ScriptAnimation
{
	//动态动画曲线

	[Serializable]
	public class Vector3Curve
	{
		public AnimationCurve x;
		public AnimationCurve y;
		public AnimationCurve z;

		public Vector3 Evaluate(float t)
		{
			return new Vector3(x.Evaluate(t), y.Evaluate(t), z.Evaluate(t));
		}
	}


	public static class DynamicCureAnim
	{
		#region 计算融合后数值
		public static float AbsoluteDelta(float t, float delta, AnimationCurve cure, float cureScale)
		{
			// For example, t 0.5, delta 10, curve(0.5) 0.2 and scale 3 give 5 + 0.6 = 5.6. At t 1
			// the result is delta + scale * curve(1), so the motion ends exactly on target only
			// when that curve term is zero.
			return delta * t + cureScale * cure.Evaluate(t);
		}

		public static Vector3 AbsoluteDelta(float t, Vector3 delta, Vector3Curve cure, Vector3 cureScale)
		{
			return delta * t + ExpandedVector.Mul(cureScale, cure.Evaluate(t));
		}
		
		public static float ScaleDelta(float t, float delta, AnimationCurve cure)
		{
			// Unlike AbsoluteDelta, progress comes entirely from the curve, so a curve with value
			// 1 at t 1 ends exactly at delta.
			return delta * cure.Evaluate(t);
		}

		public static Vector3 ScaleDelta(float t, Vector3 delta, Vector3Curve cure)
		{
			return ExpandedVector.Mul(delta , cure.Evaluate(t));
		}
		#endregion  

		#region 生成动画

		/// <summary>
		///相对到绝对 绝对到绝对
		///但出发位置并不关联当前位置
		/// </summary>
		public static Tweener CreateAbsoluteAnim(Transform tr, Vector3 posTo, Vector3Curve posOffset, Vector3 offsetScale, float time)
		{
			// The start is read when the tween is created, so a delayed tween snaps back to that
			// point on its first update if the transform moved in between.
			Vector3 from = tr.position;
			Vector3 delta = posTo - from;
			return DOTween.To(t =>{
				tr.position = from + AbsoluteDelta(t, delta, posOffset, offsetScale);
			}, 0, 1, time);
		}

		/// <summary>
		/// 动画过程中 fromTrans 只取出发位置，toTrans 的位置实时跟随。
		/// </summary>
		/// <returns>The absolute animation.</returns>
		/// <param name="posOffset">Position offset.</param>
		/// <param name="offsetScale">Offset scale.</param>
		/// <param name="time">Time.</param>
		public static Tweener CreateAbsoluteAnim(Transform fromTrans, Transform toTrans, Vector3Curve posOffset, Vector3 offsetScale, float time)
		{
			Vector3 initialPos = fromTrans.position;
			return DOTween.To(t => {
				// The target is read again on every update, so a moving target is followed and the
				// last frame lands on its current position plus the curve offset.
				fromTrans.position = initialPos +  AbsoluteDelta(t, toTrans.position - initialPos, posOffset, offsetScale);
			}, 0, 1, time);
		}
		#endregion
	}
}
