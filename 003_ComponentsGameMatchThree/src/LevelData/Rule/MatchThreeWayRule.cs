/*
 * Searches the level map for one swap that would line up three pieces, trying blocks in map order
 * and returning the first swap found as a BlockChange, or null when none exists. For each block it
 * measures, per piece type, how far same-type pieces run outward from each of the four neighbours,
 * then picks the neighbour to swap with from those run lengths.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Components.Game.MatchThree.LevelData.Rule
{
    public class MatchThreeWayRule : IWayRule
    {
        public bool IsNoWay(in LevelRuntimeData runtimeData, in IMapLayoutRule mapLayoutRule, in IMoveRule moveRule)
        {
            return FindOneWay(in runtimeData, in mapLayoutRule, in moveRule) == null;
        }

        public bool TryFindOneWay(in LevelRuntimeData runtimeData, in IMapLayoutRule mapLayoutRule, in IMoveRule moveRule, out BlockChange result)
        {
            result = FindOneWay(in runtimeData, in mapLayoutRule, in moveRule);
            return result != null;
        }

        private BlockChange FindOneWay(in LevelRuntimeData runtimeData, in IMapLayoutRule mapLayoutRule, in IMoveRule moveRule)
        {
            var blocks = runtimeData.LevelMap;
            foreach (var block in blocks)
            {
                if (TryFindWayOf(runtimeData, mapLayoutRule, moveRule, block, out var result))
                {
                    return result;
                }
            }

            return null;
        }

        private bool TryFindWayOf(
            in LevelRuntimeData runtimeData,
            in IMapLayoutRule mapLayoutRule,
            in IMoveRule moveRule,
            in Block block,
            out BlockChange result)
        {
            //在有向图中找有三个以上连续点的有向路径，则找到了三连可能
            var graphs = BuildGraph(runtimeData.LevelMap, mapLayoutRule, block);
            foreach (var graph in graphs)
            {
                // Sum of run lengths over every direction for this piece type; two or fewer cannot
                // complete a line of three.
                var connectedNodeCount = graph.Value.Values.Sum(d => d);
                if (connectedNodeCount <= 2)
                    continue;

                // These copies exist because in parameters cannot be captured by the lambdas
                // below.
                var layoutRule = mapLayoutRule;
                var tmoveRule = moveRule;
                var tdata = runtimeData;
                var tblock = block;
                // Groups the runs by axis and records, per direction, whether moveRule accepts
                // swapping the block with that neighbour; axes where no swap is accepted are
                // dropped.
                var directionCountList = graph.Value
                    .GroupBy(d => layoutRule.GetUniqueDirections().First(i => layoutRule.IsSameDirection(i, d.Key)))
                    .Select(g => (g.Key, g.Select(v => (Key: v.Key, Can: tmoveRule.Move(tdata, tblock, tdata.LevelMap.GetBlockByCoordinate(tblock.Coordinate, v.Key)).IsMoveSuccess, v.Value))))
                    .Where(v => v.Item2.Any(d => d.Can))
                    .ToArray();

                if (directionCountList.Any() == false)
                    continue;

                // Skips this type when fewer than five pieces surround the block, only one axis
                // remains, and that axis holds more than one but fewer than all of them.
                if (connectedNodeCount < 5 && directionCountList.Length == 1)
                {
                    //判断是否可以击碎其他连击
                    int score = directionCountList[0].Item2.Sum(d => d.Item3);
                    if (score > 1 && score < connectedNodeCount)
                    {
                        continue;
                    }
                }

                // In these tuples Item2 is the accepted flag and Item3 the run length; the axis
                // with the lowest weighted sum that has an accepted swap wins.
                var orderDirections = directionCountList
                    .OrderBy(v => v.Item2.Sum(i => i.Item3 * 2 + (i.Item2 ? 0 : -1)))
                    .First(v => v.Item2.Any(d => d.Item2));

                // Within that axis the accepted neighbour with the shortest run is chosen.
                // Example: a run of 1 to the left and 2 to the right gives a total of 3; the left
                // neighbour is picked, and moving its piece into this cell joins the two on the
                // right.
                var target = orderDirections.Item2
                    .OrderBy(i => i.Item3)
                    .First(i => i.Item2);

                result = new BlockChange(block, runtimeData.LevelMap.GetBlockByCoordinate(block.Coordinate, target.Item1));
                return true;
            }

            result = null;
            return false;
        }

        private IDictionary<PieceType, Dictionary<Vector2Int, byte>> BuildGraph(
            in LevelMap map,
            in IMapLayoutRule mapLayoutRule,
            in Block block)
        {
            var result = new Dictionary<PieceType, Dictionary<Vector2Int, byte>>();
            foreach (var direction in mapLayoutRule.GetValidDirections())
            {
                var nearBlock = map.GetBlockByCoordinate(block.Coordinate, direction);
                if (nearBlock == null)
                    continue;

                var current = nearBlock;
                var dictionary = GetOrCreate(result, nearBlock.PieceType);
                // Each direction's count starts at 1 for the neighbour itself and grows while the
                // next cell along holds the same type.
                dictionary[direction] = 1;
                nearBlock = map.GetBlockByCoordinate(nearBlock.Coordinate, direction);
                while (nearBlock != null && nearBlock.PieceType == current.PieceType)
                {
                    current = nearBlock;
                    dictionary[direction] += 1;
                    nearBlock = map.GetBlockByCoordinate(nearBlock.Coordinate, direction);
                }
            }

            return result;
        }

        private V GetOrCreate<K, V>(Dictionary<K, V> dic, K key)
            where V : new()
        {
            if (dic.TryGetValue(key, out var result))
            {
                return result;
            }

            result = new V();
            dic.Add(key, result);
            return result;
        }
    }
}
