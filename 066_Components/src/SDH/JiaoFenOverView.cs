/*
 * Hides every object in m_HideObjs and turns interaction on the room player info manager back on
 * when its empty model arrives. JiaoZhuOverView runs the same two steps, and GameOverView later
 * sets Interactable to false again.
 */
using Common;
using Components;
using Components.PlayerInfo;
using UnityEngine;

namespace SDH
{
    public class JiaoFenOverView : ModelingViewInTime<JiaoFenOverView.Model>
    {
        [SerializeField]
        private GameObject[] m_HideObjs;
        [SerializeField]
        private RoomPlayerInfoManager m_RoomPlayerInfoMgr; 
        
        protected override void UpdateModel(JiaoFenOverView.Model model, ref float timeTaken)
        {
            HideObjs();
            // Interaction is turned back on after the objects are hidden. Both steps run on every
            // model, so a repeated model only repeats the same result.
            m_RoomPlayerInfoMgr.Interactable = true;
        }

        private void HideObjs()
        {
            for (int i = 0; i < m_HideObjs.Length; i++)
            {
                m_HideObjs[i].SetActive(false);
            }
        }

        public class Model
        {
            
        }
    }
}
