/*
 * A data holder pairing an animation mix with its event phase and target character.
 */
namespace Components.Avatar
{
  public class AvatarAnimationPlayEvent
  {
    public AvatarAnimMix AnimMix;
    public AnimationEventPhase Phase;
    public AvatarCharacter Character;
  }
}
