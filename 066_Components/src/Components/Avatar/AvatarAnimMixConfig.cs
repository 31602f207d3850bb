/*
 * A serializable animation setup where each part carries a use flag, key and value. Build turns it
 * into an AvatarAnimMix.
 */
using System;
using Nornerio.CoreData.Hyperlink.Extends.Types;

namespace Components.Avatar
{
  [Serializable]
  public class AvatarAnimMixConfig
  {
    public bool usingGesture;
    public AvatarGesture gesture;
    public string gestureKey;

    public bool usingStance;
    public AvatarStance stance;
    public string stanceKey;

    public bool usingEmotion;
    public AvatarEmotion emotion;
    public string emotionKey;

    public float speed = 1f;
  }

  public static class AvatarAnimMixExtension
  {
    public static AvatarAnimMix Build(this AvatarAnimMixConfig mixConfig)
    {
      // A part is passed only when its flag is set, otherwise null, but all three keys pass
      // unchanged. With usingStance false, a stored stance is dropped while stanceKey is kept.
      // Speed is applied after Make.
      return AvatarAnimMix
        .Make(
          mixConfig.usingGesture ? mixConfig.gesture : (AvatarGesture?) null,
          mixConfig.usingStance ? mixConfig.stance : (AvatarStance?) null,
          mixConfig.usingEmotion ? mixConfig.emotion : (AvatarEmotion?) null,
          mixConfig.gestureKey,
          mixConfig.stanceKey,
          mixConfig.emotionKey
        )
        .SetSpeed(mixConfig.speed);
    }
  }
}
