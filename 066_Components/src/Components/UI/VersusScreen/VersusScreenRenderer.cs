/*
 * Gives the sibling RoomPlayerAvatar a test action that recreates each of its avatars with a
 * random sex.
 */
using UnityEngine;

namespace Components.UI.VersusScreen
{
	[RequireComponent(typeof(Common.RoomPlayerAvatar))]
	public class VersusScreenRenderer : MonoBehaviour
	{
		public Common.RoomPlayerAvatar Avatars => GetComponent<Common.RoomPlayerAvatar>();

		[Cheers.ClickMe]
		void CreateRandomAvatars()
		{
			Avatars.Avatars.ForEach((avatar) =>
			{
				// Integer Random.Range excludes its upper bound, so the cast value is 0 or 1.
				avatar.CreateRandomBySex((GameBase.TSex)Random.Range(0,2));
			});
		}
	}
}
