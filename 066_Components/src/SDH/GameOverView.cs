/*
 * Switches off interaction on the room player info manager when a game-over model arrives. The
 * model carries no data, and timeTaken is left untouched.
 */
using Common;
using Components;
using UnityEngine;

namespace SDH
{
    // 游戏结束
    public class GameOverView : ModelingViewInTime<GameOverView.Model>
    {
        [SerializeField]
        private RoomPlayerInfoManager m_RoomPlayerInfoMgr;

        protected override void UpdateModel(GameOverView.Model model, ref float timeTaken)
        {
            m_RoomPlayerInfoMgr.Interactable = false;
        }

        public class Model
        {
            
        }
    }
}
