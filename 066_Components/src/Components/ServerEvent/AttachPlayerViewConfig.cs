/*
 * Turns a seat index into an angle, either by using the index as the angle or by looking it up in
 * the seat configuration, and returns the first transform entry whose angle matches.
 */
using Components.PlayerInfo;
using System.Linq;
using UnityEngine;

namespace Components.ServerEvent {
	
	[CreateAssetMenu(fileName = "attachPlayerViewConfig.asset")]
	public class AttachPlayerViewConfig : ScriptableObject {
		[SerializeField]
		private TransformConfig[] transformConfigs;

		[SerializeField]
		private PlayerSeatsConfig seatsConfig;

		[SerializeField]
		private bool usingRawIndex;


		/// <param name="index">index 0 ~ 3.</param>
		public TransformConfig GetConfigByIndex(PlayerSeatModel seatModel, int index) {
			var angle = usingRawIndex ? index : seatsConfig.GetAngleSeats(seatModel)[index];
			// Yields null when no entry has that angle; the hub then keeps the view at its default
			// position.
			return transformConfigs.FirstOrDefault(t => t.angle == angle);
		}


		[System.Serializable]
		public class TransformConfig {
			public int angle;
			public Vector2 localPosition;
		}
	}
	
}
