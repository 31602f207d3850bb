/*
 * A ScriptableObject asset holding one character's animator controllers, its starting gesture,
 * stance and emotion, and the clip pools for each of those layers; Load fetches it through the
 * Addressable loader by character id.
 */
using Components.Addressable;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using UnityEngine;

namespace Components.Avatar
{
    [CreateAssetMenu(fileName = "AvatarAnimations", menuName = "3D形象动画配置", order = 0)]
    public class AvatarAnimationConfig: ScriptableObject
    {
        [Header("该角色的基本动画设置")]
        public RuntimeAnimatorController poseAnimController;
        public RuntimeAnimatorController emotionAnimController;
        public AvatarGesture initialGesture;
        public AvatarStance initialStance;
        public AvatarEmotion initialEmotion;
        
        [Header("动画剪辑绑定")]
        public AvatarGestureAnimPool gestures;
        public AvatarStanceAnimPool stances;
        public AvatarEmotionAnimPool emotions;

        public static AvatarAnimationConfig Load(string characterId, AddressableResourcesLoader loader)
        {
            // The key is built as Avatar/{characterId}/AvatarAnimations, so id "a1" looks up
            // Avatar/a1/AvatarAnimations; the loader's result is returned as is, with no fallback.
            var path = $"Avatar/{characterId}/" + "AvatarAnimations";
            return loader.Load<AvatarAnimationConfig>(path);
        }
    }
    
}
