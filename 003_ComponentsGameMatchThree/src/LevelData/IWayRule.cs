/*
 * Rule contract that tells whether no move remains and, through TryFindOneWay, reports one move as
 * a BlockChange; its parameters are passed read-only.
 */
namespace Components.Game.MatchThree.LevelData
{
    public interface IWayRule
    {
        bool IsNoWay(in LevelRuntimeData runtimeData, in IMapLayoutRule mapLayoutRule, in IMoveRule moveRule);

        bool TryFindOneWay(in LevelRuntimeData runtimeData, in IMapLayoutRule mapLayoutRule, in IMoveRule moveRule,
            out BlockChange result);
    }
}
