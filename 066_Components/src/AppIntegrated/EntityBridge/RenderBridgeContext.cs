/*
 * Builds a Clojure context map that exposes ExplodeMove under the design/f-explode-move-buff key.
 * ExplodeMove adds a move-offset to an explosion buff that pushes the entity backward along its
 * facing and turns it toward the blast source, expressed in the entity's parent and local space.
 */
using System;
using Nornerio.ClojureTool;
using Nornerio.UI.Unity;
using Nornerio.UI.Unity.Components;
using Nornerio.UI.Unity.Parser;
using UnityEngine;

namespace AppIntegrated.EntityBridge
{
	public static class RenderBridgeContext
	{
		public static object BuildContext()
		{
			return Clj.Map(
				Clj.Keyword("design", "f-explode-move-buff"),
				Clj.Fn(new clojure.lang.FFunc<object, object, object>(ExplodeMove))
			);
		}

		private static object ExplodeMove(object entityId, object buff)
		{
			var tr = RenderContext.EntityIndexer(entityId);
			// Unknown entities and buffs that already carry a move-offset are returned unchanged,
			// so applying it again has no effect.
			if (tr == null)
				return buff;
			if (buff.Get(KeyMoveOffset) != null) 
				return buff;
			var sourcePosition = buff.Get(KeySource).CastVector3();
			var power = buff.Get(KeyPower);
			float finalPower;
			// A vector power [min max] is sampled at random; otherwise it is read as a single
			// number, with a default of 0.
			if (power is clojure.lang.IPersistentVector vec)
				finalPower = UnityEngine.Random.Range(vec.nth(0).CastFloat(0), vec.nth(1).CastFloat(0));
			else
				finalPower = power.CastFloat(0);

			var worldPosition = tr.position;
			// Flattening the source to the entity's height keeps the direction horizontal.
			sourcePosition.y = worldPosition.y;
			var normal = (worldPosition - sourcePosition).normalized;

			// The push runs backward along the entity's forward axis, scaled by the power.
			var moveOffset = -tr.forward * finalPower.CastFloat(0);
			// Faces the source; zeroing the x and z quaternion components leaves only the turn
			// about the vertical axis.
			var rotOffset = Quaternion.LookRotation(-normal, Vector3.up);
            rotOffset.x = 0;
            rotOffset.z = 0;

            var pTr = tr.parent;
            // The offset is converted into the parent's space, and the rotation is made relative
            // to the parent and then to the current local rotation.
            var pOffset = pTr.InverseTransformDirection(moveOffset);
            var wOffsetRot = Quaternion.Inverse(pTr.rotation) * rotOffset;
            var lOffsetRot = Quaternion.Inverse(tr.localRotation) * wOffsetRot;
            var eulerAngles = lOffsetRot.eulerAngles;
            // Angles are wrapped into -180..180, so for example 350 becomes -10.
            var lOffsetRotN = new Vector3(
            Mathf.DeltaAngle(0, eulerAngles.x),
            Mathf.DeltaAngle(0, eulerAngles.y),
            Mathf.DeltaAngle(0, eulerAngles.z));

            return buff.CastMap().assoc(KeyMoveOffset, Clj.Map(
                KeyPos, pOffset.ToVector(), 
                KeyRot, lOffsetRotN.ToVector()));
		}

		private static readonly object KeySource = Clj.Keyword("source");
		private static readonly object KeyPower = Clj.Keyword("power");
		private static readonly object KeyMoveOffset = Clj.Keyword("move-offset");
		private static readonly object KeyPos = Clj.Keyword("position");
		private static readonly object KeyRot = Clj.Keyword("rotation");
	}
}
