/*
 * Collects ready-made CameraPreset values so callers do not build type and subType pairs by hand.
 * The seat-based builders turn a view seat into the subType through TableUtils.ViewSeatToAngleIdx,
 * so each seat maps to its own sub-camera of one preset type. WingmanCloseUp picks subType 1 in
 * game and 0 otherwise. All other entries are fixed presets with subType 0. A value from here only
 * resolves to a camera if CameraPresets has an Item with the same type and subType.
 */
namespace Components.Cam
{
    public static class CameraPresetHelper
    {
        /// <summary>
        /// The seat is converted in the same way UpdateCamera converts view-idx, so presets built
        /// here match presets built from data.
        /// </summary>
        public static CameraPreset RoomAvatarSlope(int viewSeat)
            => new CameraPreset(CameraPresetType.RoomAvatarSlope, TableUtils.ViewSeatToAngleIdx(viewSeat));

        public static CameraPreset RoomAvatarCloseup(int viewSeat)
            => new CameraPreset(CameraPresetType.RoomAvatarCloseup, TableUtils.ViewSeatToAngleIdx(viewSeat));

        public static CameraPreset RoomAvatarPreCloseup(int viewSeat)
            => new CameraPreset(CameraPresetType.RoomAvatarPreCloseup, TableUtils.ViewSeatToAngleIdx(viewSeat));

        // roomAvatarWinCloseup
        public static CameraPreset RoomAvatarWinCloseup =
            new CameraPreset(CameraPresetType.RoomAvatarWinCloseup, 0);

        // roomAvatarWinMidShot
        public static CameraPreset RoomAvatarWinMidShot =
            new CameraPreset(CameraPresetType.RoomAvatarWinMidShot, 0);
        
        // RoomGameReady
        public static CameraPreset RoomGameReady =
            new CameraPreset(CameraPresetType.RoomGameReady, 0);

        // RoomGameReadyFarShot
        public static CameraPreset RoomGameReadyFarShot =
            new CameraPreset(CameraPresetType.RoomGameReadyFarShot, 0);

        // RoomGameBalance
        public static CameraPreset RoomGameBalance =
            new CameraPreset(CameraPresetType.RoomGameBalance, 0);
        
        // RoomAvatarHonor
        public static CameraPreset RoomAvatarHonor =
            new CameraPreset(CameraPresetType.RoomAvatarHonor, 0);

        // Home3D
        public static CameraPreset Home3D =
            new CameraPreset(CameraPresetType.Home3D, 0);
        
        // Home3D character closeup
        public static CameraPreset Home3DAvatarCloseup =
            new CameraPreset(CameraPresetType.Home3DAvatarCloseup, 0);
        
        // Home3D enter room
        public static CameraPreset HomeEnterRoom =
            new CameraPreset(CameraPresetType.HomeEnterRoom, 0);
        
        // Wingman
        public static CameraPreset WingmanCloseUp(bool isInGame)
            => new CameraPreset(CameraPresetType.Wingman, isInGame ? 1 : 0);

        /// <summary>
        /// CameraPresets.AdapterScreenLensSettings looks up this preset, and it throws if the scene
        /// has no camera configured for it.
        /// </summary>
        public static readonly CameraPreset RoomMainCamera =
            new CameraPreset(CameraPresetType.RoomMainCamera, 0);

        public static readonly CameraPreset AvatarCloseupRight =
            new CameraPreset(CameraPresetType.AvatarCloseupRight, 0);

        /// <summary>
        /// These readonly presets, like the others, carry subType 0, so only a single camera per
        /// type can be matched.
        /// </summary>
        public static readonly CameraPreset Transfer = new CameraPreset(CameraPresetType.Transfer, 0);
        public static readonly CameraPreset DeskCharacterCloseup = new CameraPreset(CameraPresetType.DeskCharacterCloseup, 0);
        public static readonly CameraPreset MatchBoardCloseup = new CameraPreset(CameraPresetType.MatchBoardCloseup, 0);
        public static readonly CameraPreset EncourageAvatarCloseup = new CameraPreset(CameraPresetType.EncourageAvatarCloseup, 0);
        // 能量鲜花
        public static readonly CameraPreset Task3DFlowerCloseup = new CameraPreset(CameraPresetType.Task3DFlowerCloseup, 0);
        public static readonly CameraPreset MusicBoxFlowerCloseup = new CameraPreset(CameraPresetType.MusicBoxFlowerCloseup, 0);
    }
}
