using UnityEngine.Events;

namespace Components.Avatar
{
    //自定义UnityEvent类
    [System.Serializable]
    public class AvatarPlayerEvent : UnityEvent<AvatarPlayer, UnityEngine.GameObject, AvatarCharacter>
    {

    }
}
