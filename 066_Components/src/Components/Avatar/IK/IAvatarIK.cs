/*
 * IK interaction contract: Init binds it to an avatar animator object and character and returns
 * the instance for chaining; interactions start, resume or stop per InteractionType or all
 * together.
 */
using RootMotion.FinalIK;
using UnityEngine;

namespace Components.Avatar.IK
{
    public interface IAvatarIK
    {
        IAvatarIK Init(GameObject avatarAnimatorObj, AvatarCharacter sex);
        
        void StartInteraction(InteractionType type, Transform interactionEntity);
        
        void ResumeInteraction(InteractionType type, bool forceResume=true);
        
        void ResumeAllInteraction();

        void StopInteraction(InteractionType type);
        
        void StopAllInteraction();
        
        InteractionObject InteractionObject { get; }
    }
}
