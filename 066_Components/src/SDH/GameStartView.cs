/*
 * Activates every object in m_ShowObjs whenever a game-start model arrives. The model is empty and
 * adds no time. Nothing here deactivates these objects again.
 */
using UnityEngine;

namespace SDH
{
    // 游戏开始
    public class GameStartView : Components.ModelingViewInTime<GameStartView.Model>
    {
        [UnityEngine.SerializeField]
        private GameObject[] m_ShowObjs;

        protected override void UpdateModel(Model model, ref float timeTaken)
        {
            ShowObjs();
        }

        private void ShowObjs()
        {
            for (int i = 0; i < m_ShowObjs.Length; i++)
            {
                m_ShowObjs[i].SetActive(true);
            }
        }

        public class Model
        {
            
        }
    }
    
}
