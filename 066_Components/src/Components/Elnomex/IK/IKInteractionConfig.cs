/*
 * An asset holding a list of IK interaction settings, looked up by interaction type and avatar
 * character. TryGetInteractionParamsByType returns the first entry whose type matches and whose
 * sex either matches or is Unknown. List order therefore decides which entry wins when both a
 * specific entry and an Unknown entry fit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Components.Avatar;
using Components.Avatar.IK;
using RootMotion.FinalIK;
using UnityEngine;
using UnityEngine.Serialization;

namespace Components.Elnomex.IK
{
    [CreateAssetMenu(fileName = "AvatarIkConfig", menuName = "角色IK配置")]
    public class IKInteractionConfig : ScriptableObject
    {
        [SerializeField] private List<IkInteractionInfos> _cfg;

        public bool TryGetInteractionParamsByType(InteractionType type, AvatarCharacter sex, out IkInteractionInfos interactionInfos)
        {
            interactionInfos = _cfg.FirstOrDefault(cfg =>
                cfg.type == type && (sex == cfg.sex || cfg.sex == AvatarCharacter.Unknown));

            // When nothing matches, the result is false and the out value is null.
            return interactionInfos != null;
        }

        [Serializable]
        public class IkInteractionInfos
        {
            public InteractionType type;

            public AvatarCharacter sex;

            public FullBodyBipedEffector effector;

            public InteractionObject targetPrefab;

            public bool interrupt;
            
            public float speed = 1f;
        }
    }
}
