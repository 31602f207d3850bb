/*
 * Numbers camera shots and camera types, keyed under camera.id/ and camera.type/.
 */
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.StoredItem.Extends.Camera
{
    public enum CameraId
    {
        /// <summary>
        /// Unknown is -1 and has no key, so default(CameraId) and a cast of 0 give
        /// GameWaitOtherPlay, not Unknown.
        /// </summary>
        [UnknownField]
        Unknown = -1,
        [CommField("camera.id/game-wait-other-play")]
        GameWaitOtherPlay = 0,
        [CommField("camera.id/game-show-trump-suit")]
        GameShowTrumpSuit = 1, // 亮主
        [CommField("camera.id/game-show-rush-level")]
        GameShowRushLevel = 2, // 亮级
    }

    public enum CameraType
    {
        [UnknownField]
        [CommField("camera.type/none")]
        None = 0, // 无
        [CommField("camera.type/closeup")]
        Closeup = 1, // 特写
    }
}
