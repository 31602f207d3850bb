/*
 * Drives a two-state listen toggle. UpdateModel stores the model, shows or hides the object and,
 * when shown, syncs the button objects and the local state to model.isListening. OnClickBtn then
 * flips that state by itself and reports each change through listenCallback and
 * GAImportRoom.TingPai.
 */
using UnityEngine;
using Components;
using System;
using ZZMJ.View;
using GameBase;

namespace Mahjong
{
    public class ListenCardView : ModelingViewInTime<ListenCardView.Model> 
    {
        [SerializeField]
        GameObject m_ListenObj;
        [SerializeField]
        GameObject m_CancelObj;

        /// <summary>
        /// OnClickBtn flips this without a new model, and an update with isShowView false leaves it
        /// unchanged.
        /// </summary>
        ListenState m_ListenState = ListenState.None;
        Model m_Model;

        protected enum ListenState
        {
            None,
            Listening
        }
        [EventQueueMessage(channel: "Mahjong.View")]
        public class Model
        {
            public bool isShowView;
            public Action<bool> listenCallback;
            public bool isListening;
        }

        protected override void UpdateModel(Model model, ref float timeTaken)
        {
            m_Model = model;
            if (m_Model.isShowView)
            {
                this.gameObject.SetActive(true);
                SetListenBtn(model.isListening);
                m_ListenState = model.isListening ? ListenState.Listening : ListenState.None;
            }
            else
            {
                this.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Needs UpdateModel to have stored m_Model first. From None it sends true, and from
        /// Listening it sends false.
        /// </summary>
        public void OnClickBtn()
        {
            if(m_ListenState == ListenState.None)
            {
                m_Model.listenCallback?.Invoke(true);
                m_ListenState = ListenState.Listening;
                SetListenBtn(true);
                GAImportRoom.TingPai(true);
            }
            else if (m_ListenState == ListenState.Listening)
            {
                m_Model.listenCallback?.Invoke(false);
                m_ListenState = ListenState.None;
                SetListenBtn(false);
                GAImportRoom.TingPai(false);
            }
        }    

        /// <summary>
        /// Keeps exactly one of the pair active: the listen object when not listening, and the
        /// cancel object when listening.
        /// </summary>
        void SetListenBtn(bool isListening)
        {
            m_ListenObj.SetActive(!isListening);
            m_CancelObj.SetActive(isListening);
        }
    }

}
