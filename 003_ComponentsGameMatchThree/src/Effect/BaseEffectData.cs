/*
 * Lists the kinds of effect, and declares an interface whose CanUse returns a Func<bool> predicate
 * rather than a bool, so callers evaluate it later.
 */
using System;
using System.Linq.Expressions;
using Components.Game.MatchThree.Config;
using Components.Game.MatchThree.LevelData;
using Components.Game.MatchThree.View;

namespace Components.Game.MatchThree.Effect
{
    public enum MatchThreeEffectType
    {
        UnknownStatus,
        ExplosionAll,
        ReduceTime,
        Tower,
        Enemy
    }

    public interface IMatchThreeCanUse
    {
        Func<bool> CanUse();
    }
}
