/*
 * Swaps two blocks on a deep clone of the level map, leaving the given map untouched; a null
 * target yields a failed result that still refers to the original map.
 */
using UnityEngine;

namespace Components.Game.MatchThree.LevelData.Rule
{
    /// <summary>
    /// 移动规则改变一个地图，一个地图改变结果信息
    /// 宫格滑动的交换，只允许上下左右交换
    /// </summary>
    public class MoveSwapRule : IMoveRule
    {
        /// <summary>
        /// 交换source和target
        /// </summary>
        /// <param name="runtimeData"></param>
        /// <param name="source"></param>
        /// <param name="target"></param>
        /// <returns></returns>
        public MoveResult Move(LevelRuntimeData runtimeData, Block source, Block target)
        {
            var result = new MoveResult
            {
                IsMoveSuccess = false,
                ResultMap = runtimeData.LevelMap,
            };

            if (target != null)
            {
                var resultMap = runtimeData.LevelMap.DeepClone();

                var sourceCoordinate = source.Coordinate;
                var targetCoordinate = target.Coordinate;

                // Fresh copies with exchanged coordinates are placed rather than moving the
                // original blocks, so the old map keeps its blocks where they were.
                var newSource = source.CopyWithNewCoordinate(targetCoordinate);
                var newTarget = target.CopyWithNewCoordinate(sourceCoordinate);

                //使用原有Block会出现奇怪的问题
                resultMap.SetBlockByCoordinate(newSource);
                resultMap.SetBlockByCoordinate(newTarget);

                result.ResultMap = resultMap;
                result.IsMoveSuccess = true;
                // Each BlockChange pairs the original block with its relocated copy.
                result.SourceMove = new BlockChange(source, newSource);
                result.TargetMove = new BlockChange(target, newTarget);
            }

            return result;
        }
    }
}
