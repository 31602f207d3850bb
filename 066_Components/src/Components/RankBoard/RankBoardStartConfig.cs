/*
 * Holds the start-banner flight paths and picks one by the current scene type and game status;
 * LoadConfig fetches the asset once through Addressables, blocking until it loads, and caches it
 * in a static field.
 */
using System;
using System.Linq;
using Components.DataCenter;
using UnityEngine;
using UnityEngine.AddressableAssets;
using ViewComponents.Data;

namespace Components.RankBoard
{
    [CreateAssetMenu(menuName = "NORNERIO/赛事开始战棋配置", fileName = "RankBoardStartConfig")]
    public class RankBoardStartConfig : ScriptableObject
    {
        // 战棋移动配置列表
        public int maxPeopleNumber;
        public RankBoardStartPath[] paths;


        private static RankBoardStartConfig _instant;

        public RankBoardStartPath GetPath(SceneType sceneType, GameStatus gameStatus)
        {
            foreach (var path in paths)
            {
                // Entries are checked in array order, and the first whose lists contain both
                // values is returned; null means there is no banner path for this state.
                if (path.sceneTypes.Contains(sceneType) && path.gameStatus.Contains(gameStatus))
                {
                    return path;
                }
            }

            return null;
        }

        public static RankBoardStartConfig LoadConfig()
        {
            if (_instant == null)
            {
                _instant = Addressables.LoadAssetAsync<RankBoardStartConfig>(
                        "Assets/Components/GamePropsStore/prefabs/Match/RankBoardStartConfig.asset")
                    .WaitForCompletion();
            }

            return _instant;
        }
    }

    [Serializable]
    public class RankBoardStartPath
    {
        /// <summary>
        /// Euler angles in degrees, applied as the banner's starting rotation.
        /// </summary>
        public Vector3 initRotation;
        public Vector3[] showPath;
        public Vector3[] hidePath;
        public SceneType[] sceneTypes;
        public GameStatus[] gameStatus;
    }
}
