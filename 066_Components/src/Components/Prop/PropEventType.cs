/*
 * Two prop event kinds, available at 0 and will-outdate at 1.
 */
using Common.GameModel;
using GameBase;
using Nornerio.Bamboo.Debug;
using Nornerio.CoreData.Pattern;

namespace Components.Prop
{
    public enum PropEventType
    {
        available, //有效

        willOutdate, //即将过期
    }
}
