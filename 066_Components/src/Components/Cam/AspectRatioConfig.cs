/*
 * Holds a Cinemachine virtual camera chosen for one aspect ratio, and lists camera presets by
 * fixed integer ids; both types are serializable, so stored values depend on these numbers.
 */
using System;
using Cinemachine;

namespace Components.Cam
{
	[Serializable]
	public struct AspectRatioConfig
	{
		// 宽高比
		public float aspectRatio;
		// 虚拟相机
		public CinemachineVirtualCamera camera;
	}

	/// <summary>
	/// Ids run contiguously from Null = 0 to SilkDrawing = 41, with Unknown = -1 kept apart from
	/// Null; a default-initialized field reads as Null, and the next new preset would take 42.
	/// </summary>
	[Serializable]
	public enum CameraPresetType
	{
		Unknown = -1,
		Null = 0,
		RoomAvatarCloseup = 1,
		RoomAvatarSlope = 2,
		RoomAvatarWinCloseup = 3,
		RoomAvatarWinMidShot = 4,
		RoomGameReady = 5,
		RoomGameBalance = 6,
		RoomAvatarHonor = 7,
		Home3D = 8,
		Home3DAvatarCloseup = 9,
		RoomAvatarPreCloseup = 10,
		RoomSafeMainCamera = 11,
		RoomMainCamera = 12,
		HomeEnterRoom = 13,
		RoomGameReadyFarShot = 14,
		AvatarCloseupRight = 15,
		RewardShowHomeTable = 16,
		RewardShowRoomTable = 17,
		RewardShowHomeCloth = 18,
		RewardShowRoomCloth = 19,
		RewardShowHomeRoomTheme = 20,
		RewardShowRoomRoomTheme =21,
		MainlineTaskBoxClose = 22,
		MainlineTaskBoxNear = 23,
		HomeFocusEvent = 24,
		EaselCloseup = 25,
		DeskCharacterCloseup = 26,
		Transfer = 27,
		Wingman = 28,
		MatchBoardCloseup = 29,
		EncourageAvatarCloseup = 30,
		RoomGameStartPlay = 31,
		Task3DFlowerCloseup = 32,
		MusicBoxFlowerCloseup = 33,
		FriendDoorCloseup = 34,
		FriendDoorForHomeCloseup = 35,
		TreasureBox = 36,
		FriendHome = 37,
		FriendHomeClose = 38,
		FinalScore = 39,
		FootWashing = 40,
		SilkDrawing = 41,
	}
}
