/*
 * Sets where grouped avatar animation members start in AvatarGesture and AvatarStance.
 */
namespace Nornerio.CoreData.Hyperlink.Extends.Types
{
    public static class AvatarAnimConstants
    {
        public const int GroupAnimStart = 1001;
    }
}
