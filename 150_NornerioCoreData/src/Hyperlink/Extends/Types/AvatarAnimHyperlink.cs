using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Hyperlink.Extends.Types
{
    /// <summary>
    /// 角色动画
    /// </summary>
	public class AvatarAnimHyperlink : AHyperlink
    {
        /// <summary>
        /// 动画对象
        /// </summary>
        [CommField("avatar-anim/interaction-object")]
        public IHyperlink InteractionObject;

        /// <summary>
        /// 用户名
        /// </summary>
        [CommField("avatar-anim/user-name")]
        public string UserName;

        /// <summary>
        /// 手势
        /// </summary>
        [CommField("avatar-anim/gesture")]
        public AvatarGesture Gesture = AvatarGesture.None;

        /// <summary>
        /// 动画
        /// </summary>
        [CommField("avatar-anim/gesture-key")]
        public string GestureKey;

        /// <summary>
        /// 站位姿
        /// </summary>
        [CommField("avatar-anim/stance")]
        public AvatarStance Stance = AvatarStance.None;

        /// <summary>
        /// 站位 KEY
        /// </summary>
        [CommField("avatar-anim/stance-key")]
        public string StanceKey;

        /// <summary>
        /// 表情值
        /// </summary>
        [CommField("avatar-anim/emotion")]
        public AvatarEmotion Emotion = AvatarEmotion.None;

        /// <summary>
        /// 表情动画
        /// </summary>
        [CommField("avatar-anim/emotion-key")]
        public string EmotionKey;

        /// <summary>
        /// The Gesture, Stance and Emotion fields start at None so an unset record means no
        /// animation.
        /// </summary>
        public AvatarAnimHyperlink()
        {
            Type = HyperlinkType.AvatarAnim;
        }
    }
}
