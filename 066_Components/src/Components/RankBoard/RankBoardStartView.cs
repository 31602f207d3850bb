/*
 * Entry point for the rank-start banner: looks up a path for the current scene type and game
 * status in the serialized config. When one exists, it spawns a flag view under this transform
 * with this component's speed, scale and stay settings. Without a path nothing is shown and the
 * task completes at once.
 */
using System;
using System.Threading.Tasks;
using UnityEngine;
using Task = System.Threading.Tasks.Task;

namespace Components.RankBoard
{
    public class RankBoardStartView : ModelingView<RankBoardStartView.Model>
    {
        [System.Serializable]
        public class Model
        {
            public RankBoardFlagView.Model flagView;
        }

        [SerializeField] private RankBoardFlagView rankBoardFlagView;
        [SerializeField] private float moveSpeed;
        [SerializeField] private float initScale;
        [SerializeField] private float initStayTime;
        [SerializeField] private RankBoardStartConfig rankBoardStartConfig;
        
        public override Task UpdateView(Model model)
        {
            var sceneType = App.database.NowUserScene.SceneType;
            var gameStatus = App.database.CurrentGameStatus;
            var path = rankBoardStartConfig.GetPath(sceneType, gameStatus);
            if (path != null)
            {
                var rankStartView = Instantiate(rankBoardFlagView, transform);
                // Writes the settings into the caller's flag model itself, so the model passed in
                // keeps them afterwards.
                model.flagView.moveSpeed = moveSpeed;
                model.flagView.initScale = initScale;
                model.flagView.initStayTime = initStayTime;
                model.flagView.startPath = path;
                return rankStartView.UpdateView(model.flagView);
            }

            return Task.CompletedTask;
        }
    }
}
